using MyCommunicators;
using System.Collections.Concurrent;
using System.IO;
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
            server.ClearMessage();

            Assert.True(client.SendMessage("from client"));
            Assert.True(TestHelpers.WaitUntil(() => serverReceived.Contains("from client")));
            Assert.Equal("from client", server.ReceiveMsg());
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

    [Fact]
    public void LocalMonitorReadsTheTriggerFileAndWritesTheResultFile()
    {
        string dir = TestHelpers.TempDir();
        var monitor = new LocalMonitor();
        monitor.CommunicatorConnections["地址"] = Path.Combine(dir, "Start.txt");
        monitor.CommunicatorConnections["端口"] = "result.txt";
        string received = null;
        monitor.MessageReceived += m => received = m;
        Assert.True(monitor.Connect(), monitor.Msg);
        File.WriteAllText(Path.Combine(dir, "Start.txt"), "SN001\nsecond line");
        Assert.True(TestHelpers.WaitUntil(() => received != null));
        Assert.Equal("SN001", received);
        Assert.True(TestHelpers.WaitUntil(() => !File.Exists(Path.Combine(dir, "Start.txt"))));

        Assert.True(monitor.SendMessage("OK"));
        Assert.Equal("OK", File.ReadAllText(Path.Combine(dir, "result.txt")));
        monitor.Disconnect();
        Assert.False(monitor.SendMessage("OK"));
    }

    [Fact]
    public void Crc16AndHexHelpers()
    {
        byte[] data = Encoding.ASCII.GetBytes("123456789");
        Assert.Equal(0x29B1, BaseCommunicator.CRC16Calculate(data, data.Length));
        Assert.Equal(0xFFFF, BaseCommunicator.CRC16Calculate(data, 0));
        Assert.Equal(new byte[] { 0x0A, 0x1B }, BaseCommunicator.strToHexByte("0A 1B"));
        Assert.Empty(BaseCommunicator.strToHexByte("not hex"));
    }
}
