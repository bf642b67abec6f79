/*
 * Exercises the TCP server and client, a file-driven monitor, and the CRC-16 and hex helpers of
 * BaseCommunicator through their public calls. Each socket test puts a port under the 端口 key of
 * CommunicatorConnections, connects, and then polls with TestHelpers.WaitUntil for messages that
 * handlers queue from other threads. Everything opened is disposed in finally, so a failed
 * assertion doesn't leave a port in use for the next test.
 */
using MyCommunicators;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

public class CommunicatorsTests
{
    [Fact]
    public void TcpServerAndClientExchangeMessagesBothWays()
    {
        int port = TestHelpers.FreePort();
        var server = new TCPServer("服务器");
        var client = new TCPClient("客户端");
        server.CommunicatorConnections["端口"] = port.ToString();
        client.CommunicatorConnections["端口"] = port.ToString();
        // Concurrent queues, because the handlers fill them while the test thread polls them.
        var serverReceived = new ConcurrentQueue<string>();
        var clientReceived = new ConcurrentQueue<string>();
        server.MessageReceived += m => serverReceived.Enqueue(m);
        client.MessageReceived += m => clientReceived.Enqueue(m);
        try
        {
            Assert.True(server.Connect(), server.Msg);
            Assert.True(client.Connect(), client.Msg);
            // The client's heartbeat "\0" may arrive first, after or with the UTF-8 BOM of its writer.
            Assert.True(TestHelpers.WaitUntil(() => serverReceived.Any(m => m.Contains("\0"))));
            // Drops the heartbeat, so the next ReceiveMsg can only see what the client sends next.
            server.ClearMessage();

            Assert.True(client.SendMessage("from client"));
            Assert.True(TestHelpers.WaitUntil(() => serverReceived.Contains("from client")));
            Assert.Equal("from client", server.ReceiveMsg());
            // Reading consumes the stored message: a second call gives the empty string, not the
            // same text again.
            Assert.Equal("", server.ReceiveMsg());

            Assert.True(server.SendMessage("from server"));
            Assert.True(TestHelpers.WaitUntil(() => clientReceived.Contains("from server")));
            Assert.Equal("from server", client.ReceiveMsg());
        }
        finally
        {
            client.Dispose();
            server.Dispose();
        }
    }

    /// <summary>
    /// Shows bHeart, which only the read loop changes here: the heartbeat thread does nothing.
    /// </summary>
    private class HeartbeatProbe : TCPClient
    {
        public bool Heart => bHeart;

        public override void SendHeartbeat()
        {
        }
    }

    [Fact]
    public void TcpServerKeepsEachClientsMessageAndClosesAClientThatLeaves()
    {
        int port = TestHelpers.FreePort();
        var server = new TCPServer("服务器");
        server.CommunicatorConnections["端口"] = port.ToString();
        var raised = new ConcurrentQueue<string>();
        // A slow handler for the first message: the second client's message arrives meanwhile.
        server.TriggerRunMessageReceived += (name, m) => { if (m == "first") Thread.Sleep(500); };
        server.MessageReceived += m => raised.Enqueue(m);
        var first = new TcpClient();
        var second = new TcpClient();
        try
        {
            Assert.True(server.Connect(), server.Msg);
            first.Connect(IPAddress.Loopback, port);
            second.Connect(IPAddress.Loopback, port);
            first.GetStream().Write(Encoding.UTF8.GetBytes("first"), 0, 5);
            // Gives "first" time to arrive and start its 500 ms handler before "second" is sent.
            Thread.Sleep(100);
            second.GetStream().Write(Encoding.UTF8.GetBytes("second"), 0, 6);
            Assert.True(TestHelpers.WaitUntil(() => raised.Count == 2));
            // "second" is raised before "first": the slow handler holds up only the first client's
            // message, and the second client's message is still raised and kept on its own.
            Assert.Equal(new[] { "second", "first" }, raised.ToArray());

            // A client that stops sending is closed by the server.
            first.Client.Shutdown(SocketShutdown.Send);
            // Without a timeout, a server that never closed the socket would hang the test; with
            // it, Read throws and the test fails instead.
            first.GetStream().ReadTimeout = 5000;
            var buffer = new byte[16];
            // Read returns 0 only once the server has closed its side, which ends the loop.
            while (first.GetStream().Read(buffer, 0, buffer.Length) > 0)
            {
            }
        }
        finally
        {
            first.Close();
            second.Close();
            server.Dispose();
        }
    }

    [Fact]
    public void TcpClientSeesTheServerCloseTheConnection()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The probe keeps the heartbeat thread idle, so any change of bHeart comes from the read
        // loop.
        var client = new HeartbeatProbe();
        // Port 0 lets the system choose a free port; the real one is read back from the listener's
        // endpoint.
        client.CommunicatorConnections["端口"] = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
        try
        {
            Assert.True(client.Connect(), client.Msg);
            // The accepted connection is closed at once; the client's read loop has to notice this
            // and clear bHeart.
            listener.AcceptTcpClient().Close();
            Assert.True(TestHelpers.WaitUntil(() => !client.Heart));
        }
        finally
        {
            client.Dispose();
            listener.Stop();
        }
    }

    [Fact]
    public void LocalMonitorReadsTheTriggerFileAndWritesTheResultFile()
    {
        string dir = TestHelpers.TempDir();
        var monitor = new LocalMonitor();
        // 地址 is the trigger file's full path, while 端口 is only a file name: the result file is
        // expected in the same folder.
        monitor.CommunicatorConnections["地址"] = Path.Combine(dir, "Start.txt");
        monitor.CommunicatorConnections["端口"] = "result.txt";
        string received = null;
        monitor.MessageReceived += m => received = m;
        Assert.True(monitor.Connect(), monitor.Msg);
        File.WriteAllText(Path.Combine(dir, "Start.txt"), "SN001\nsecond line");
        Assert.True(TestHelpers.WaitUntil(() => received != null));
        // Only the first line of the trigger file is delivered.
        Assert.Equal("SN001", received);
        // The monitor removes the trigger file once it has read it.
        Assert.True(TestHelpers.WaitUntil(() => !File.Exists(Path.Combine(dir, "Start.txt"))));

        Assert.True(monitor.SendMessage("OK"));
        Assert.Equal("OK", File.ReadAllText(Path.Combine(dir, "result.txt")));
        monitor.Disconnect();
        // After Disconnect, sending reports failure instead of writing the result file.
        Assert.False(monitor.SendMessage("OK"));
    }

    [Fact]
    public void Crc16AndHexHelpers()
    {
        byte[] data = Encoding.ASCII.GetBytes("123456789");
        // The length argument sets how many bytes are used; with 0 none are, and the start value
        // 0xFFFF comes back unchanged.
        Assert.Equal(0x29B1, BaseCommunicator.CRC16Calculate(data, data.Length));
        Assert.Equal(0xFFFF, BaseCommunicator.CRC16Calculate(data, 0));
        Assert.Equal(new byte[] { 0x0A, 0x1B }, BaseCommunicator.strToHexByte("0A 1B"));
        // Text that isn't hex gives an empty array, not an exception.
        Assert.Empty(BaseCommunicator.strToHexByte("not hex"));
    }
}
