/*
 * Lets the user pick one of the enumerated simulated cameras, open it, grab a single frame into
 * the HALCON window, and close it. At most one camera is held in the camera field. Opening another
 * camera first closes the current one, and closing the form closes it too.
 */
using CameraSdk;
using HalconDotNet;
using MyProcesses.Alogrithms;
using System;
using System.Collections.Generic;

namespace MyProcesses.Cameras
{
    /// <summary>
    /// 相机窗口:列出相机,打开所选相机,取一张图显示,关闭
    /// </summary>
    public partial class CameraForm : Form
    {
        private List<SimulatedCamera> cameras = new List<SimulatedCamera>();
        private SimulatedCamera camera;

        public CameraForm()
        {
            InitializeComponent();
        }

        private void CameraForm_Load(object sender, EventArgs e)
        {
            // Combo items are added in list order, so a combo index maps straight into cameras.
            cameras = SimulatedCamera.EnumerateDevices();
            foreach (SimulatedCamera item in cameras)
            {
                cmbCameras.Items.Add(item.Name);
            }
            if (cmbCameras.Items.Count > 0)
            {
                cmbCameras.SelectedIndex = 0;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            camera?.Close();
            camera = cmbCameras.SelectedIndex >= 0 ? cameras[cmbCameras.SelectedIndex] : null;
            if (camera == null || !camera.Open())
            {
                lblMsg.Text = camera?.Msg ?? "未选择相机";
                // Clearing the field on failure makes Grab refuse until an open succeeds.
                camera = null;
                return;
            }
            lblMsg.Text = $"{camera.Name}已打开";
        }

        private void btnGrab_Click(object sender, EventArgs e)
        {
            if (camera == null)
            {
                lblMsg.Text = "相机未打开";
                return;
            }
            if (!camera.Grab(out Bitmap image))
            {
                // A failed grab clears the window so no old frame is left beside the error
                // message.
                imageHSmartWindowControl.ShowHoImage(null, true);
                lblMsg.Text = camera.Msg;
                return;
            }
            // The grabbed Bitmap is converted to an HObject because the window shows HALCON
            // images.
            TAlgorithm.Bitmap2HObject(image, out HObject hImage);
            imageHSmartWindowControl.ShowHoImage(hImage, true);
            lblMsg.Text = "取图成功";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            camera?.Close();
            camera = null;
            lblMsg.Text = "相机已关闭";
        }

        private void CameraForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            camera?.Close();
        }
    }
}
