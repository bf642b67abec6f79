/*
 * Uses two files in one folder as a message channel. The "地址" setting holds the full path of a
 * trigger file, and the "端口" setting holds the name of a reply file in the same folder. Connect
 * creates a FileSystemWatcher that reacts only to creation of the trigger file. MonitorTrigger
 * reads the file's first line into strReceiveMsg, raises both callbacks and deletes the file.
 * SendMessage removes any leftover trigger and reply files and writes the message as the new reply
 * file. No heartbeat thread is started here.
 */
namespace MyCommunicators
{
    public class LocalMonitor : BaseCommunicator
    {
        /// <summary>
        /// Set by Connect from the settings and reused by SendMessage to place the reply file.
        /// </summary>
        private string DirectoryPath = string.Empty;
        private string TriggerFileName = string.Empty;
        private string ReturnFileName = string.Empty;
        private FileSystemWatcher? watcher;
        /// <summary>
        /// Passes an empty name to the base and sets CommunicatorName afterwards. The two settings
        /// added here are the defaults that Connect reads.
        /// </summary>
        public LocalMonitor(string name = "本地监控") : base("")
        {
            CommunicatorConnections.Add("地址", @"C:\LocalMonitor\Start.txt");
            CommunicatorConnections.Add("端口", "result.txt");
            CommunicatorBrand = CommunicatorBrand.LocalMonitor;
            this.CommunicatorName = name;
        }
        public override bool Connect()
        {
            try
            {
                // Removes any earlier watcher first, so calling Connect again leaves only one
                // watcher subscribed.
                this.Disconnect();

                if (string.IsNullOrEmpty(CommunicatorConnections["地址"].ToString()) || string.IsNullOrEmpty(CommunicatorConnections["端口"].ToString()))
                {
                    return false;
                }

                // With the defaults, the directory is C:\LocalMonitor, the trigger name is
                // Start.txt and replies go to C:\LocalMonitor\result.txt.
                DirectoryPath = Path.GetDirectoryName(CommunicatorConnections["地址"].ToString());
                TriggerFileName = Path.GetFileName(CommunicatorConnections["地址"].ToString());
                ReturnFileName = CommunicatorConnections["端口"].ToString();

                if (string.IsNullOrEmpty(DirectoryPath) || string.IsNullOrEmpty(TriggerFileName) || string.IsNullOrEmpty(ReturnFileName))
                {
                    return false;
                }

                if (!Directory.Exists(DirectoryPath))
                {
                    Directory.CreateDirectory(DirectoryPath); // 创建文件夹
                }
                // A leftover trigger file is removed so the next one written is a new file and
                // raises Created.
                if (File.Exists(CommunicatorConnections["地址"].ToString()))
                {
                    File.Delete(CommunicatorConnections["地址"].ToString());
                }

                // 初始化文件系统观察器
                watcher = new FileSystemWatcher(DirectoryPath)
                {
                    Filter = TriggerFileName, // 监控特定文件名
                    NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName // 监听文件修改时间和文件名
                };

                // Only Created is handled. Rewriting a trigger file that already exists raises no
                // handled event.
                watcher.Created += MonitorTrigger;
                watcher.EnableRaisingEvents = true; // 开始监控 

                bConnected = true;
                this.CommunicatorBrand = CommunicatorBrand.LocalMonitor;
                return true;
            }
            catch (Exception ex)
            {
                Msg = $"失败,本地监控未启动: {ex.Message}";
                return false; // 如果创建文件夹失败，返回 false
            }
        }

        /// <summary>
        /// Always returns true, even if unsubscribing or disposing throws. bConnected is cleared
        /// first in both paths.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
                bConnected = false;
                if (watcher == null) return true;
                watcher.Created -= MonitorTrigger;
                watcher.EnableRaisingEvents = false; // 停止监控
                watcher.Dispose(); // 释放资源
                watcher = null; // 将 watcher 设置为 null
                return true; // 返回操作成功
            }
            catch (Exception ex)
            {
                bConnected = false;
                return true;
            }
        }

        /// <summary>
        /// Runs on the watcher's thread for each created trigger file.
        /// </summary>
        private void MonitorTrigger(object sender, FileSystemEventArgs e)
        {
            string filePath = e.FullPath;
            try
            {
                // The short pause gives the writer a moment to finish before the file is read.
                Thread.Sleep(50);
                string[] allLines = File.ReadAllLines(filePath);
                string firstLine = string.Empty;
                if (allLines.Length >= 1)
                {
                    firstLine = allLines[0];
                }
                // Only the first line is kept. An empty file yields an empty string.
                strReceiveMsg = firstLine;

                // Each callback sits in its own try block, so a throwing subscriber neither stops
                // the other callback nor skips the delete below.
                try
                {
                    MessageReceived?.Invoke(firstLine);
                }
                catch { }
                try
                {
                    TriggerRunMessageReceived?.Invoke(CommunicatorName, firstLine);
                }
                catch
                {
                }

            }
            catch (Exception ex)
            {
                Msg = $"本地监控处理文件时发生异常: {ex.Message}";
            }
            finally
            {
                // Deleted even when reading failed, so the next trigger arrives as a fresh Created
                // event. A file still held by its writer fails here too and is reported in Msg.
                try
                {
                    File.Delete(filePath); // 读取后删除文件
                }
                catch (Exception ex)
                {
                    Msg = $"本地监控处理文件时发生异常: {ex.Message}";
                }
            }
        }


        public override bool SendMessage(string message)
        {
            // Both checks are needed: bConnected is false after Disconnect, and watcher is null
            // before any successful Connect.
            if (!bConnected || watcher == null)
            {
                Msg = "尚未创建本地监控";
                return false;
            }
            try
            {
                if (!Directory.Exists(DirectoryPath))
                {
                    Directory.CreateDirectory(DirectoryPath); // 创建文件夹
                }
                if (File.Exists(CommunicatorConnections["地址"].ToString()))
                {
                    File.Delete(CommunicatorConnections["地址"].ToString());
                }
                string returnFilePath = Path.Combine(DirectoryPath, ReturnFileName);
                if (File.Exists(returnFilePath))
                {
                    File.Delete(returnFilePath);
                }
                // FileMode.Create makes a new file. The text is written as it is in
                // Encoding.Default with no line ending added, and the using disposes the stream
                // even if a write throws.
                using var fileStream = new FileStream(returnFilePath, FileMode.Create);

                // 将字符串转换为字节数组
                byte[] bytes = System.Text.Encoding.Default.GetBytes(message);
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Flush();
                fileStream.Close();
                return true;
            }
            catch (Exception ex)
            {
                Msg = $"发送消息时发生错误: {ex.Message}";
            }
            return false;
        }
    }
}
