/*
 * Manages the program's named communicators from a form. The communicators and their received
 * messages live in static dictionaries, so they outlive any one form instance. Adding creates a
 * TCP client, TCP server or local monitor by brand and subscribes to its messages; connecting
 * first copies the address and port boxes into its connection settings. Each received message is
 * appended under a lock on that communicator's list, on whatever thread raises the event. The
 * currently open form, if any, then redraws its message list on the UI thread.
 */
using MyCommunicators;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace MyProcesses.Communicators
{
    /// <summary>
    /// 通讯窗口:添加、删除、连接和断开程序的通讯口,发送消息并列出收到的消息
    /// </summary>
    public partial class CommunicatorForm : Form
    {
        /// <summary>
        /// 程序的通讯口,按名称;窗口关闭后仍保留,再次打开显示相同的通讯口
        /// </summary>
        public static ConcurrentDictionary<string, BaseCommunicator> dicCommunicators = new ConcurrentDictionary<string, BaseCommunicator>();
        private static readonly ConcurrentDictionary<string, List<string>> dicMessages = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Holds the most recently loaded form, which is the only one that receives message
        /// redraws.
        /// </summary>
        private static CommunicatorForm openForm;

        public CommunicatorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when nothing is selected or when the selected name is no longer in the dictionary.
        /// </summary>
        private BaseCommunicator Selected => lstCommunicators.SelectedItem is string name && dicCommunicators.TryGetValue(name, out var communicator) ? communicator : null;

        private void CommunicatorForm_Load(object sender, EventArgs e)
        {
            cmbBrand.Items.AddRange(Enum.GetNames(typeof(CommunicatorBrand)));
            cmbBrand.SelectedIndex = 0;
            lstCommunicators.Items.AddRange(dicCommunicators.Keys.OrderBy(k => k).ToArray());
            // Set on Load, so a second opened form takes over redraws from the first.
            openForm = this;
        }

        private void CommunicatorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the form that registered itself clears the field, so closing an older form
            // doesn't cut off a newer one.
            if (openForm == this)
            {
                openForm = null;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == "")
            {
                lblStatus.Text = "名称不能为空";
                return;
            }
            if (dicCommunicators.ContainsKey(name))
            {
                lblStatus.Text = $"名称[{name}]已存在";
                return;
            }
            // The combo is a drop-down list filled from the enum names. Brands other than
            // TCPClient and TCPServer become a LocalMonitor.
            CommunicatorBrand brand = (CommunicatorBrand)Enum.Parse(typeof(CommunicatorBrand), cmbBrand.Text);
            BaseCommunicator communicator = brand == CommunicatorBrand.TCPClient ? new TCPClient(name)
                : brand == CommunicatorBrand.TCPServer ? new TCPServer(name) : (BaseCommunicator)new LocalMonitor(name);
            // The message list exists before the handler is attached, so no early message is
            // dropped.
            dicMessages[name] = new List<string>();
            // 消息在工作线程上到达,窗口里的列表在界面线程上更新
            communicator.MessageReceived += msg => OnMessageReceived(name, msg);
            dicCommunicators[name] = communicator;
            lstCommunicators.Items.Add(name);
            // Selecting the new name raises SelectedIndexChanged, which fills the fields and
            // message list for it.
            lstCommunicators.SelectedItem = name;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstCommunicators.SelectedItem is string name && dicCommunicators.TryRemove(name, out var communicator))
            {
                // Removal from the dictionary comes first, so a second click on the same name does
                // nothing.
                communicator.Disconnect();
                dicMessages.TryRemove(name, out _);
                lstCommunicators.Items.Remove(name);
            }
        }

        private void lstCommunicators_SelectedIndexChanged(object sender, EventArgs e)
        {
            BaseCommunicator communicator = Selected;
            txtAddress.Text = communicator?.CommunicatorConnections["地址"]?.ToString() ?? "";
            txtPort.Text = communicator?.CommunicatorConnections["端口"]?.ToString() ?? "";
            ShowStatus();
            ShowMessages();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            BaseCommunicator communicator = Selected;
            if (communicator == null)
            {
                return;
            }
            // Text box values are stored as strings into the settings before connecting, so edits
            // take effect on this connect.
            communicator.CommunicatorConnections["地址"] = txtAddress.Text;
            communicator.CommunicatorConnections["端口"] = txtPort.Text;
            communicator.Connect();
            ShowStatus();
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Selected?.Disconnect();
            ShowStatus();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Selected?.SendMessage(txtSend.Text);
            ShowStatus();
        }

        private void ShowStatus()
        {
            BaseCommunicator communicator = Selected;
            lblStatus.Text = communicator == null ? "" : $"{(communicator.bConnected ? "已连接" : "未连接")} {communicator.Msg}";
        }

        private void ShowMessages()
        {
            lstMessages.Items.Clear();
            if (lstCommunicators.SelectedItem is string name && dicMessages.TryGetValue(name, out var messages))
            {
                // This locks the same list the receive handler adds to, so the copy never sees a
                // half-done add.
                lock (messages)
                {
                    lstMessages.Items.AddRange(messages.ToArray());
                }
            }
        }

        private static void OnMessageReceived(string name, string msg)
        {
            if (dicMessages.TryGetValue(name, out var messages))
            {
                lock (messages)
                {
                    messages.Add(msg);
                }
            }
            // openForm is copied once into a local so a concurrent clear can't turn it null
            // between the check and BeginInvoke.
            CommunicatorForm form = openForm;
            // BeginInvoke needs a window handle, so a form without one is skipped.
            if (form != null && form.IsHandleCreated)
            {
                // The redraw is queued on the UI thread without waiting. It redraws the selected
                // communicator's list, whichever communicator received the message.
                form.BeginInvoke(new Action(form.ShowMessages));
            }
        }
    }
}
