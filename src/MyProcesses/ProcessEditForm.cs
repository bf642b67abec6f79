/*
 * Editor window for a single process. On load it shows either an editor control found by appending
 * "Edit" to the process's full type name, or, if there is no such type and the file exists, a text
 * box with that file's contents. On closing with a path and a process, it asks whether to save.
 * Yes either has the editor control save its subject to the file's directory, or writes back text
 * that parses as JSON. Save errors cancel the close.
 */
using MyProcesses.Alogrithms;
using MyProcesses.Alogrithms.VisionPro;
using Newtonsoft.Json;
using System.Reflection;

namespace MyProcesses
{
    public partial class ProcessEditForm : Form
    {
        private IProcess OriProcess; 
        public bool hasChanged;
        public Panel panel;
        public UserControl userControl = new();
        private string fullPath = string.Empty;
        public TextBox textBox = new();
        public ProcessEditForm(IProcess subject = null, string fullPath = "")
        {
            InitializeComponent();
            this.fullPath = fullPath;
            OriProcess = subject;
        }

        private void ProcessEditForm_Load(object sender, EventArgs e)
        {
            if (OriProcess != null)
            {
                if (OriProcess is VisionProTestTool)
                {
                    MessageBox.Show(".Net Core不支持VisionPro 9.0");
                    return;
                }
                // For a process of type N.Tool this looks for N.ToolEdit; closing repeats the same
                // lookup, so the two must stay in step.
                string ClassName = OriProcess.GetType().FullName + "Edit";
                Type t = Type.GetType(ClassName) ?? Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(t => t.Name == ClassName);
                if (t != null)
                {
                    // The editor type needs a constructor that takes the process; the new control
                    // replaces the empty default userControl.
                    userControl = (UserControl)Activator.CreateInstance(t, OriProcess);
                    if (userControl == null) return;
                }
                else if (File.Exists(fullPath))
                {
                    try
                    {
                        Text = Path.GetFileNameWithoutExtension(fullPath);
                        string str = Text;
                        if (File.Exists(this.fullPath))
                            str = File.ReadAllText(this.fullPath);
                        panel.Controls.Clear();
                        panel.Controls.Add(textBox);
                        textBox.Dock = DockStyle.Fill;
                        textBox.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
                        textBox.Multiline = true;
                        textBox.ScrollBars = ScrollBars.Both;
                        textBox.Text = str;
                    }
                    catch { }
                    return;
                }

                //控件替换
                panel.Controls.Clear();
                // Reached when an editor type was found, or when neither an editor type nor the
                // file exists, in which case the empty default UserControl is shown.
                panel.Controls.Add(userControl);
                userControl.Dock = DockStyle.Fill;
                Text = OriProcess.strProcessName;
            }
        }

        private void ProcessEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // With no file path or no process there is nothing to save, so the window closes
                // without prompting.
                if (string.IsNullOrEmpty(fullPath) || OriProcess == null)
                {
                    e.Cancel = false;
                    return;
                }

                DialogResult dr = MessageBox.Show("是否保存？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Any answer other than Yes or No keeps the window open.
                if (dr != DialogResult.Yes && dr != DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes && OriProcess != null)
                {
                    string ClassName = OriProcess.GetType().FullName + "Edit";
                    Type t = Type.GetType(ClassName) ?? Assembly.GetExecutingAssembly().GetTypes().FirstOrDefault(t => t.Name == ClassName);
                    // The editor-control path needs both the type lookup and a TAlgorithmEdit
                    // control; otherwise the text box contents are saved.
                    if (t != null && userControl is TAlgorithmEdit te)
                    {
                        te.UpdataInputs();
                        if (!te.Subject.Save(Path.GetDirectoryName(fullPath)))
                        {
                            throw new IOException("参数保存失败");
                        }
                        OriProcess = te.Subject;
                    }
                    else
                    {
                        string asset = textBox.Text;
                        if (!string.IsNullOrEmpty(asset))
                        {
                            // The result is discarded; invalid JSON throws here, so the catch
                            // cancels the close and the file is not written.
                            JsonConvert.DeserializeObject(asset);
                            File.WriteAllText(fullPath, textBox.Text);
                        }
                    }
                    hasChanged = true;
                    e.Cancel = false;
                }
                else
                {
                    // No discards the edits and disposes the editor control and the process.
                    if(OriProcess != null)
                    {
                        if(userControl is TAlgorithmEdit te)
                        {
                            te.Dispose();
                        }
                        OriProcess?.Dispose();
                    }
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                // A failed save keeps the window open, so the edits are not lost.
                MessageBox.Show("保存失败,原因是:" + ex.Message);
                e.Cancel = true;
            }
            finally
            {
                // A close that goes ahead with a process disposes the control and process; a
                // cancelled close keeps them for further editing.
                if(OriProcess != null && !e.Cancel)
                {
                    userControl?.Dispose();
                    OriProcess?.Dispose();
                }
            }
        }
    }
}
