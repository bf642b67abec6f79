/*
 * Shows a Halcon image scaled to fit the control and centred, with region or contour outlines and
 * text in image coordinates, plus one ROI that the mouse can move and resize. The image, bitmap,
 * outline list and text list are replaced or cleared only under a lock on the outline list. Every
 * change ends in Redraw, which posts Invalidate to the UI thread when needed. OnPaint sets a
 * translate-then-scale transform, so all drawing uses image pixel coordinates. Pen widths and font
 * sizes are divided by the scale so they keep a fixed size on screen. Mouse down picks a handle,
 * mouse move edits the ROI in place, and mouse up ends the drag.
 */
using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;

namespace MyControls
{
    /// <summary>
    /// 图像显示控件:显示适应窗口的图像,在其上绘制区域、轮廓、文字和ROI;
    /// bAllowDraw 为 true 时可用鼠标移动和调整 oRoi
    /// </summary>
    public class MyHSmartWindowControl : UserControl
    {
        /// <summary>
        /// Current image part, or null when no image is shown. ViewScale and Offset are computed
        /// from its size.
        /// </summary>
        private HImagePart image;
        private Bitmap bitmap;
        /// <summary>
        /// Outline parts, each with its OK flag. The list also serves as the lock object for image,
        /// bitmap, objects and messages.
        /// </summary>
        private readonly List<(HGeometryPart Part, bool Ok)> objects = new List<(HGeometryPart, bool)>();
        private readonly List<(string Text, bool Ok, double Column, double Row, int FontSize)> messages = new List<(string, bool, double, double, int)>();
        private Color okColor = Color.Lime;
        private ROI roi;
        /// <summary>
        /// Index into the list built by Handles() while a drag is in progress, or -1 when there is
        /// no drag.
        /// </summary>
        private int dragHandle = -1;

        public MyHSmartWindowControl()
        {
            // Double buffering keeps the frequent repaints from flickering during mouse drags.
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        /// <summary>
        /// 允许用鼠标绘制ROI
        /// </summary>
        public bool bAllowDraw { get; set; }

        /// <summary>
        /// 当前的ROI,设置后重新绘制
        /// </summary>
        public ROI oRoi
        {
            get => roi;
            set
            {
                // Only the reference is stored. Mouse edits change this same object, so the caller
                // sees the new geometry without reading the property again.
                roi = value;
                Redraw();
            }
        }

        /// <summary>
        /// 显示图像并清除之前的区域和文字
        /// </summary>
        public void ShowHoImage(HObject hoImage, bool bFit = true)
        {
            lock (objects)
            {
                // A null hoImage clears both the image and the bitmap, and the control falls back
                // to scale 1 and no offset.
                image = hoImage?.GetImagePart();
                bitmap = image?.ToBitmap();
                objects.Clear();
                messages.Clear();
            }
            Redraw();
        }

        /// <summary>
        /// 绘制区域或轮廓,OK 用 SetColor 的颜色(默认绿色),NG 用红色
        /// </summary>
        public void DispObj(HObject obj, bool ok = true)
        {
            lock (objects)
            {
                // A null obj adds nothing but still triggers a repaint. Each geometry part of obj
                // becomes its own entry with the same OK flag.
                objects.AddRange((obj?.GetGeometryParts() ?? new List<HGeometryPart>()).Select(p => (p, ok)));
            }
            Redraw();
        }

        public void SetColor(string color)
        {
            // "green" maps to Lime, the same colour as the default. Any other value is passed to
            // Color.FromName.
            okColor = color == "green" ? Color.Lime : Color.FromName(color);
            Redraw();
        }

        /// <summary>
        /// 在图像坐标(列,行)处显示文字
        /// </summary>
        public void ShowMsg(string msg, bool ok, double column = 0, double row = 0, int fontSize = 0)
        {
            lock (objects)
            {
                messages.Add((msg, ok, column, row, fontSize));
            }
            Redraw();
        }

        public void ClearObj()
        {
            lock (objects)
            {
                objects.Clear();
                messages.Clear();
            }
            Redraw();
        }

        private void Redraw()
        {
            // Calls from another thread are posted with BeginInvoke. Before the handle exists,
            // InvokeRequired is false and Invalidate runs directly.
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(Invalidate));
                return;
            }
            Invalidate();
        }

