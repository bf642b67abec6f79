// Stand-in for HalconDotNet's HOperatorSet: the operators the project calls, computed from their
// inputs. Pictures are read and written through System.Drawing; depth images go through
// OpenCvSharp, which keeps their values: a 16-bit image or a one-channel float TIFF reads as a
// real image, and a one-channel real image is written to "tiff" as a float TIFF.
// A 3D object model is a handle (ObjectModel3D) holding x y z points; its om3 file is this
// stand-in's own plain text: a first line starting with '#', then one "x y z" line per point.
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using OpenCvSharp;

namespace HalconDotNet
{
    public static class HOperatorSet
    {
        public static void GetImageSize(HObject image, out HTuple width, out HTuple height)
        {
            HImagePart part = Image(image);
            width = part.Width;
            height = part.Height;
        }

        public static void CountChannels(HObject image, out HTuple channels)
        {
            channels = Image(image).Channels;
        }

        public static void Rgb1ToGray(HObject rgbImage, out HObject grayImage)
        {
            HImagePart src = Image(rgbImage);
            var dst = new HImagePart(src.Width, src.Height, 1, src.IsReal);
            for (int i = 0; i < src.Width * src.Height; i++)
            {
                dst.Data[i] = src.Channels < 3 ? src.Data[i * src.Channels]
                    : 0.299f * src.Data[i * src.Channels] + 0.587f * src.Data[i * src.Channels + 1] + 0.114f * src.Data[i * src.Channels + 2];
                if (!dst.IsReal)
                {
                    dst.Data[i] = (float)System.Math.Round(dst.Data[i]);
                }
            }
            grayImage = HObject.CreateImage(dst);
        }

        /// <summary>
        /// A file that cannot be read gives null.
        /// </summary>
        public static void ReadImage(out HObject image, HTuple fileName)
        {
            try
            {
                using (Mat depth = Cv2.ImRead(fileName.S, ImreadModes.Unchanged))
                using (var values = new Mat())
                {
                    if (depth.Type() == MatType.CV_16UC1 || depth.Type() == MatType.CV_32FC1)
                    {
                        depth.ConvertTo(values, MatType.CV_32FC1);
                        values.GetArray(out float[] data);
                        image = HObject.CreateImage(new HImagePart(depth.Width, depth.Height, 1, true, data));
                        return;
                    }
                }
                using (var bitmap = new Bitmap(fileName.S))
                {
                    image = HObject.CreateImage(HImagePart.FromBitmap(bitmap));
                }
            }
            catch
            {
                image = null;
            }
        }

        /// <summary>
        /// A real image with one channel goes to "tiff" as a float TIFF; other real images are
        /// clamped to 0..255. The extension of the format is added when the file
        /// name has none.
        /// </summary>
        public static void WriteImage(HObject image, HTuple format, HTuple fillColor, HTuple fileName)
        {
            string type = format.S.ToLowerInvariant();
            var formats = new Dictionary<string, ImageFormat>
            {
                { "tiff", ImageFormat.Tiff }, { "tif", ImageFormat.Tiff }, { "png", ImageFormat.Png },
                { "bmp", ImageFormat.Bmp }, { "jpeg", ImageFormat.Jpeg }, { "jpg", ImageFormat.Jpeg }
            };
            string path = fileName.S;
            if (string.IsNullOrEmpty(System.IO.Path.GetExtension(path)))
            {
                path += "." + (type == "jpeg" ? "jpg" : type == "tiff" ? "tif" : type);
            }
            HImagePart part = Image(image);
            if (part.IsReal && part.Channels == 1 && formats[type] == ImageFormat.Tiff)
            {
                using (var values = new Mat(part.Height, part.Width, MatType.CV_32FC1))
                {
                    values.SetArray(part.Data);
                    if (!Cv2.ImWrite(path, values))
                    {
                        // As HALCON does, a file that cannot be written is an error.
                        throw new System.IO.IOException("cannot write " + path);
                    }
                }
                return;
            }
            var clamped = new HImagePart(part.Width, part.Height, part.Channels, false,
                part.Data.Select(v => v < 0 ? 0 : v > 255 ? 255 : v).ToArray());
            using (Bitmap bitmap = clamped.ToBitmap())
            {
                bitmap.Save(path, formats[type]);
            }
        }

