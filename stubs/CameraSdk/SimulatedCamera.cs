// Stand-in for a camera SDK: cameras are devices and are not rebuilt. The one simulated camera
// serves the image files of the folder named by the environment variable CAMERA_IMAGE_DIR
// (default: the folder CameraImages beside the program), one file for each grab, in name order,
// starting again after the last.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace CameraSdk
{
    public class SimulatedCamera
    {
        private static readonly string[] extensions = { ".bmp", ".png", ".jpg", ".jpeg", ".tif", ".tiff" };
        private string[] files;
        private int next;

        public SimulatedCamera(string name, string folder)
        {
            Name = name;
            Folder = folder;
        }

        public string Name { get; }

        public string Folder { get; }

        public bool IsOpen => files != null;

        /// <summary>
        /// The message of the last failed call.
        /// </summary>
        public string Msg { get; private set; } = "";

        public static List<SimulatedCamera> EnumerateDevices()
        {
            string folder = Environment.GetEnvironmentVariable("CAMERA_IMAGE_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CameraImages");
            }
            return new List<SimulatedCamera> { new SimulatedCamera("模拟相机0", folder) };
        }

        public bool Open()
        {
            if (!Directory.Exists(Folder))
            {
                Msg = $"相机打开失败,图像文件夹不存在:{Folder}";
                return false;
            }
            files = Directory.GetFiles(Folder).Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal).ToArray();
            next = 0;
            return true;
        }

        public bool Grab(out Bitmap image)
        {
            image = null;
            if (!IsOpen)
            {
                Msg = "相机未打开";
                return false;
            }
            if (files.Length == 0)
            {
                Msg = $"取图失败,文件夹中没有图像:{Folder}";
                return false;
            }
            string file = files[next];
            next = (next + 1) % files.Length;
            using (var bitmap = new Bitmap(file))
            {
                image = new Bitmap(bitmap);
            }
            return true;
        }

        public void Close()
        {
            files = null;
        }
    }
}
