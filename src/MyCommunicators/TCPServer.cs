/*
 * Runs a TCP listener on the "地址" IP address and "端口" port and relays what clients send. An async
 * accept loop adds each client to _clients and starts a blocking read loop for it on the thread
 * pool. Each chunk a client sends is forwarded to every other connected client, stored in
 * strReceiveMsg and passed to both callbacks. SendMessage writes to every client. Clients whose
 * write fails are dropped from the list, and a client whose read ends is removed and closed.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MyCommunicators
{
    public class TCPServer : BaseCommunicator
    {
        TcpListener? _tcpListener = null;
        Task? _tcpListenerTask = null;
        /// <summary>
        /// Replaced on each Connect, so a token cancelled by Disconnect is not reused.
        /// </summary>
        CancellationTokenSource ctsListener = new CancellationTokenSource();
        /// <summary>
        /// Shared by the accept loop, the per-client tasks and SendMessage; adds, removes and the
        /// copies that the senders loop over lock on the list itself.
        /// </summary>
        private List<TcpClient> _clients = new List<TcpClient>(); // 存储连接的客户端

        /// <summary>
        /// While true, each chunk a client sends is forwarded to all other clients.
        /// </summary>
        private bool isMultiBroadcast = true;// 是否多点广播消息
        public TCPServer(string name = "TCP服务器") : base("")
        {
            CommunicatorConnections.Add("地址", "127.0.0.1");
            CommunicatorConnections.Add("端口", "1111");
            CommunicatorBrand = CommunicatorBrand.TCPServer;
            this.CommunicatorName = name;
        }

        public override bool Connect()
        {
            try
            {
                // bConnected starts true, so even the first Connect runs Disconnect. This is
                // harmless when no listener exists yet.
                if (bConnected)
                {
                    //如果已经启动了服务器就停止
                    Disconnect();
                }
                if (!int.TryParse(CommunicatorConnections["端口"].ToString(), out int port))
                {
                    Msg = "端口未设置";
                    return false;
                }
                if (!CommunicatorConnections.Contains("地址"))
                {
                    Msg = "地址未设置";
                    return false;
                }
                string ip = CommunicatorConnections["地址"].ToString() ?? string.Empty;

                // Binds to the given IP literal. A parse error or a port already in use ends in
                // the catch and returns false.
                _tcpListener = new TcpListener(IPAddress.Parse(ip), port);

                _tcpListener.Start();// TCP 服务器开始监听客户端请求
                bConnected = true;

                ctsListener = new CancellationTokenSource(); // 创建 CancellationTokenSource
                // The accept loop runs without being awaited. Its Task is kept so Disconnect knows
                // a loop exists to cancel.
                _tcpListenerTask = ListenForClientsAsync(ctsListener.Token); // 存储 Task
                return true; // 连接成功
            }
            catch (Exception ex)
            {
                Msg = $"失败,服务器已经启动: {ex.Message}";
                return false; // 连接失败
            }
        }

        /// <summary>
        /// Stops accepting new clients only. Connected clients stay open, and each read loop checks
        /// bConnected only after its current Read returns. Returns true even when stopping throws.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
                bConnected=false;
                if (_tcpListenerTask is not null)
                {
                    ctsListener.Cancel(); // 取消监听任务
                }
                if (_tcpListener is not null)
                {
                    // Stopping the listener makes a pending AcceptTcpClientAsync throw. The accept
                    // loop catches that and exits on seeing bConnected false.
                    _tcpListener.Stop();//先停止listener
                    _tcpListener = null;
                }

                return true; // 返回操作成功
            }
            catch (Exception ex)
            {
                bConnected = false;
                Msg = "失败,服务器已经停止";
                return true;
            }
        }
        private async Task ListenForClientsAsync(CancellationToken cancellationToken)
        {
            // Accept failures are swallowed and the loop tries again while the server is running.
            while (bConnected && !cancellationToken.IsCancellationRequested) // 使用 CancellationToken 判断
            {
                try
                {
                    // 异步等待客户端请求
                    var client = await _tcpListener.AcceptTcpClientAsync();

                    // 将客户端存储到集合中
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }

                    // 处理客户端连接的任务
                    _ = Task.Run(() => HandleClientComm(client), cancellationToken); // 传递 cancellationToken
                }
                catch
                {

                }

            }
        }
        /// <summary>
        /// 处理客户端连接
        /// </summary>
        /// <param name="obj">TCP 客户端</param>
        private void HandleClientComm(object? obj)
        {
            // Anything other than a TcpClient is ignored.
            if (obj is not TcpClient tcpClient) return;
            try
            {
                NetworkStream stm = tcpClient.GetStream();
                // Each client's own decoder keeps a character split between two reads whole.
                Decoder decoder = Encoding.UTF8.GetDecoder();
                // Runs until the client closes (Read returns 0), a read throws, or the server has
                // been stopped when a Read returns.
                while (bConnected)
                {
                    byte[] returnBytes = new byte[1024];
                    int readbytes = stm.Read(returnBytes, 0, returnBytes.Length);
                    if (readbytes == 0)
                    {
                        break;
                    }
                    char[] chars = new char[readbytes];
                    // Kept in a local as well: another client's handler may overwrite strReceiveMsg.
                    string receiveMsg = new string(chars, 0, decoder.GetChars(returnBytes, 0, readbytes, chars, 0));
                    strReceiveMsg = receiveMsg;

                    // 将 receiveMsg 发送给所有其他客户端
                    List<TcpClient> disconnectedClients = new List<TcpClient>();
                    // Example: with clients A, B and C connected, "hi" from A is sent to B and C,
                    // and the callbacks fire once.
                    foreach (var client in ClientsSnapshot())
                    {
                        if (isMultiBroadcast && client != tcpClient) // 避免发送给自己
                        {
                            try
                            {
                                SendMessageToClient(client, receiveMsg); // 发送数据给客户端

                            }
                            catch (Exception sendEx)
                            {
                                // 处理发送失败的客户端
                                disconnectedClients.Add(client); // 将失败的客户端添加到列表中
                            }
                        }
                    }
                    // Failed recipients are only taken out of the list here. They are not closed
                    // here.
                    foreach (var client in disconnectedClients)
                    {
                        lock (_clients)
                        {
                            _clients.Remove(client);
                        }
                    }
                    try
                    {
                        // The local receiveMsg is passed so each callback gets this client's text
                        // even if another client has since overwritten strReceiveMsg.
                        TriggerRunMessageReceived?.Invoke(CommunicatorName, receiveMsg);
                    }
                    catch
                    {
                    }
                    try
                    {
                        MessageReceived?.Invoke(receiveMsg);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // The client left or failed: it is closed and no longer relayed to.
                lock (_clients)
                {
                    _clients.Remove(tcpClient);
                }
                tcpClient.Close();
            }
        }

        /// <summary>
        /// A copy taken under the lock, so a client added or removed meanwhile cannot break the loop
        /// that sends.
        /// </summary>
        private List<TcpClient> ClientsSnapshot()
        {
            lock (_clients)
            {
                return new List<TcpClient>(_clients);
            }
        }

        /// <summary>
        /// Encodes as UTF-8 and writes at once. Any failure is thrown to the caller, which removes
        /// the client from the list.
        /// </summary>
        public void SendMessageToClient(TcpClient client, string message)
        {
            NetworkStream stm = client.GetStream();
            byte[] sendBytes = Encoding.UTF8.GetBytes(message);
            stm.Write(sendBytes, 0, sendBytes.Length); // 发送数据
            stm.Flush();
        }
        public override bool SendMessage(string message)
        {
            // Empty or whitespace-only text counts as sent and nothing is written.
            if (string.IsNullOrEmpty(message) || message.Trim() == "")
            {
                return true;
            }
            //不管有没有连接 都发送信号
            List<TcpClient> disconnectedClients = new List<TcpClient>();
            // Writes to every client in the snapshot whether or not the listener is running.
            foreach (var client in ClientsSnapshot())
            {
                // 向连接的客户端发送信号
                try
                {
                    SendMessageToClient(client, message);


                }
                catch (Exception sendEx)
                {
                    // 处理发送失败的客户端
                    disconnectedClients.Add(client); // 将失败的客户端添加到列表中
                }
            }
            // 移除失败的客户端
            foreach (var client in disconnectedClients)
            {
                lock (_clients)
                {
                    _clients.Remove(client);
                }
            }
            // Returns true even when there are no clients or every write failed.
            return true;
        }
    }
}
