using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Xunit;

// WinForms under Mono wants one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class TestHelpers
{
    /// <summary>
    /// Runs MyProcesses' module initializer, which loads OpenCvSharpExtern as the program does, before
    /// a test can make a Mat ahead of any MyProcesses type.
    /// </summary>
    [ModuleInitializer]
    internal static void LoadNativeLibrariesAsTheProgramDoes()
    {
        RuntimeHelpers.RunModuleConstructor(typeof(MyProcesses.MainForm).Module.ModuleHandle);
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "mp_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Pumps the message loop until the condition holds or the time is up.
    /// </summary>
    public static bool WaitUntil(Func<bool> condition, int milliseconds = 5000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            if (watch.ElapsedMilliseconds > milliseconds)
            {
                return false;
            }
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return true;
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }
}
