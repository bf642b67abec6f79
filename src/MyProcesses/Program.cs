using System;
using System.Reflection;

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
    }
}
