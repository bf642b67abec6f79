using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MyProcesses
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // OpenCvSharpExtern 需要 GTK 3;Mono 的 WinForms 除 KDE 会话外都加载 GTK 2 取桌面颜色,两者不能在同一进程
            Environment.SetEnvironmentVariable("DESKTOP_SESSION", "KDE");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // 窗体按 9pt 中文界面字体布局(AutoScaleDimensions 7x17)。net48 没有 Application.SetDefaultFont,
            // 在 Mono 下改为设置主题的默认字体
            Type theme = typeof(Control).Assembly.GetType("System.Windows.Forms.Theme");
            object current = typeof(Control).Assembly.GetType("System.Windows.Forms.ThemeEngine")?.GetProperty("Current", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null);
            theme?.GetField("default_font", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(current, new Font("WenQuanYi Micro Hei", 9F));
            Application.Run(new MainForm());
        }

        /// <summary>
        /// libOpenCvSharpExtern.so 自带并导出 libpng、libjpeg、libtiff。Mono 加载它时(RTLD_GLOBAL)它的编解码调用会落到
        /// libgdiplus 已加载的系统库上,两套混用会破坏堆;先让 libgdiplus 加载,再以 RTLD_DEEPBIND 加载它,它只用自己的。
        /// 模块初始化在程序和测试用到 OpenCvSharp 之前执行
        /// </summary>
        [ModuleInitializer]
        internal static void LoadOpenCvSharpExtern()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "libOpenCvSharpExtern.so");
            if (Environment.OSVersion.Platform == PlatformID.Unix && File.Exists(path))
            {
                new Bitmap(1, 1).Dispose();
                dlopen(path, 0x1 | 0x8); // RTLD_LAZY | RTLD_DEEPBIND
            }
        }

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// net48 没有这个特性;编译器按名称识别它(测试程序集也用它)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
