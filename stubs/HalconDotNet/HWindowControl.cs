// Stand-in for HalconDotNet's HWindowControl, HWindow, HDevWindowStack and HDevDisposeHelper: a
// plain display, not a renderer; the control paints the image and objects last shown in it.
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace HalconDotNet
{
    public class HWindowControl : UserControl
    {
        public HWindowControl()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            HalconWindow = new HWindow(this);
        }

        public HWindow HalconWindow { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            HImagePart image = HalconWindow.Image;
            if (image == null || image.Width == 0 || image.Height == 0)
            {
                return;
            }
            // Fits the whole last image into the control, keeping its aspect ratio, whereas
            // HALCON's control shows the image part set on its window.
            float scale = System.Math.Min((float)Width / image.Width, (float)Height / image.Height);
            lock (HalconWindow.Geometry)
            {
                PaintWindow(e.Graphics, image, scale);
            }
        }

        private void PaintWindow(Graphics graphics, HImagePart image, float scale)
        {
            graphics.TranslateTransform((Width - image.Width * scale) / 2, (Height - image.Height * scale) / 2);
            graphics.ScaleTransform(scale, scale);
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.DrawImage(HalconWindow.Bitmap, 0, 0, image.Width, image.Height);
            using (var pen = new Pen(Color.Lime, 1 / scale))
            {
                foreach (HGeometryPart part in HalconWindow.Geometry)
                {
                    part.Draw(graphics, pen);
                }
            }
        }
    }

    public class HWindow
    {
        private readonly Control owner;
        internal HImagePart Image;
        internal Bitmap Bitmap;
        internal readonly List<HGeometryPart> Geometry = new List<HGeometryPart>();

        internal HWindow(Control owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// An image replaces the one shown and its overlays; regions and contours are drawn over it.
        /// </summary>
        public void DispObj(HObject objectVal)
        {
            lock (Geometry)
            {
                HImagePart image = objectVal?.GetImagePart();
                if (image != null)
                {
                    Image = image;
                    Bitmap = image.ToBitmap();
                    Geometry.Clear();
                }
                Geometry.AddRange(objectVal?.GetGeometryParts() ?? new List<HGeometryPart>());
            }
            Redraw();
        }

        public void ClearWindow()
        {
            lock (Geometry)
            {
                Image = null;
                Bitmap = null;
                Geometry.Clear();
            }
            Redraw();
        }

        private void Redraw()
        {
            if (owner.IsHandleCreated && owner.InvokeRequired)
            {
                owner.BeginInvoke(new System.Action(owner.Invalidate));
                return;
            }
            owner.Invalidate();
        }

        public static implicit operator HTuple(HWindow window) => HTuple.FromHandle(window);
    }

    public static class HDevWindowStack
    {
        private static readonly Stack<HTuple> windows = new Stack<HTuple>();

        public static void Push(HTuple winHandle)
        {
            lock (windows)
            {
                windows.Push(winHandle);
            }
        }
    }

    public sealed class HDevDisposeHelper : System.IDisposable
    {
        /// <summary>
        /// Does nothing in this stub, whereas HALCON's helper disposes the objects added to it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
