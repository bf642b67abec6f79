/*
 * Drives CommunicatorForm and CameraForm as a user would: controls are found by name with
 * TestHelpers.Find and buttons are clicked with PerformClick. The communicator test adds a TCP
 * server and a TCP client on one free port. It checks the status text for an empty and a duplicate
 * name, then waits for each side's message to appear in the list of the selected communicator. The
 * camera test points CAMERA_IMAGE_DIR at a folder of two images and reads the shown image back
 * through the display's private image field.
 */
using HalconDotNet;
using MyControls;
using MyProcesses.Cameras;
using MyProcesses.Communicators;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class FormsTests
{
    [Fact]
    public void CommunicatorFormConnectsAServerAndAClientThatExchangeMessages()
    {
        var form = new CommunicatorForm();
        form.Show();
        var name = TestHelpers.Find<TextBox>(form, "txtName");
        var brand = TestHelpers.Find<ComboBox>(form, "cmbBrand");
        var list = TestHelpers.Find<ListBox>(form, "lstCommunicators");
        var status = TestHelpers.Find<Label>(form, "lblStatus");
        var messages = TestHelpers.Find<ListBox>(form, "lstMessages");
        string port = TestHelpers.FreePort().ToString();
        void Add(string text, string kind)
        {
            name.Text = text;
            brand.SelectedItem = kind;
            TestHelpers.Find<Button>(form, "btnAdd").PerformClick();
        }
        void Click(string button) => TestHelpers.Find<Button>(form, button).PerformClick();
        try
        {
            // An empty name is rejected, and the status says why.
            Add("", "TCPServer");
            Assert.Equal("名称不能为空", status.Text);

            Add("表单服务器", "TCPServer");
            // The port box is set after Add, so it applies to the communicator just added.
            TestHelpers.Find<TextBox>(form, "txtPort").Text = port;
            Click("btnConnect");
            Assert.StartsWith("已连接", status.Text);
            // The name is taken even for another kind of communicator, so names are unique across
            // kinds.
            Add("表单服务器", "TCPClient");
            Assert.Equal("名称[表单服务器]已存在", status.Text);

            Add("表单客户端", "TCPClient");
            TestHelpers.Find<TextBox>(form, "txtPort").Text = port;
            Click("btnConnect");
            Assert.StartsWith("已连接", status.Text);
            TestHelpers.Find<TextBox>(form, "txtSend").Text = "客户端发送";
            Click("btnSend");

            // The message list shows the selected communicator, so the server is selected to see
            // what the client sent.
            list.SelectedItem = "表单服务器";
            Assert.True(TestHelpers.WaitUntil(() => messages.Items.Cast<string>().Any(m => m.Contains("客户端发送"))));
            TestHelpers.Find<TextBox>(form, "txtSend").Text = "服务器发送";
            Click("btnSend");
            list.SelectedItem = "表单客户端";
            Assert.True(TestHelpers.WaitUntil(() => messages.Items.Cast<string>().Any(m => m.Contains("服务器发送"))));
        }
        finally
        {
            // Removing both in finally closes their sockets even when an assertion fails, so the
            // port is freed.
            foreach (string item in new[] { "表单客户端", "表单服务器" })
            {
                list.SelectedItem = item;
                Click("btnRemove");
            }
            form.Close();
        }
    }

    [Fact]
    public void CameraFormShowsTheFolderImagesInOrder()
    {
        string dir = TestHelpers.TempDir();
        // Written b then a, yet red a.png is expected first: images are shown in file-name order,
        // not in the order they were written.
        foreach (var (file, color) in new[] { ("b.png", Color.Blue), ("a.png", Color.Red) })
        {
            using (var bitmap = new Bitmap(8, 6))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(Path.Combine(dir, file));
            }
        }
        Environment.SetEnvironmentVariable("CAMERA_IMAGE_DIR", dir);
        var form = new CameraForm();
        form.Show();
        var display = TestHelpers.Find<MyHSmartWindowControl>(form, "imageHSmartWindowControl");
        var msg = TestHelpers.Find<Label>(form, "lblMsg");
        // The displayed image is only reachable through the control's private field named image.
        FieldInfo shown = typeof(MyHSmartWindowControl).GetField("image", BindingFlags.Instance | BindingFlags.NonPublic);
        try
        {
            TestHelpers.Find<Button>(form, "btnOpen").PerformClick();
            TestHelpers.Find<Button>(form, "btnGrab").PerformClick();
            var first = (HImagePart)shown.GetValue(display);
            // The first three values are the first pixel's red, green and blue, so the red image
            // gives 255, 0, 0.
            Assert.Equal(new float[] { 255, 0, 0 }, first.Data.Take(3).ToArray());
            TestHelpers.Find<Button>(form, "btnGrab").PerformClick();
            Assert.Equal(new float[] { 0, 0, 255 }, ((HImagePart)shown.GetValue(display)).Data.Take(3).ToArray());

            // An empty folder makes the grab fail: the form shows 取图失败 and the display holds no
            // image.
            Environment.SetEnvironmentVariable("CAMERA_IMAGE_DIR", TestHelpers.TempDir());
            form.Close();
            form = new CameraForm();
            form.Show();
            display = TestHelpers.Find<MyHSmartWindowControl>(form, "imageHSmartWindowControl");
            TestHelpers.Find<Button>(form, "btnOpen").PerformClick();
            TestHelpers.Find<Button>(form, "btnGrab").PerformClick();
            Assert.StartsWith("取图失败", TestHelpers.Find<Label>(form, "lblMsg").Text);
            Assert.Null(shown.GetValue(display));
        }
        finally
        {
            // Cleared, so that later tests don't read images from this folder.
            Environment.SetEnvironmentVariable("CAMERA_IMAGE_DIR", null);
            form.Close();
        }
    }
}
