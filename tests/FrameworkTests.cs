/*
 * Exercises the tool framework along three paths. A TestTool copies its input to its output, and
 * its inputs survive Save and Load. A tool whose body outlasts MaxTimeOut must make Run return
 * early. CommunicatorConfig drives a loopback TCPServer and TCPClient pair that it looks up by
 * name in a shared dictionary. The communicator steps depend on their order, because each one
 * clears or waits on the server's receive buffer before the next assertion reads it.
 */
using MyCommunicators;
using MyProcesses;
using MyProcesses.Alogrithms;
using MyProcesses.Communicators;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

public class FrameworkTests
{
    /// <summary>
    /// Its body sleeps 2000 ms, ten times the 200 ms limit the timeout test sets, so Run can only
    /// finish in time through the timeout path.
    /// </summary>
    private class SlowTool : TAlgorithm
    {
        public override void TAlgorithmMain()
        {
            Thread.Sleep(2000);
            bCompleted = true;
        }
    }

    [Fact]
    public void TestToolRunsAndItsInputsSurviveSaveAndLoad()
    {
        var tool = new TestTool();
        tool.Params.Inputs["输入"] = "你好";
        Assert.True(tool.Run());
        Assert.Equal("运行成功", tool.Msg);
        Assert.Equal("你好", tool.Params.Outputs["输出"]);

        string dir = TestHelpers.TempDir();
        Assert.True(tool.Save(dir));
        var loaded = new TestTool();
        Assert.True(loaded.Load(Path.Combine(dir, "测试工具.json")));
        Assert.Equal("你好", loaded.Params.Inputs["输入"]);
        // A key that was never set reads back as null instead of throwing.
        Assert.Null(loaded.Params.Inputs["没有的输入"]);
    }

    [Fact]
    public void RunGivesUpAfterMaxTimeOut()
    {
        var tool = new SlowTool { MaxTimeOut = 200 };
        var watch = Stopwatch.StartNew();
        Assert.False(tool.Run());
        // With a 200 ms limit against a 2000 ms body, Run must return well before the body could
        // finish; the 1500 ms bound leaves room for scheduling.
        Assert.True(watch.ElapsedMilliseconds < 1500);
        Assert.Equal("运行超时", tool.Msg);
        Assert.InRange(tool.RunTime, 200, 1500);
    }

    [Fact]
    public void CommunicatorConfigSendsReceivesAndSaves()
    {
        int port = TestHelpers.FreePort();
        var server = new TCPServer("服务器");
        var client = new TCPClient("客户端");
        server.CommunicatorConnections["端口"] = port.ToString();
        client.CommunicatorConnections["端口"] = port.ToString();
        // CommunicatorConfig finds a port by the key given in "通讯口名", so these keys must match the
        // names used below.
        var dic = new ConcurrentDictionary<string, BaseCommunicator>();
        dic["服务器"] = server;
        dic["客户端"] = client;
        try
        {
            Assert.True(server.Connect());
            Assert.True(client.Connect());
            // The heartbeat "\0" follows the UTF-8 BOM of the client's writer, in one read or after it.
            Assert.True(TestHelpers.WaitUntil(() => server.strReceiveMsg.Contains("\0")));
            // Clearing after the heartbeat leaves only the configured message in the buffer the
            // receiver checks.
            server.ClearMessage();

            var sender = new CommunicatorConfig(dic);
            sender.Params.Inputs["通讯口名"] = "客户端";
            sender.Params.Inputs["通讯类型"] = CommunicatorType.Sender;
            sender.Params.Inputs["是否启用CRC校验"] = true;
            sender.Params.Inputs["通讯消息"] = "0102";
            Assert.True(sender.Run(), sender.Msg);

            var receiver = new CommunicatorConfig(dic);
            receiver.Params.Inputs["通讯口名"] = "服务器";
            receiver.Params.Inputs["通讯消息"] = "0102";
            // With CRC on, the expected text is "0102" followed by the CRC16 of the bytes 1 and 2,
            // written as four uppercase hex digits.
            string crc = BaseCommunicator.CRC16Calculate(new byte[] { 1, 2 }, 2).ToString("X4");
            Assert.True(TestHelpers.WaitUntil(() => server.strReceiveMsg != ""));
            Assert.True(receiver.Run(), receiver.Msg);
            Assert.Equal("0102" + crc, receiver.Params.Outputs["收到消息"]);

            receiver.Params.Inputs["通讯消息"] = "0304";
            client.SendMessage("0102");
            Assert.True(TestHelpers.WaitUntil(() => server.strReceiveMsg != ""));
            // The client sends "0102" with no CRC, which lacks the expected "0304", so Run fails
            // with a message naming the port and the missing text.
            Assert.False(receiver.Run());
            Assert.Equal("通讯口[服务器]收到消息不全,应包含0304", receiver.Msg);

            receiver.Params.Inputs["通讯口名"] = "没有";
            Assert.False(receiver.Run());
            Assert.Equal("通讯口[没有]不存在", receiver.Msg);

            string dir = TestHelpers.TempDir();
            Assert.True(sender.Save(dir));
            var loaded = new CommunicatorConfig(dic);
            Assert.True(loaded.Load(Path.Combine(dir, "通讯测试.json")));
            Assert.Equal("客户端", loaded.Params.Inputs["通讯口名"]);
            Assert.True((bool)loaded.Params.Inputs["是否启用CRC校验"]);
            client.ClearMessage();
            Assert.True(loaded.Run(), loaded.Msg);

            // A list of messages is sent joined by commas, also after Save.
            loaded.Params.Inputs["是否启用CRC校验"] = false;
            loaded.Params.Inputs["通讯消息"] = new List<string> { "A1", "B2" };
            Assert.True(loaded.Save(dir));
            Assert.True(loaded.Run(), loaded.Msg);
            // EndsWith is used because the server buffer is not cleared after the earlier sends.
            Assert.True(TestHelpers.WaitUntil(() => server.strReceiveMsg.EndsWith("A1,B2")), server.strReceiveMsg);
        }
        finally
        {
            client.Dispose();
            server.Dispose();
        }
    }
}
