/*
 * Launcher window whose buttons each open a new, separate window: the camera form, the
 * communicator form, or a process editor wrapped around a freshly created detection tool.
 */
using MyProcesses.Cameras;
using MyProcesses.Communicators;

namespace MyProcesses
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void btnCamera_Click(object sender, EventArgs e)
        {
            new CameraForm().Show();
        }

        private void btnCom_Click(object sender, EventArgs e)
        {
            new CommunicatorForm().Show();
        }

        private void btnYOLO_Click(object sender, EventArgs e)
        {
            // Every click builds a new tool instance, so editors opened this way never share one
            // process.
            new ProcessEditForm(new Alogrithms.DeepLearning.YOLODetectionTool()).Show();
        }
        private void btnTRT_Click(object sender, EventArgs e)
        {
            new ProcessEditForm(new Alogrithms.DeepLearning.TRTDetectionTool()).Show();
        }
    }
}
