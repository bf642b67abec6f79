/*
 * Holds a template image together with its model type and the file naming used to store it. Load
 * reads <name>.bmp from the folder of a given path and converts it to single-channel gray. The
 * Save overloads write the image back to that same <name>.bmp and set ModelFullPath to a .model
 * path beside it. ModelName is derived from ModelFullPath, so setting the name renames the file
 * part of that path.
 */
using Newtonsoft.Json;
using OpenCvSharp;
using System;
using System.IO;

namespace MyProcesses.Alogrithms.OpenCvSharp
{
    public class OModel
    {
        /// <summary>
        /// ModelName reads and rewrites the file-name part of this path, keeping its folder and
        /// extension.
        /// </summary>
        public string ModelFullPath = @"C:\MyVisionModel\ModelName.temp";
        public Mat hoImage;
        public FindModelTool.ModelType Type;

        public OModel(string modelName = "")
        {
            ModelName = modelName;
        }
        public OModel(string modelFullPath, FindModelTool.ModelType modelType, string modelName)
        {
            ModelFullPath = modelFullPath;
            ModelName = modelName;
            this.Type = modelType;
            if (modelType == FindModelTool.ModelType.灰度匹配)
            {
                // Loads during construction. The return value is not kept, so hoImage stays null
                // when no image file exists.
                Load(ModelFullPath, modelType);
            }
            else
            {
                Load(ModelFullPath, modelType);
            }
        }
        public string ModelName
        {
            get { return Path.GetFileNameWithoutExtension(ModelFullPath); }
            // Example: with the path dir\Old.temp, setting B gives dir\B.temp.
            set
            {
                string suffix = Path.GetExtension(ModelFullPath);
                string dir = Path.GetDirectoryName(ModelFullPath);
                ModelFullPath = Path.Combine(dir, value + suffix);
            }
        }
        public int Width
        {
            get
            {
                // 0 when no image is loaded; Height below follows the same rule.
                if (hoImage == null || hoImage.Empty())
                {
                    return 0;
                }
                return hoImage.Width;
            }
        }
        public int Height
        {
            get
            {
                if (hoImage == null || hoImage.Empty())
                {
                    return 0;
                }
                return hoImage.Height;
            }
        }
        public bool Load(string fullPath, FindModelTool.ModelType modelType)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                string dir = Path.GetDirectoryName(fullPath);
                ModelName = Path.GetFileNameWithoutExtension(fullPath);
                // ModelFullPath ends up as <folder>\<name>.model, while the image actually read is
                // <folder>\<name>.bmp.
                this.ModelFullPath = Path.Combine(dir, ModelName);
                this.ModelFullPath += ".model";
                this.Type = modelType;
                string modelname = Path.GetFileNameWithoutExtension(fullPath);
                string imagePath = Path.Combine(dir, modelname + ".bmp");
                if (File.Exists(imagePath))
                {
                    // Color mode returns three channels, so the gray conversion below runs for
                    // every image read.
                    hoImage = Cv2.ImRead(imagePath, ImreadModes.Color);
                }
                else
                {
                    // A missing file leaves no template, so an image held before is not taken for
                    // this model.
                    hoImage = null;
                }
                if (hoImage == null || hoImage.Empty())
                {
                    return false;
                }
                //把mat转换为灰度图
                if (hoImage.Channels() != 1)
                {
                    Cv2.CvtColor(hoImage, hoImage, ColorConversionCodes.BGR2GRAY);
                }
                return true;
            }
            catch
            {
                // A load that throws leaves the grayscale type set and reports failure.
                this.Type = FindModelTool.ModelType.灰度匹配;
                return false;
            }
        }
        public bool Save(string fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                string dir = Path.GetDirectoryName(fullPath);
                // A failed directory creation is ignored. ImWrite then fails or throws, and in
                // either case false is returned.
                if (!Directory.Exists(dir))
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch (Exception) { }
                }
                ModelName = Path.GetFileNameWithoutExtension(fullPath);
                this.ModelFullPath = Path.Combine(dir, ModelName + ".model");
                string modelname = Path.GetFileNameWithoutExtension(fullPath);
                string imagePath = Path.Combine(dir, modelname + ".bmp");
                // Returns ImWrite's result, so true only when the image file was written.
                return Cv2.ImWrite(imagePath, hoImage);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same as Save(string), but also records modelType as the model's Type.
        /// </summary>
        public bool Save(string fullPath, FindModelTool.ModelType modelType)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                string dir = Path.GetDirectoryName(fullPath);
                if (!Directory.Exists(dir))
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch (Exception) { }
                }

                ModelName = Path.GetFileNameWithoutExtension(fullPath);
                this.ModelFullPath = Path.Combine(dir, ModelName + ".model");
                this.Type = modelType;
                string modelname = Path.GetFileNameWithoutExtension(fullPath);
                string imagePath = Path.Combine(dir, modelname + ".bmp");
                return Cv2.ImWrite(imagePath, hoImage);
            }
            catch
            {
                return false;
            }
        }

    }
}
