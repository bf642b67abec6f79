/*
 * Runs a named-pipe server that exchanges MessagePack-serialized Request and Response messages
 * with named clients, plus helpers that convert a Bitmap to and from its raw pixel bytes. Connect
 * blocks until a client attaches to the broadcast pipe and stores that pipe in a static dictionary
 * under the client name, where SendAsync, Disconnect and Dispose later look it up. Each message is
 * a 4-byte length prefix followed by the payload: SendRequest writes it, ReceiveResponse reads it,
 * and SendAsync pairs one write with one read on the same pipe. Disconnect and Dispose send a
 * Close request before disposing a pipe, and the cancellation token stops both listener loops.
 */
using MessagePack;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace VisionProRequestAndResponse
{
    /// <summary>
    /// Vision Pro 服务器类，用于处理自定义管道通信
    /// </summary>
    public class VisionProServer
    {
        /// <summary>
        /// Static, so all instances share one table of connected broadcast pipes, and the static
        /// SendAsync and Disconnect reach it without an instance; keys are the names passed to
        /// Connect.
        /// </summary>
        private static readonly ConcurrentDictionary<string, NamedPipeServerStream> _activeClients = new ConcurrentDictionary<string, NamedPipeServerStream>();
        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// 初始化 VisionProServer 实例
        /// </summary>
        public VisionProServer()
        {
            // One token source ends both listener loops; only Dispose cancels and disposes it.
            _cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// 启动服务器
        /// </summary>
        public void Start()
        {
            // 启动主管道监听器
            StartMainServerPipe();

        }

        /// <summary>
        /// 等待客户端连接
        /// </summary>
        /// <param name="clientName"></param>
        /// <returns></returns>
        public bool Connect(string clientName)
        {
            // Blocks the calling thread until a client connects or the token is cancelled; the
            // result comes from the dictionary, not from the task's return value.
            StartBroadcastPipe(clientName).Wait();
            return _activeClients.ContainsKey(clientName);
        }


        /// <summary>
        /// 断开客户端管道
        /// </summary>
        /// <param name="clientName"></param>
        public static void Disconnect(string clientName)
        {
            //发送关闭命令，避免下次继续连接出现长时间等待问题
            SendAsync(clientName, new Request() { RunType = RunType.Close }).Wait();
            // Removal runs even when the Close exchange failed, because SendAsync returns a failed
            // Response instead of throwing.
            if (_activeClients.TryRemove(clientName, out var stream))
            {
                stream?.Dispose();
            }
        }

        /// <summary>
        /// 启动主管道监听
        /// </summary>
        private async Task StartMainServerPipe()
        {
            // Start does not await this task, so the loop keeps running after Start returns, until
            // Dispose cancels the token.
            while (!_cancellationTokenSource.Token.IsCancellationRequested)
            {
                try
                {

                    // MaxAllowedServerInstances lets several server instances share this name, so
                    // each pass can create a new one.
                    var pipe = new NamedPipeServerStream("ImageProcessingServer", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.WriteThrough | PipeOptions.Asynchronous);
                    await pipe.WaitForConnectionAsync(_cancellationTokenSource.Token);
                }
                catch (OperationCanceledException)
                {
                    // Cancelling the token during WaitForConnectionAsync ends the loop.
                    break;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine($"Main pipe error: {ex}");
                    // Any other error is logged and the loop pauses one second before creating the
                    // next instance.
                    await Task.Delay(1000); // 防止快速重试
                }
            }
        }

        /// <summary>
        /// 启动广播管道监听
        /// </summary>
        private async Task<bool> StartBroadcastPipe(string clientName)
        {
            while (!_cancellationTokenSource.Token.IsCancellationRequested)
            {
                try
                {
                    // Every client connects to this one fixed name, so the name a connection is
                    // stored under depends only on which Connect call's instance accepted it.
                    var broadcastPipe = new NamedPipeServerStream(  "ImageProcessingBroadcast", PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,  PipeTransmissionMode.Byte,  PipeOptions.Asynchronous);
                    System.Diagnostics.Debug.WriteLine("Wait Response Connection");
                    await broadcastPipe.WaitForConnectionAsync(_cancellationTokenSource.Token);
                    // TryAdd leaves an existing entry with the same name in place.
                    _activeClients.TryAdd(clientName, broadcastPipe);

                    // 可以设置管道参数
                    if (broadcastPipe.CanTimeout)
                    {
                        // The 10000 ms read timeout is applied only when the stream reports
                        // timeout support.
                        broadcastPipe.ReadTimeout = 10000; // 10秒超时
                    }
                    return true;
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception)
                {
                    // Any other failure retries at once with a fresh pipe instance and no delay.
                    continue;
                }



            }
            // Reached only after cancellation.
            return false;
        }

        /// <summary>
        /// 发送请求并等待响应
        /// </summary>
        public static async Task<Response> SendAsync(string clientName, Request request)
        {
            if (_activeClients.ContainsKey(clientName))
            {
                try
                {
                    // Despite the Task return type, the write and the read are synchronous and
                    // block the caller; each request is followed by a read of exactly one framed
                    // reply on the same pipe.
                    SendRequest(_activeClients[clientName], request);
                    byte[] responseData = ReceiveResponse(_activeClients[clientName]);
                    // Null means the peer closed mid-message; an empty array means a short header
                    // or an out-of-range length. Both become a failed Response that echoes the
                    // request's Inputs.
                    if (responseData == null || responseData.Length == 0)
                    {
                        return new Response
                        {
                            ClientName = clientName,
                            OutputImage = new byte[0],
                            Inputs = request.Inputs,
                            Result = false,
                            Msg = "回复无效"
                        };
                    }
                    // A MessagePack error here is caught below and, unless this was a Close,
                    // disconnects the client.
                    return MessagePackSerializer.Deserialize<Response>(new MemoryStream(responseData));
                }
                catch (Exception ex)
                {
                    // Disconnect sends Close on this pipe; when that fails too, Disconnect removes it.
                    if (request.RunType != RunType.Close)
                    {
                        // Skipping this for Close requests keeps Disconnect, which itself calls
                        // SendAsync with Close, from recursing.
                        Disconnect(clientName);
                    }
                    return new Response
                    {
                        ClientName = clientName,
                        OutputImage = new byte[0],
                        Inputs = request.Inputs,
                        Result = false,
                        Msg = $"运行失败:{ex.Message}"
                    };
                }
            }
            else
            {
                // Unknown or already removed names fail without touching any pipe.
                return new Response
                {
                    ClientName = clientName,
                    OutputImage = new byte[0],
                    Inputs = request.Inputs,
                    Result = false,
                    Msg = $"运行失败:{clientName}已下线"
                };
            }

        }

        /// <summary>
        /// 接收回复
        /// </summary>
        /// <param name="pipe"></param>
        /// <returns></returns>
        private static byte[] ReceiveResponse(PipeStream pipe)
        {
            // 读取4字节长度头

            byte[] lengthBytes = new byte[4];
            // A single Read must return all four header bytes; fewer, including 0 when the peer
            // has closed, yields an empty array.
            if (pipe.Read(lengthBytes, 0, 4) != 4)
            {
                return new byte[0];
            }
            // BitConverter uses the machine's byte order, matching how SendRequest writes the
            // prefix.
            int messageLength = BitConverter.ToInt32(lengthBytes, 0);
            // Zero, negative and over-limit lengths are rejected before any allocation.
            if (messageLength <= 0 || messageLength > 0X7FFFFFC7)
            {
                return new byte[0];
            }
            byte[] dataBytes = new byte[messageLength];
            int totalBytesRead = 0;
            // Reads can return partial chunks, e.g. a 10000-byte message might arrive as 4096 +
            // 4096 + 1808, so the offset advances until the total reaches the announced length.
            while (totalBytesRead < messageLength)
            {
                int bytesRead = pipe.Read(dataBytes, totalBytesRead, messageLength - totalBytesRead);
                if (bytesRead == 0) return null; // 连接中断

                totalBytesRead += bytesRead;
            }
            return dataBytes;
        }

        /// <summary>
        /// 发送请求
        /// </summary>
        private static bool SendRequest(PipeStream pipe, Request request, int maxRetries = 3)
        {
            try
            {


                // 1. 检查管道是否有效
                if (pipe == null || !pipe.IsConnected)
                {
                    // Caught by this method's own catch, which then attempts the fallback write.
                    throw new InvalidOperationException("管道未连接");
                }

                // 2. 序列化数据
                byte[] serializedData = MessagePackSerializer.Serialize(request);
                // 3. 发送长度头（4字节）
                byte[] lengthPrefix = BitConverter.GetBytes(serializedData.Length);
                // The prefix is the payload length in bytes, in machine byte order, as
                // ReceiveResponse expects.
                pipe.Write(lengthPrefix, 0, 4);

                // 4. 发送实际数据
                pipe.Write(serializedData, 0, serializedData.Length);
                // Flushing after both writes pushes the whole frame out before SendAsync starts
                // reading.
                pipe.Flush();
            }
            catch (Exception)
            {
                try
                {
                    // The fallback sends a request carrying only RunType, so the peer still
                    // receives a frame of the same kind; failures here are swallowed.
                    byte[] serializedData = MessagePackSerializer.Serialize(new Request() { RunType = request.RunType });
                    // 3. 发送长度头（4字节）
                    byte[] lengthPrefix = BitConverter.GetBytes(serializedData.Length);
                    pipe.Write(lengthPrefix, 0, 4);

                    // 4. 发送实际数据
                    pipe.Write(serializedData, 0, serializedData.Length);
                    pipe.Flush();
                }
                catch
                {

                }




                // SendAsync does not check this result and still reads a reply.
                return false;
            }

            return true;
        }



        /// <summary>
        /// 将Bitmap对象转换为byte数组
        /// </summary>
        /// <param name="bitmap">要转换的Bitmap对象</param>
        /// <param name="TotalMilliseconds">操作耗时（毫秒）</param>
        /// <returns>包含图像数据的byte数组</returns>
        public static byte[] BitmapToByteArray(Bitmap bitmap, out double TotalMilliseconds)
        {
            // Timing covers lock, allocation and copy; both early exits report 0 ms.
            DateTime startTime = DateTime.Now;
            if (bitmap == null)
            {
                TotalMilliseconds = 0;
                return new byte[0];
            }

            try
            {
                // 锁定位图数据以进行快速访问
                BitmapData bitmapData = bitmap.LockBits(
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadOnly,
                    bitmap.PixelFormat);

                try
                {
                    // 计算数据大小（考虑到步长/stride）
                    int dataSize = Math.Abs(bitmapData.Stride) * bitmap.Height;
                    // Size is |Stride| × Height, so row padding is included: a 10-pixel-wide 24bpp
                    // image has 30 bytes of pixels per row but a stride of 32, giving 160 bytes at
                    // height 5 rather than 150.
                    byte[] data = new byte[dataSize];

                    // 将图像数据复制到byte数组
                    Marshal.Copy(bitmapData.Scan0, data, 0, dataSize);
                    TotalMilliseconds = (DateTime.Now - startTime).TotalMilliseconds;

                    return data;
                }
                finally
                {
                    // 确保解锁
                    bitmap.UnlockBits(bitmapData);

                }
            }
            catch
            {
                // Any exception from locking or copying returns an empty array with 0 ms.
                TotalMilliseconds = 0;
                return new byte[0]; // 返回空数组表示失败
            }
        }

        /// <summary>
        /// 将byte数组转换为Bitmap对象
        /// </summary>
        /// <param name="data">包含图像数据的byte数组</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <param name="pixelFormat">像素格式</param>
        /// <param name="TotalMilliseconds">操作耗时（毫秒）</param>
        /// <returns>创建的Bitmap对象</returns>
        public static Bitmap ByteArrayToBitmap(byte[] data, int width, int height,
                                            System.Drawing.Imaging.PixelFormat pixelFormat,
                                            out double TotalMilliseconds)
        {
            DateTime startTime = DateTime.Now;
            // Null or empty data returns null without creating a bitmap.
            if (data == null || data.Length == 0)
            {
                TotalMilliseconds = 0;
                return null;
            }

            try
            {
                // 创建新位图
                Bitmap bitmap = new Bitmap(width, height, pixelFormat);

                // 锁定位图数据进行写入
                BitmapData bitmapData = bitmap.LockBits(
                    new Rectangle(0, 0, width, height),
                    ImageLockMode.WriteOnly,
                    pixelFormat);

                try
                {
                    // 将byte数组复制到位图数据区域
                    long bufferSize = (long)Math.Abs(bitmapData.Stride) * bitmapData.Height;
                    // Copies at most the bitmap's buffer: shorter data leaves the rest of the new
                    // bitmap as allocated, longer data is cut off. The expected input is the
                    // stride-padded layout BitmapToByteArray produces for the same size and
                    // format.
                    int copyLength = (int)Math.Min(data.Length, bufferSize);
                    Marshal.Copy(data, 0, bitmapData.Scan0, copyLength);
                }
                finally
                {
                    // 确保解锁
                    bitmap.UnlockBits(bitmapData);
                }
                TotalMilliseconds = (DateTime.Now - startTime).TotalMilliseconds;
                return bitmap;
            }
            catch
            {
                // Invalid width, height or format, or a lock failure, lands here and returns null
                // with 0 ms.
                TotalMilliseconds = 0;
                return null; // 返回null表示失败
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Cancelling first ends both listener loops and any pending Connect wait.
            _cancellationTokenSource.Cancel();

            foreach (var client in _activeClients)
            {
                // Each Close waits synchronously for the client's reply before its pipe is
                // disposed.
                SendAsync(client.Key, new Request() { RunType = RunType.Close }).Wait();
                client.Value?.Dispose();
            }
            // The dictionary is static, so clearing it drops pipes registered by every instance.
            _activeClients.Clear();

            // Disposed last, once nothing else uses the token.
            _cancellationTokenSource.Dispose();
        }
    }
}