        /// <summary>
        /// Phi is the angle of the first axis in radians, counterclockwise from the column axis;
        /// length1 and length2 are half-lengths.
        /// </summary>
        public static void GenRectangle2(out HObject rectangle, HTuple row, HTuple column, HTuple phi, HTuple length1, HTuple length2)
        {
            double cos = System.Math.Cos(phi.D), sin = System.Math.Sin(phi.D);
            double[] u = { 1, -1, -1, 1 }, v = { 1, 1, -1, -1 };
            var rows = new double[4];
            var cols = new double[4];
            for (int i = 0; i < 4; i++)
            {
                cols[i] = column.D + u[i] * length1.D * cos - v[i] * length2.D * sin;
                rows[i] = row.D - u[i] * length1.D * sin - v[i] * length2.D * cos;
            }
            rectangle = new HObject(new object[] { new HGeometryPart(rows, cols, true, true) });
        }

        public static void GenRegionLine(out HObject regionLines, HTuple beginRow, HTuple beginCol, HTuple endRow, HTuple endCol)
        {
            regionLines = new HObject(new object[]
            {
                new HGeometryPart(new[] { beginRow.D, endRow.D }, new[] { beginCol.D, endCol.D }, false, true)
            });
        }

        /// <summary>
        /// One cross of two lines of the given size for every row and column.
        /// </summary>
        public static void GenCrossContourXld(out HObject cross, HTuple row, HTuple col, HTuple size, HTuple angle)
        {
            var parts = new List<object>();
            double half = size.D / 2;
            for (int i = 0; i < row.Length; i++)
            {
                for (int k = 0; k < 2; k++)
                {
                    double a = angle.D + k * System.Math.PI / 2;
                    double dc = half * System.Math.Cos(a), dr = -half * System.Math.Sin(a);
                    parts.Add(new HGeometryPart(new[] { row[i].D - dr, row[i].D + dr }, new[] { col[i].D - dc, col[i].D + dc }, false, false));
                }
            }
            cross = new HObject(parts);
        }

        public static void GenContourPolygonXld(out HObject contour, HTuple row, HTuple col)
        {
            contour = new HObject(new object[] { new HGeometryPart(row.DArr, col.DArr, false, false) });
        }

        public static void GenEmptyObj(out HObject emptyObject)
        {
            emptyObject = new HObject(new object[0]);
        }

        public static void ReduceDomain(HObject image, HObject region, out HObject imageReduced)
        {
            HImagePart src = Image(image);
            var part = new HImagePart(src.Width, src.Height, src.Channels, src.IsReal, (float[])src.Data.Clone())
            {
                Domain = region.GetGeometryParts().FirstOrDefault()
            };
            imageReduced = HObject.CreateImage(part);
        }

        /// <summary>
        /// Cuts the image to the bounding box of its domain, clipped to the image.
        /// </summary>
        public static void CropDomain(HObject image, out HObject imagePart)
        {
            HImagePart src = Image(image);
            int c1 = 0, r1 = 0, c2 = src.Width - 1, r2 = src.Height - 1;
            if (src.Domain != null)
            {
                c1 = System.Math.Max(c1, (int)System.Math.Floor(src.Domain.Cols.Min()));
                r1 = System.Math.Max(r1, (int)System.Math.Floor(src.Domain.Rows.Min()));
                c2 = System.Math.Min(c2, (int)System.Math.Ceiling(src.Domain.Cols.Max()));
                r2 = System.Math.Min(r2, (int)System.Math.Ceiling(src.Domain.Rows.Max()));
            }
            var dst = new HImagePart(System.Math.Max(0, c2 - c1 + 1), System.Math.Max(0, r2 - r1 + 1), src.Channels, src.IsReal);
            for (int r = 0; r < dst.Height; r++)
            {
                System.Array.Copy(src.Data, ((r + r1) * src.Width + c1) * src.Channels, dst.Data, r * dst.Width * src.Channels, dst.Width * src.Channels);
            }
            imagePart = HObject.CreateImage(dst);
        }

