/*
 * Runs one tool step remotely. It packs the tool's named inputs and input image into a Request,
 * sends it through VisionProServer to the client named strProcessName, and copies the reply's
 * values, output image, result and message back into the tool. The static lock makes every
 * instance wait its turn, so only one request is in flight at a time. If the client is reported
 * offline, the tool waits for a connection and resends once.
 */
using System;
using System.Drawing.Imaging;
using VisionProRequestAndResponse;

namespace MyProcesses.Alogrithms.VisionPro
{
    /// <summary>
    /// 通过 VisionProServer 的管道把输入和图像发给名为 strProcessName 的 VisionPro 客户端,取回结果
    /// </summary>
    public class VisionProTestTool : TAlgorithm
    {
        /// <summary>
        /// 管道一次只处理一个请求
        /// </summary>
        private static readonly object lockObj = new object();

        public VisionProTestTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.VisionPro.VisionProTestTool";
            // strProcessName is also the client name each request is addressed to, so renaming the
            // tool changes which client is called.
            strProcessName = "VisionPro_Tool";
        }

        public override void TAlgorithmMain()
        {
            lock (lockObj)
            {
                try
                {
                    Request request = new Request { RunType = RunType.Run, Inputs = Params.Inputs.GetAllByName() };
                    // A Bitmap input is sent as is. Other image types go through ToHObject and
                    // HObject2Bitmap, and if no bitmap results, the request carries no image.
                    Bitmap bitmap = InputImage as Bitmap;
                    if (InputImage != null && bitmap == null)
                    {
                        HObject2Bitmap(ToHObject(InputImage), out bitmap);
                    }
                    if (bitmap != null)
                    {
                        request.InputImage = VisionProServer.BitmapToByteArray(bitmap, out double _);
                        request.Width = bitmap.Width;
                        request.Height = bitmap.Height;
                        // Width, height and pixel format travel with the raw bytes so the bitmap
                        // can be rebuilt from them.
                        request.PixelFormat = (int)bitmap.PixelFormat;
                    }
                    // Blocking on Result makes the run synchronous. A faulted task throws here and
                    // is caught below.
                    Response response = VisionProServer.SendAsync(strProcessName, request).Result;
                    // 客户端尚未连接时先等待它连接,再发送一次
                    if (response.Msg == $"运行失败:{strProcessName}已下线")
                    {
                        if (!IProcess.VisionProServer.Connect(strProcessName))
                        {
                            Msg = $"连接VisionPro客户端[{strProcessName}]失败";
                            Result = false;
                            return;
                        }
                        response = VisionProServer.SendAsync(strProcessName, request).Result;
                    }
                    // A reply without Inputs adds nothing to Outputs.
                    foreach (var item in response.Inputs ?? new System.Collections.Generic.Dictionary<string, object>())
                    {
                        Params.Outputs.Add(item.Key, item.Value);
                    }
                    OutputImage = VisionProServer.ByteArrayToBitmap(response.OutputImage, response.Width, response.Height, (PixelFormat)response.PixelFormat, out double _);
                    if (Msg == "运行超时")
                    {
                        Result = false;
                        return;
                    }
                    Result = response.Result;
                    Msg = response.Msg;
                }
                catch (Exception ex)
                {
                    Msg = "运行失败,原因是:" + ex.Message;
                    Result = false;
                }
                finally
                {
                    // This runs on every path, including the early returns and exceptions, so
                    // bCompleted is set after each run.
                    bCompleted = true;
                }
            }
        }
    }
}
