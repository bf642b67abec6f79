// Stand-in for the VisionPro host program: VisionPro runs in its own process and is not rebuilt.
// It connects to the "ImageProcessingBroadcast" pipe of VisionProServer, answers each Request
// with a Response made from it (its values and image sent back, Result true) and exits on
// RunType.Close or when the pipe closes.
// Start: mono VisionProClient.exe [client name]
using MessagePack;
using System;
using System.IO;
using System.IO.Pipes;
using VisionProRequestAndResponse;

namespace VisionProClient
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string clientName = args.Length > 0 ? args[0] : "VisionPro_Tool";
            using (var pipe = new NamedPipeClientStream(".", "ImageProcessingBroadcast", PipeDirection.InOut))
            {
                pipe.Connect();
                Console.WriteLine($"{clientName} connected");
                while (true)
                {
                    byte[] data = Read(pipe);
                    if (data == null)
                    {
                        return;
                    }
                    Request request = MessagePackSerializer.Deserialize<Request>(data);
                    if (request.RunType == RunType.Close)
                    {
                        return;
                    }
                    Response response = new Response
                    {
                        ClientName = clientName,
                        Inputs = request.Inputs,
                        OutputImage = request.InputImage,
                        Width = request.Width,
                        Height = request.Height,
                        PixelFormat = request.PixelFormat,
                        Result = true,
                        Msg = "运行成功"
                    };
                    byte[] reply = MessagePackSerializer.Serialize(response);
                    pipe.Write(BitConverter.GetBytes(reply.Length), 0, 4);
                    pipe.Write(reply, 0, reply.Length);
                    pipe.Flush();
                }
            }
        }

        /// <summary>
        /// One message: a 4-byte length, then the data. Null when the pipe closes.
        /// </summary>
        private static byte[] Read(Stream pipe)
        {
            byte[] length = ReadExactly(pipe, 4);
            return length == null ? null : ReadExactly(pipe, BitConverter.ToInt32(length, 0));
        }

        private static byte[] ReadExactly(Stream pipe, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = pipe.Read(data, read, count - read);
                if (n == 0)
                {
                    return null;
                }
                read += n;
            }
            return data;
        }
    }
}