        /// <summary>
        /// Takes the smaller of the two size ratios, so the whole image fits. For example, a
        /// 400x300 control and an 800x400 image give min(0.5, 0.75) = 0.5. The scale is 1 when
        /// there is no image or the image has zero size.
        /// </summary>
        private float ViewScale => image == null || image.Width == 0 || image.Height == 0 ? 1
            : Math.Min((float)Width / image.Width, (float)Height / image.Height);

        /// <summary>
        /// Centres the scaled image. With the numbers above, the offset is ((400-400)/2,
        /// (300-200)/2) = (0, 50).
        /// </summary>
        private PointF Offset => image == null ? PointF.Empty
            : new PointF((Width - image.Width * ViewScale) / 2, (Height - image.Height * ViewScale) / 2);

        /// <summary>
        /// Inverts the paint transform. With scale 0.5 and offset (0,50), screen point (200,150)
        /// maps to image point (400,200).
        /// </summary>
        private PointF ToImage(Point p) => new PointF((p.X - Offset.X) / ViewScale, (p.Y - Offset.Y) / ViewScale);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Translate comes before scale, so an image point p lands at Offset + p*ViewScale on
            // screen.
            g.TranslateTransform(Offset.X, Offset.Y);
            g.ScaleTransform(ViewScale, ViewScale);
            // Nearest-neighbour drawing shows crisp pixels when the image is enlarged.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            lock (objects)
            {
                if (bitmap != null)
                {
                    g.DrawImage(bitmap, 0, 0, image.Width, image.Height);
                }
                foreach (var item in objects)
                {
                    // A width of 2/ViewScale in image units becomes 2 screen pixels after scaling.
                    // OK entries use okColor and NG entries use red.
                    using (var pen = new Pen(item.Ok ? okColor : Color.Red, 2 / ViewScale))
                    {
                        item.Part.Draw(g, pen);
                    }
                }
                foreach (var msg in messages)
                {
                    // The size defaults to 12 when fontSize is 0 or less. It is divided by the
                    // scale so the text keeps the same screen size.
                    using (var font = new Font(Font.FontFamily, (msg.FontSize > 0 ? msg.FontSize : 12) / ViewScale))
                    using (var brush = new SolidBrush(msg.Ok ? okColor : Color.Red))
                    {
                        g.DrawString(msg.Text, font, brush, (float)msg.Column, (float)msg.Row);
                    }
                }
            }
            // The ROI is drawn outside the lock, since it is not part of the locked lists.
            using (var pen = new Pen(Color.DeepSkyBlue, 2 / ViewScale))
            {
                foreach (HGeometryPart part in RoiParts())
                {
                    part.Draw(g, pen);
                }
                if (bAllowDraw)
                {
                    // Handle squares are 8 screen pixels wide and centred on each handle point.
                    float size = 8 / ViewScale;
                    foreach (PointF h in Handles())
                    {
                        g.DrawRectangle(pen, h.X - size / 2, h.Y - size / 2, size, size);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the ROI into geometry parts in image coordinates. Rectangles and segments go
        /// through Halcon operators, which take row (Y) before column (X). Any other ROI, including
        /// null, a plain ROI or an HPoint, gives an empty list.
        /// </summary>
        private List<HGeometryPart> RoiParts()
        {
            HObject obj = null;
            switch (roi)
            {
                case HRectangle2 r:
                    HOperatorSet.GenRectangle2(out obj, r.Y, r.X, r.Phi, r.SemiLength1, r.SemiLength2);
                    break;
                case HCircle c:
                    // Builds 64 angles from 0 to 63*pi/32, each step pi/32. This covers the full
                    // circle without repeating the start point.
                    double[] a = Enumerable.Range(0, 64).Select(i => i * Math.PI / 32).ToArray();
                    // Rows use sine and columns use cosine around the centre, so angle 0 is the
                    // rightmost point.
                    return new List<HGeometryPart> { new HGeometryPart(a.Select(t => c.Y + c.Radius * Math.Sin(t)).ToArray(), a.Select(t => c.X + c.Radius * Math.Cos(t)).ToArray(), true, true) };
                case HSegment s:
                    HOperatorSet.GenRegionLine(out obj, s.StartY, s.StartX, s.EndY, s.EndX);
                    break;
            }
            return obj?.GetGeometryParts() ?? new List<HGeometryPart>();
        }

        /// <summary>
        /// 矩形:中心和两个角;圆:中心和右侧边缘;线段:起点、终点和中点。第一个把手用于移动
        /// </summary>
        private List<PointF> Handles()
        {
            // The first handle is always the one that moves the shape. OnMouseMove depends on this
            // order: for segments, index 1 is the start and index 2 is the end.
            switch (roi)
            {
                case HRectangle2 r:
                    HGeometryPart corners = RoiParts()[0];
                    // The second rectangle handle is the first vertex of the contour that RoiParts
                    // builds for the rectangle.
                    return new List<PointF> { new PointF((float)r.X, (float)r.Y), new PointF((float)corners.Cols[0], (float)corners.Rows[0]) };
                case HCircle c:
                    return new List<PointF> { new PointF((float)c.X, (float)c.Y), new PointF((float)(c.X + c.Radius), (float)c.Y) };
                case HSegment s:
                    return new List<PointF> { new PointF((float)(s.StartX + s.EndX) / 2, (float)(s.StartY + s.EndY) / 2), new PointF((float)s.StartX, (float)s.StartY), new PointF((float)s.EndX, (float)s.EndY) };
            }
            return new List<PointF>();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Without drawing enabled or an ROI, nothing can be picked and dragHandle keeps its
            // old value.
            if (!bAllowDraw || roi == null)
            {
                return;
            }
            PointF p = ToImage(e.Location);
            List<PointF> handles = Handles();
            dragHandle = -1;
            // The test converts the image-unit distance to screen pixels, so a click within 8
            // pixels on each axis hits. The loop does not stop at the first hit, so when handles
            // overlap the last one wins. For example, on a zero-length segment the end point
            // (index 2) is chosen.
            for (int i = 0; i < handles.Count; i++)
            {
                if (Math.Abs(handles[i].X - p.X) * ViewScale <= 8 && Math.Abs(handles[i].Y - p.Y) * ViewScale <= 8)
                {
                    dragHandle = i;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Editing happens only while the left button is held after a handle was picked.
            if (dragHandle < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            PointF p = ToImage(e.Location);
            switch (roi)
            {
                // Handle 0 of a rectangle or circle moves the centre, and Phi and the size stay
                // the same.
                case HRectangle2 r when dragHandle == 0:
                case HCircle c when dragHandle == 0:
                    roi.X = p.X;
                    roi.Y = p.Y;
                    break;
                case HRectangle2 r:
                    // Projects the cursor offset onto the rectangle's rotated axes. For example,
                    // with Phi 0, dx 30 and dy -10, SemiLength1 becomes 30 and SemiLength2 becomes
                    // |-10| = 10.
                    double dx = p.X - r.X, dy = p.Y - r.Y;
                    r.SemiLength1 = Math.Abs(dx * Math.Cos(r.Phi) - dy * Math.Sin(r.Phi));
                    r.SemiLength2 = Math.Abs(dx * Math.Sin(r.Phi) + dy * Math.Cos(r.Phi));
                    break;
                case HCircle c:
                    // The radius becomes the cursor's distance from the centre. For example, an
                    // offset of (3,4) gives 5.
                    c.Radius = Math.Sqrt((p.X - c.X) * (p.X - c.X) + (p.Y - c.Y) * (p.Y - c.Y));
                    break;
                case HSegment s when dragHandle == 0:
                    // The midpoint handle shifts both ends by the cursor's offset from the current
                    // midpoint, which keeps the length and direction.
                    double mx = p.X - (s.StartX + s.EndX) / 2, my = p.Y - (s.StartY + s.EndY) / 2;
                    s.StartX += mx;
                    s.EndX += mx;
                    s.StartY += my;
                    s.EndY += my;
                    break;
                case HSegment s when dragHandle == 1:
                    s.StartX = p.X;
                    s.StartY = p.Y;
                    break;
                // The remaining segment case is handle 2, which moves the end point.
                case HSegment s:
                    s.EndX = p.X;
                    s.EndY = p.Y;
                    break;
            }
            // Mouse events already run on the UI thread, so Invalidate is called directly.
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Ends any drag. Later moves do nothing until a new mouse down hits a handle.
            dragHandle = -1;
        }
    }
}