        /// <summary>
        /// Angle in radians from line A to line B, counterclockwise, in -π..π.
        /// </summary>
        public static void AngleLl(HTuple rowA1, HTuple columnA1, HTuple rowA2, HTuple columnA2,
                                   HTuple rowB1, HTuple columnB1, HTuple rowB2, HTuple columnB2, out HTuple angle)
        {
            double a = Direction(rowA1, columnA1, rowA2, columnA2);
            double b = Direction(rowB1, columnB1, rowB2, columnB2);
            double d = b - a;
            while (d > System.Math.PI) d -= 2 * System.Math.PI;
            while (d <= -System.Math.PI) d += 2 * System.Math.PI;
            angle = d;
        }

        /// <summary>
        /// Angle in radians of the line against the column axis, counterclockwise, in -π..π.
        /// </summary>
        public static void AngleLx(HTuple row1, HTuple column1, HTuple row2, HTuple column2, out HTuple angle)
        {
            angle = Direction(row1, column1, row2, column2);
        }

        public static void ClearWindow(HTuple windowHandle)
        {
            (windowHandle.O as HWindow)?.ClearWindow();
        }

        public static void DispObj(HObject objectVal, HTuple windowHandle)
        {
            (windowHandle.O as HWindow)?.DispObj(objectVal);
        }

        public static void GenObjectModel3dFromPoints(HTuple x, HTuple y, HTuple z, out HTuple objectModel3D)
        {
            double[] xs = x.DArr, ys = y.DArr, zs = z.DArr;
            var model = new ObjectModel3D();
            for (int i = 0; i < xs.Length; i++)
            {
                model.Points.Add(new[] { xs[i], ys[i], zs[i] });
            }
            objectModel3D = HTuple.FromHandle(model);
        }

        /// <summary>
        /// Parameters "point_coord_x", "point_coord_y", "point_coord_z" and "num_points".
        /// </summary>
        public static void GetObjectModel3dParams(HTuple objectModel3D, HTuple genParamName, out HTuple genParamValue)
        {
            var model = (ObjectModel3D)objectModel3D.O;
            switch (genParamName.S)
            {
                case "point_coord_x": genParamValue = model.Points.Select(p => p[0]).ToArray(); break;
                case "point_coord_y": genParamValue = model.Points.Select(p => p[1]).ToArray(); break;
                case "point_coord_z": genParamValue = model.Points.Select(p => p[2]).ToArray(); break;
                case "num_points": genParamValue = model.Points.Count; break;
                default: throw new System.ArgumentException("unknown parameter " + genParamName.S);
            }
        }

        /// <summary>
        /// Scale "m" keeps the values; a number multiplies them. A file that cannot be read gives
        /// a null model and its message in status.
        /// </summary>
        public static void ReadObjectModel3d(HTuple fileName, HTuple scale, HTuple genParamName, HTuple genParamValue,
                                             out HTuple objectModel3D, out HTuple status)
        {
            try
            {
                double factor = scale.O is string ? 1 : scale.D;
                var model = new ObjectModel3D();
                foreach (string line in System.IO.File.ReadAllLines(fileName.S))
                {
                    if (line.StartsWith("#") || line.Trim() == "")
                    {
                        continue;
                    }
                    model.Points.Add(line.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture) * factor).ToArray());
                }
                objectModel3D = HTuple.FromHandle(model);
                status = "";
            }
            catch (System.Exception ex)
            {
                objectModel3D = null;
                status = ex.Message;
            }
        }

        public static void WriteObjectModel3d(HTuple objectModel3D, HTuple fileType, HTuple fileName,
                                              HTuple genParamName, HTuple genParamValue)
        {
            var model = (ObjectModel3D)objectModel3D.O;
            var lines = new List<string> { "# om3 x y z" };
            lines.AddRange(model.Points.Select(p => string.Join(" ", p.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))));
            System.IO.File.WriteAllLines(fileName.S, lines);
        }

        private static double Direction(HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        {
            return System.Math.Atan2(-(row2.D - row1.D), column2.D - column1.D);
        }

        private static HImagePart Image(HObject image)
        {
            return image?.GetImagePart() ?? throw new System.ArgumentException("no image");
        }
    }

    /// <summary>
    /// The handle of a 3D object model: a list of x y z points.
    /// </summary>
    public sealed class ObjectModel3D
    {
        public List<double[]> Points = new List<double[]>();
    }
}
