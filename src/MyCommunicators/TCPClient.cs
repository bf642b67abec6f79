/*
 * Connects to a TCP server at the "地址" IP address and "端口" port. It reconnects by calling
 * Disconnect first, which closes the old socket and makes a fresh TcpClient. Each successful
 * Connect starts a heartbeat thread through SendHeartbeat and a read loop bound to that
 * connection's stream. Received chunks go to strReceiveMsg and both callbacks. A failed read or
 * write clears bHeart, so the heartbeat loop calls Connect again. Writes go through a UTF-8
 * StreamWriter with AutoFlush on.
 */
using System.Net.Sockets;
using System.Net;
using System.Text;

namespace MyCommunicators
{
    public class TCPClient : BaseCommunicator
    {
        /// <summary>
        /// A closed TcpClient cannot connect again, so Disconnect replaces it with a new instance.
        /// </summary>
        private TcpClient _tcpClient = new TcpClient(); // 存储 TcpClient 实例
        private NetworkStream? _networkStream; // 存储 NetworkStream 实例
        private StreamReader? _reader; // 用于读取消息
        private StreamWriter? _writer; // 用于发送消息
        public TCPClient(string name = "TCP客户端") : base("")
        {
            CommunicatorConnections.Add("地址", "127.0.0.1");
            CommunicatorConnections.Add("端口", "1111");
            CommunicatorBrand = CommunicatorBrand.TCPClient;
            this.CommunicatorName = name;
        }
        public override bool Connect()
        {
            try
            {
                // Ensures an earlier connection is closed before the new one is opened.
                Disconnect();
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
                // IPAddress.Parse accepts only an IP literal. A host name throws, which the catch
                // turns into false with the reason in Msg.
                _tcpClient.Connect(IPAddress.Parse(ip), port);
                _networkStream = _tcpClient.GetStream();
                _reader = new StreamReader(_networkStream, Encoding.UTF8); // 根据需要设置编码
                // With AutoFlush on, each Write goes out right away without a separate Flush.
                _writer = new StreamWriter(_networkStream, Encoding.UTF8) { AutoFlush = true }; // 自动刷新输出缓冲区
                bConnected = true;
                this.bHeart = true;
                // A background thread does not keep the process alive after the main threads end.
                heartbeatThread = new Thread(SendHeartbeat);
                heartbeatThread.IsBackground = true; // 设置为后台线程
                heartbeatThread.Start();
                // The stream is captured so the read loop can tell whether it still belongs to the
                // current connection.
                NetworkStream stream = _networkStream;
                _ = Task.Run(() => HandleServerComm(stream)); // 启动异步处理服务器通信
                return true; // 连接成功
            }
            catch (Exception ex)
            {
                Msg = $"失败,服务器未启动: {ex.Message}";
                return false; // 连接失败
            }
        }

        public override bool Disconnect()
        {
            try
            {
                bConnected = false;
                // The reader, writer and stream are closed only while connected. The client itself
                // is closed in every case, and the field is replaced.
                if (_tcpClient.Connected)
                {
                    _reader.Close();
                    _writer.Close();
                    _networkStream.Close();
                    _tcpClient.Close();
                }
                _tcpClient.Close(); // 连接已断开时也释放旧连接
                _tcpClient = new TcpClient(); // 重新初始化 TcpClient 实例以便重新连接
                return true;
            }
            catch (Exception ex)
            {
                bConnected = false;
                return true; // 异常也返回 true
            }
        }



        /// <summary>
        /// Reads the stream of one connection; a later Connect's stream gets its own loop, and this
        /// one ends.
        /// </summary>
        private async Task HandleServerComm(NetworkStream stream)
        {
            // Keeps a character split between two reads whole.
            Decoder decoder = Encoding.UTF8.GetDecoder();
            while (bConnected && stream == _networkStream)
            {
                try
                {
                    // The delay comes before each blocking Read.
                    await Task.Delay(25);
                    byte[] returnBytes = new byte[1024];
                    // Read blocks until data arrives, returns at most 1024 bytes and may split one
                    // sent message across several reads.
                    int readbytes = stream.Read(returnBytes, 0, returnBytes.Length);
                    if (readbytes == 0)
                    {
                        // The server closed the connection: the heartbeat thread reconnects.
                        this.bHeart = false;
                        break;
                    }
                    if (readbytes > 0)
                    {
                        char[] chars = new char[readbytes];
                        var result = new string(chars, 0, decoder.GetChars(returnBytes, 0, readbytes, chars, 0));
                        if (result != null)
                        {
                            // Each chunk overwrites strReceiveMsg and fires the callbacks once.
                            // The callbacks therefore see TCP read boundaries, not message
                            // boundaries.
                            strReceiveMsg = result;
                            try
                            {
                                TriggerRunMessageReceived?.Invoke(CommunicatorName, strReceiveMsg);
                            }
                            catch
                            {
                            }
                            try
                            {
                                MessageReceived?.Invoke(strReceiveMsg);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read failure on the current connection clears bHeart, so the heartbeat
                    // thread reconnects on its next round.
                    if (stream == _networkStream)
                    {
                        this.bHeart = false;
                    }
                }
            }
        }


        public override bool SendMessage(string message)
        {
            if (!bConnected)
            {
                Msg = "尚未连接到服务器";
                return false;
            }
            try
            {
                // Empty or whitespace-only text counts as sent and writes nothing.
                if (string.IsNullOrEmpty(message) || message.Trim() == "")
                {
                    return true;
                }
                _writer.Write(message);
                return true;
            }
            catch (Exception ex)
            {

                // A failed write makes the heartbeat reconnect on its next round.
                this.bHeart = false;
                Msg = $"发送消息时发生错误: {ex.Message}";
            }
            return false;
        }
    }

}
