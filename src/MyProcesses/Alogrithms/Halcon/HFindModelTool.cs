/*
 * Wraps HALCON shape-based matching as a pipeline algorithm. HFindModelTool reads its search
 * settings from Params.Inputs and runs either anisotropic shape matching or local deformable
 * matching against the model held in ModelID. It publishes match centers, angles, scores and the
 * match count to Params.Outputs, and adds one rectangle per match to Record. CreateModel builds
 * the HALCON model from a template image, so a model must be created or loaded before
 * TAlgorithmMain can succeed. Load and Save pair a JSON parameter file with HModel's model file
 * and .bmp image, all kept in a folder named after the process.
 */
using HalconDotNet;
using MyAlgorithmsBase;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace MyProcesses.Alogrithms.Halcon
{
    /// <summary>
    /// Matching state lives in ModelID. TAlgorithmMain, CreateModel, Load and Save all read or
    /// replace it.
    /// </summary>
    public class HFindModelTool : TAlgorithm
    {
        /// <summary>
        /// Starts with no hvModel, so TAlgorithmMain reports that no model exists until CreateModel
        /// or Load fills one in.
        /// </summary>
        public HModel ModelID = new HModel("");

        public HFindModelTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.Halcon.HFindModelTool";
            strProcessName = "模板匹配工具";

            // Stored as an enum here. Load later parses this entry back with Enum.TryParse from
            // its string form, so the stored text must match a ModelType member name.
            // TAlgorithmMain itself branches on ModelID.Type, not on this input.
            Params.Inputs.Add("ModelType", ModelType.各向异形模板);
            // Angles are given in degrees and converted to radians at the HALCON call. The
            // defaults search from -5 to +5 degrees.
            Params.Inputs.Add("AngleStart", -5.0);
            Params.Inputs.Add("AngleExtent", 10.0);
            Params.Inputs.Add("AngleStep", "auto");

            Params.Inputs.Add("ScaleRMin", 0.9);
            Params.Inputs.Add("ScaleRMax", 1.1);
            Params.Inputs.Add("ScaleCMin", 0.9);
            Params.Inputs.Add("ScaleCMax", 1.1);

            Params.Inputs.Add("MinScore", 0.5);
            // Passed straight to HALCON as the number of matches to return; 0 asks for all matches
            // above MinScore.
            Params.Inputs.Add("NumMatches", 0);
            Params.Inputs.Add("MaxOverlap", 0.2);
            Params.Inputs.Add("SubPixel", "none");
            // Read back as a string, so it may hold either "auto" or a number. The default 0
            // becomes "0" and is then passed as the integer 0.
            Params.Inputs.Add("NumLevels", 0);
            Params.Inputs.Add("Greediness", 0.8);

            Params.Inputs.Add("ResultType", "");

            // Bounds on how many matches are kept after score filtering. A run with a count
            // outside this range fails even if matching itself succeeded.
            Params.Inputs.Add("MinCount", 0);
            Params.Inputs.Add("MaxCount", 9999);

            // Outputs start as empty lists. On any failed run the finally block in TAlgorithmMain
            // replaces them with the scalar 0, so consumers see either lists or 0.
            Params.Outputs.Add("CenterX", new List<double>());
            Params.Outputs.Add("CenterY", new List<double>());
            Params.Outputs.Add("Phi", new List<double>());
            Params.Outputs.Add("Score", new List<double>());
            Params.Outputs.Add("Count", 0);
        }

        /// <summary>
        /// Static, so one lock is shared by every instance. Runs of all HFindModelTool objects are
        /// serialized, not just runs of the same object.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// Lists the text values the SubPixel input and CreateModel's Metric argument take. The
        /// code passes plain strings, not these enum values.
        /// </summary>
        public enum SubPixel
        {
            none,
            interpolation
        }

        public enum Metric
        {
            use_polarity,
            ignore_local_polarity
        }

        /// <summary>
        /// Chooses which HALCON create, find, read and write operators are used. It also decides
        /// whether the model file gets the extra .dfm suffix.
        /// </summary>
        public enum ModelType
        {
            各向异形模板,
            局部变形模板
        }

        public override void TAlgorithmMain()
        {
            lock (lockObj)
            {
                // hv_Angle is overwritten only by the anisotropic search. In the 局部变形模板 branch it
                // stays empty, which is why the result loop falls back to an angle of 0.
                HTuple hv_Row = new HTuple();
                HTuple hv_Column = new HTuple();
                HTuple hv_Angle = new HTuple();
                HTuple hv_Score = new HTuple();
                try
                {
                    if (InputImage == null)
                    {
                        Msg = "输入图片为空";
                        Result = false;
                        return;
                    }
                    if (!(InputImage is HObject))
                    {
                        Msg = "输入图片格式不为HObject";
                        Result = false;
                        return;
                    }
                    object objImage = null;
                    // The base class returns the domain-reduced image through objImage. On failure
                    // nothing further runs, and the finally block resets the outputs.
                    if (!ReduceDomainImage(InputImage, ref objImage))
                    {
                        Msg = "裁剪区域失败";
                        Result = false;
                        return;
                    }
                    HObject image = objImage as HObject;
                    HTuple channel = new HTuple();
                    using (new HDevDisposeHelper())
                    {
                        try
                        {
                            // A multi-channel image is converted to gray once, then the channel
                            // count is checked again. Only a single-channel image reaches the
                            // matcher.
                            HOperatorSet.CountChannels(image, out channel);
                            if (channel.TupleInt() != 1)
                            {
                                HOperatorSet.Rgb1ToGray(image, out image);
                            }
                            HOperatorSet.CountChannels(image, out channel);
                            if(channel.TupleInt() != 1)
                            {
                                HOperatorSet.Rgb1ToGray(image, out image);
                                Msg = "输入图片不为灰度图";
                                Result = false;
                                return;
                            }
                        }
                        catch
                        {
                            Msg = "输入图片不为灰度图且转换失败";
                            Result = false;
                            return;
                        }
                    }
                    // A null or zero-length handle means neither CreateModel nor a model file has
                    // produced a model yet.
                    if (ModelID.hvModel == null || ModelID.hvModel.Length == 0)
                    {
                        Msg = "未创建模板";
                        Result = false;
                        return;
                    }
                    // A fresh record for each run, so rectangles from an earlier run are not mixed
                    // with this one.
                    this.Record = new ObjectRecord();

                    HTuple width, height;    // 获取模板的宽高
                    // The template's size sets the size of the rectangle drawn for every match
                    // below.
                    HOperatorSet.GetImageSize(ModelID.hoImage, out width, out height);

                    ModelType type = ModelID.Type;
                    #region 获取参数值
                    double angleStart = Convert.ToDouble(Params.Inputs["AngleStart"]);
                    double angleExtent = Convert.ToDouble(Params.Inputs["AngleExtent"]);
                    double minScore = Convert.ToDouble(Params.Inputs["MinScore"]);
                    int numMatches = ProcessParams.ConvertToInt32(Params.Inputs["NumMatches"]);
                    double maxOverlap = Convert.ToDouble(Params.Inputs["MaxOverlap"]);
                    string subPixel = ProcessParams.ConvertToString(Params.Inputs["SubPixel"]);
                    string numLevels = ProcessParams.ConvertToString(Params.Inputs["NumLevels"]);
                    double greediness = Convert.ToDouble(Params.Inputs["Greediness"]);


                    double scaleRMin = Convert.ToDouble(Params.Inputs["ScaleRMin"]);
                    double scaleRMax = Convert.ToDouble(Params.Inputs["ScaleRMax"]);
                    double scaleCMin = Convert.ToDouble(Params.Inputs["ScaleCMin"]);
                    double scaleCMax = Convert.ToDouble(Params.Inputs["ScaleCMax"]);
                    #endregion
                    List<double> posX, posY, phi, score;
                    int minCount, maxCount;
                    HObject ho_ModelContours = null, ho_ResultContours = null, ho_CrossCenter = null;
                    // Branches on ModelID.Type, which CreateModel or HModel.Load set, so the
                    // search always matches how the model was built.
                    if (type == ModelType.各向异形模板)
                    {
                        // Degrees become radians: a start of -5 gives about -0.0873 rad and an
                        // extent of 10 gives about 0.1745 rad. The returned row and column scale
                        // factors are not used further.
                        HTuple hv_ScaleR, hv_ScaleC;
                        //使用各向异性模板匹配搜索对象
                        HOperatorSet.FindAnisoShapeModel(image, ModelID.hvModel, angleStart / 180.0 * Math.PI, angleExtent / 180.0 * Math.PI, scaleRMin, scaleRMax, scaleCMin, scaleCMax, minScore, numMatches, maxOverlap, subPixel, ((("auto".Equals( numLevels)))? (new HTuple(numLevels)) : (new HTuple(Convert.ToInt32(numLevels)))), greediness, out hv_Row, out hv_Column, out hv_Angle, out hv_ScaleR, out hv_ScaleC, out hv_Score);
                    }
                    else if (type == ModelType.局部变形模板)
                    {
                        // Sets MaxTimeOut before the deformable search. It is not reset
                        // afterwards, so later runs of this instance keep 8000.
                        MaxTimeOut = 8000;
                        //使用局部形变模板匹配搜索对象
                        HOperatorSet.FindLocalDeformableModel(image, out ho_ModelContours, out ho_ResultContours, out ho_CrossCenter, ModelID.hvModel, angleStart / 180.0 * Math.PI, angleExtent / 180.0 * Math.PI, scaleRMin, scaleRMax, scaleCMin, scaleCMax, minScore, numMatches, maxOverlap, (("auto".Equals(numLevels))) ? (new HTuple(numLevels)) : (new HTuple(Convert.ToInt32(numLevels))), greediness, new HTuple(), new HTuple(), new HTuple(), out hv_Score, out hv_Row, out hv_Column);
                    }
                    else
                    {
                        Msg = "不支持的模板";
                        Result = false;
                        return;
                    }

                    posX = new List<double>();
                    posY = new List<double>();
                    phi = new List<double>();
                    score = new List<double>();
                    // HALCON is called with MinScore, and MinScore is applied here once more.
                    for (int i = 0; i < hv_Row.Length; i++)
                    {
                        // A score equal to MinScore is kept; only strictly lower scores are
                        // skipped.
                        if (hv_Score[i].D < minScore)
                            continue;
                        // X comes from the column and Y from the row, each rounded to three
                        // decimals, e.g. 123.45678 becomes 123.457.
                        posX.Add(Math.Round(hv_Column[i].D, 3));
                        posY.Add(Math.Round(hv_Row[i].D, 3));
                        // Guards the angle lookup when HALCON returned fewer angles than rows, as
                        // in the deformable branch.
                        if (i >= hv_Angle.Length)
                        {
                            phi.Add(0);
                        }
                        else
                        {
                            phi.Add(Math.Round(hv_Angle[i].D, 3));
                        }
                        score.Add(Math.Round(hv_Score[i].D, 3));
                        // Uses the values just appended, so the rectangle is centred on this match
                        // and rotated by its angle. Half-lengths are half the template size: a
                        // 200x100 template gives half-lengths 100 and 50, a box the size of the
                        // template.
                        HOperatorSet.GenRectangle2(out HObject roi, posY[posY.Count - 1], posX[posX.Count - 1], phi[phi.Count - 1], width / 2, height / 2);
                        Record.AddRecord(roi);
                    }
                    // The outputs are written before the timeout and count checks. If those checks
                    // fail, the finally block overwrites them with 0.
                    Params.Outputs["CenterX"] = posX;
                    Params.Outputs["CenterY"] = posY;
                    Params.Outputs["Phi"] = phi;
                    Params.Outputs["Score"] = score;
                    Params.Outputs["Count"] = score.Count;
                    try
                    {
                        OutputImage = image;
                    }
                    catch (Exception ex)
                    {
                        Msg = "生成OutputImage失败,原因是:" + ex.ToString();
                        Result = false;
                        return;
                    }

                    // If Msg already holds the timeout text at this point, the run fails and every
                    // recorded rectangle is marked false, although the matches were found.
                    if (Msg == "运行超时")
                    {
                        Result = false;
                        Record.ChangeAll2False();
                        return;
                    }

                    minCount = ProcessParams.ConvertToInt32(Params.Inputs["MinCount"]);
                    maxCount = ProcessParams.ConvertToInt32(Params.Inputs["MaxCount"]);
                    // Example: with MinCount 1 and MaxCount 3, finding 4 matches fails the run and
                    // marks all records false.
                    if (posX.Count < minCount || posX.Count > maxCount)
                    {
                        Msg = string.Format("结果个数超出范围({0},{1})", minCount, maxCount);
                        Record.ChangeAll2False();
                        Result = false;
                        return;
                    }


                    Msg = "运行成功";
                    Result = true;
                    return;
                }
                catch (Exception ex)
                {
                    // Any exception not handled earlier fails the run and clears OutputImage. The
                    // finally block below then resets the outputs.
                    Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                    OutputImage = null;
                    Result = false;
                    return;
                }
                finally
                {
                    // Runs on every return path. Failed runs expose 0 instead of lists, and
                    // bCompleted is set whether the run succeeded or not.
                    if (!Result)
                    {
                        Params.Outputs["CenterX"] = 0;
                        Params.Outputs["CenterY"] = 0;
                        Params.Outputs["Phi"] = 0;
                        Params.Outputs["Score"] = 0;
                        Params.Outputs["Count"] = 0;
                    }
                    bCompleted = true;
                }
            }
        }
        /// <summary>
        /// 创建匹配模板
        /// </summary>
        /// <param name="Template">模板</param>

        /// <param name="modelType">模板类型</param>
        /// <param name="NumLevels">模板层级,2,3...</param>
        /// <param name="AngleStart">最小角度,这里输入的是角度,自动转换成弧度制,-2</param>
        /// <param name="AngleExtent">匹配角度范围,输入的是角度,自动转换成弧度制,4</param>
        /// <param name="AngleStep">角度变化增量,输入的是角度,自动转换成弧度制,auto或0.0175 1°</param>
        /// <param name="ScaleRMin">长轴缩放 最小,0.9</param>
        /// <param name="ScaleRMax">长轴缩放 最大,1.1</param>
        /// <param name="ScaleRStep">长轴缩放 步长 auto或0.0175 1°</param>

        /// <param name="ScaleCMin">短轴缩放 最小,0.9</param>
        /// <param name="ScaleCMax">短轴缩放 最大,1.1</param>
        /// <param name="ScaleCStep">短轴缩放 步长 auto或0.0175 1°</param>

        /// <param name="Optimization">匹配策略,如果输入为auto,则创建时会先创建低层级模板,匹配时会先在低层级匹配,匹配到之后再在原层级细匹配,从而提高速度</param>
        /// <param name="Metric">匹配时,use_polarity使用边缘极性,光线方向,ignore_local_polarity忽略局部边缘极性,光线方向</param>
        /// <param name="Contrast">如果输入分段数,则50, 30, 20的意思是如果对比度大于50则分为一段,小于50则为第二段,小于30则为第三段,段数越少,低层级越稀薄,匹配速度越快,auto为automatic threshold based on noisiness,自动也是基于噪声的自动阈值,说实话差别不大</param>
        /// <param name="MinContrast">最小对比度,对比度小于最小对比度的则会忽略</param>
        public bool CreateModel(HObject Template, ModelType modelType = ModelType.各向异形模板, string NumLevels = "auto", double AngleStart = -5, double AngleExtent = 10, string AngleStep = "auto"
             , double ScaleRMin = 0.9, double ScaleRMax = 1.1, string ScaleRStep = "auto"
             , double ScaleCMin = 0.9, double ScaleCMax = 1.1, string ScaleCStep = "auto"
             , string Optimization = "none", string Metric = "ignore_local_polarity", string Contrast = "auto", int MinContrast = 10)
        {
            try
            {
                if (modelType == ModelType.局部变形模板)//局部形变模板匹配
                {
                    HOperatorSet.CreateLocalDeformableModel(Template, NumLevels == "auto" ? new HTuple(NumLevels) : new HTuple(Convert.ToInt16(NumLevels)),
                        AngleStart / 180.0 * Math.PI, AngleExtent / 180.0 * Math.PI, AngleStep == "auto" ? new HTuple(AngleStep) : new HTuple(Convert.ToDouble(AngleStep)),
                        ScaleRMin, ScaleRMax, ScaleRStep == "auto" ? new HTuple(ScaleRStep) : new HTuple(Convert.ToDouble(ScaleRStep)),
                        ScaleCMin, ScaleCMax, ScaleCStep == "auto" ? new HTuple(ScaleCStep) : new HTuple(Convert.ToDouble(ScaleCStep)), Optimization, Metric, Contrast, MinContrast,
                        new HTuple(), new HTuple(), out ModelID.hvModel);

                    // CopyObj(1, -1) copies every object in Template. ModelID keeps its own
                    // template image, used for rectangle sizes in matching and for the .bmp
                    // written on save.
                    ModelID.hoImage = Template.CopyObj(1, -1);
                    ModelID.Type = ModelType.局部变形模板;
                }
                else
                {
                    HOperatorSet.CreateAnisoShapeModel(Template, NumLevels == "auto" ? new HTuple(NumLevels) : new HTuple(Convert.ToInt16(NumLevels)),
                        AngleStart / 180.0 * Math.PI, AngleExtent / 180.0 * Math.PI, AngleStep == "auto" ? new HTuple(AngleStep) : new HTuple(Convert.ToDouble(AngleStep)),
                        ScaleRMin, ScaleRMax, ScaleRStep == "auto" ? new HTuple(ScaleRStep) : new HTuple(Convert.ToDouble(ScaleRStep)),
                        ScaleCMin, ScaleCMax, ScaleCStep == "auto" ? new HTuple(ScaleCStep) : new HTuple(Convert.ToDouble(ScaleCStep)), Optimization, Metric, Contrast, MinContrast,
                        out ModelID.hvModel);

                    ModelID.hoImage = Template.CopyObj(1, -1);
                    ModelID.Type = ModelType.各向异形模板;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Normalizes the path to a per-process folder. For example ".\Tools\Find1.json" becomes
        /// StartupPath\Tools\Find1.json, then StartupPath\Tools\Find1\Find1.json, and
        /// strProcessName becomes Find1.
        /// </summary>
        public override bool Load(string fullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                // A substring test, so any path containing ".json" anywhere passes.
                if (!fullPath.Contains(".json"))
                {
                    return false;
                }
                // A leading ".\" is resolved against the application folder; other relative paths
                // are left as they are.
                if (fullPath.StartsWith(".\\") && fullPath.Length >= 2)
                {
                    fullPath = Path.Combine(Application.StartupPath, fullPath.Substring(2));
                }
                string partPath = Path.GetDirectoryName(fullPath);
                strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                fullPath = partPath + "\\" + strProcessName + "\\" + strProcessName + ".json";
                // No JSON file yet: builds a new HModel for this path, writes the parameters and
                // the model through Save and ModelID.Save, and returns true.
                if (!File.Exists(fullPath))
                {
                    ModelID = new HModel(fullPath, ModelType.各向异形模板, strProcessName);
                    Save(partPath);
                    ModelID.Save(fullPath, ModelID.Type);
                    return true;
                }

                string strS = string.Empty;
                using (StreamReader sr = new StreamReader(fullPath, Encoding.UTF8))
                {
                    strS = sr.ReadToEnd();
                    sr.Close();
                }
                // Replaces Params as a whole with the stored parameters, so inputs added by the
                // constructor are lost unless they were saved.
                Params = JsonConvert.DeserializeObject<ProcessParams>(strS);
                if (Params == null)
                    return false;
                Params.FixDeserializedData();

                strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                
                // The model's type comes from the saved ModelType input. HModel.Load then derives
                // the .model, .dfm and .bmp names from the JSON path.
                if (!Enum.TryParse<ModelType>(Params.Inputs["ModelType"].ToString(), out ModelType type))
                    return false;

                if (!ModelID.Load(fullPath, type))
                    return false;
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// 进行文件保存
        /// </summary>
        /// <param name="filePath">需要保存的路径</param>
        /// <returns>true 或者 false</returns>
        public override bool Save(string filePath)
        {
            // The target becomes a folder named after the process. For example Save("Proj") with
            // strProcessName Find1 writes into Proj\Find1, with the model saved as Find1.model and
            // the image as Find1.bmp.
            try
            {
                filePath = filePath + "\\" + strProcessName;
                // Records the model's type name in the inputs so Load can parse it back.
                Params.Inputs.Add("ModelType", ModelID.Type.ToString());
                if (!base.Save(filePath)) return false;
                // Passes a .json path only so HModel.Save can derive the names from it; the model
                // itself is written with the .model extension.
                if (!ModelID.Save(filePath + "\\" + strProcessName + ".json", ModelID.Type)) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Holds one HALCON model handle with its template image, type and file path. The file naming
    /// in Load and in Save(fullPath, modelType) is kept symmetrical so a saved model can be read
    /// back.
    /// </summary>
    public class HModel
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        public HTuple hvModel;
        /// <summary>
        /// The template image. Width and Height measure it, and both Save overloads write it next
        /// to the model as a .bmp.
        /// </summary>
        public HObject hoImage;
        /// <summary>
        /// 模板路径,含文件名
        /// </summary>
        public string ModelFullPath = "C:\\MyVisionModel\\ModelName.temp";
        
        /// <summary>
        /// 模板名
        /// </summary>
        public string ModelName
        {
            get
            {
                // Only the file name without its extension, so "...\Find1.temp" yields "Find1".
                return Path.GetFileNameWithoutExtension(ModelFullPath);
            }
            set
            {
                // Keeps the directory and extension and swaps only the file name:
                // "...\ModelName.temp" with value "Find1" becomes "...\Find1.temp".
                string extension = Path.GetExtension(ModelFullPath);
                string dir = Path.GetDirectoryName(ModelFullPath);
                ModelFullPath = dir + "\\" + value + extension;
            }
        }


        /// <summary>
        /// 模板类型
        /// </summary>
        public HFindModelTool.ModelType Type;

        /// <summary>
        /// 模板宽度
        /// </summary>
        public HTuple Width
        {
            get
            {
                // Without a template image the width is 0 rather than a HALCON error.
                if (this.hoImage == null)
                {
                    return 0;
                }
                HTuple value, value2;
                HOperatorSet.GetImageSize(this.hoImage, out value, out value2);
                return value;
            }

        }
        /// <summary>
        /// 模板高度
        /// </summary>
        public HTuple Height
        {
            get
            {
                if (this.hoImage == null)
                {
                    return 0;
                }
                HTuple value, value2;
                HOperatorSet.GetImageSize(this.hoImage, out value, out value2);
                // GetImageSize returns width then height, so Height takes the second output.
                return value2;
            }
        }

        /// <summary>
        /// 模板构造函数
        /// </summary>
        public HModel(string modelName = "")
        {
            // Only renames the default path; no model or image is loaded.
            ModelName = modelName;
        }

        /// <summary>
        /// Load derives the model and image names from modelFullPath and reads whichever files
        /// exist. Its return value is not checked, so missing files leave hvModel and hoImage
        /// unset.
        /// </summary>
        public HModel(string modelFullPath, HFindModelTool.ModelType modelType, string modelName)
        {
            this.ModelFullPath = modelFullPath;
            this.ModelName = modelName;
            this.Type = modelType;

            if (modelType == HFindModelTool.ModelType.局部变形模板)
            {
                Load(ModelFullPath, modelType);
            }
            else
            {
                Load(ModelFullPath, modelType);
            }
        }
        /// <summary>
        /// 模板加载
        /// </summary>
        public bool Load(string fullPath, HFindModelTool.ModelType modelType)
        {
            // Naming example: "Dir\Find1\Find1.json" gives "Dir\Find1\Find1.model" for shape
            // models, "Find1.model.dfm" for deformable ones, and "Dir\Find1\Find1.bmp" for the
            // image. Missing files are skipped and the method still returns true, with earlier
            // handles kept.
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                #region 生成Model文件名
                string partPath = Path.GetDirectoryName(fullPath);
                this.ModelName = Path.GetFileNameWithoutExtension(fullPath);
                this.ModelFullPath = partPath + "\\" + this.ModelName;
                this.ModelFullPath += ".model";
                this.Type = modelType;
                #endregion
                #region 创建模板
                if (modelType == HFindModelTool.ModelType.局部变形模板)
                {
                    this.ModelFullPath += ".dfm";//扩展文件名
                    if (File.Exists(ModelFullPath))
                    {
                        HOperatorSet.ReadDeformableModel(ModelFullPath, out hvModel);
                    }


                }
                else
                {
                    if (File.Exists(ModelFullPath))
                    {
                        //加载形状匹配模板
                        HOperatorSet.ReadShapeModel(ModelFullPath, out hvModel);

                    }

                }
                #endregion
                #region 读图片
                string tempName = Path.GetFileNameWithoutExtension(fullPath);
                string imageFullPath = partPath + "\\" + tempName + ".bmp";
                if (File.Exists(imageFullPath))
                {
                    //加载当前模板图像
                    HOperatorSet.ReadImage(out hoImage, imageFullPath);
                } 
                #endregion

                return true;
            }
            catch
            {
                // On failure the type falls back to 各向异形模板, so a later save or search treats the
                // model as a shape model.
                this.Type = HFindModelTool.ModelType.各向异形模板;
                return false;
            }
        }

        /// <summary>
        /// 模板保存
        /// </summary>
        public bool Save(string fullPath)
        {
            // Writes the model to fullPath exactly as given, without the .model renaming the other
            // overload uses. ModelFullPath is left unchanged.
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }

                // 检查目录是否存在，如果不存在则创建
                string partPath = Path.GetDirectoryName(fullPath);
                if (!Directory.Exists(partPath))
                {
                    try
                    {
                        // Errors creating the folder are swallowed here. A later write into the
                        // missing folder then throws, and the method returns false.
                        Directory.CreateDirectory(partPath);
                    }
                    catch (Exception)
                    {
                    }
                }

                this.ModelName = Path.GetFileNameWithoutExtension(fullPath);

                if (this.Type == HFindModelTool.ModelType.局部变形模板)
                {
                    HOperatorSet.WriteDeformableModel(hvModel, fullPath);
                }
                else
                {
                    //保存模板
                    HOperatorSet.WriteShapeModel(hvModel, fullPath);
                }
                //保存模板对应的图像，绘制模板框显示的时候需要用到,方便直接显示
                string tempName = Path.GetFileNameWithoutExtension(fullPath);
                string imageFullPath = partPath + "\\" + tempName + ".bmp";
                // The model file is written before the image, so a failure writing the image
                // returns false while the model file stays on disk.
                HOperatorSet.WriteImage(hoImage, "bmp", 0, imageFullPath);


                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 模板保存
        /// </summary>
        public bool Save(string fullPath, HFindModelTool.ModelType modelType)
        {
            // Uses the same naming rules as Load, so a model saved here with
            // "Dir\Find1\Find1.json" is found again by Load with that same path.
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }

                // 检查目录是否存在，如果不存在则创建
                string partPath = Path.GetDirectoryName(fullPath);
                if (!Directory.Exists(partPath))
                {
                    try
                    {
                        Directory.CreateDirectory(partPath);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Both the name and the full path are reset from fullPath, so any earlier
                // ModelFullPath is replaced.
                this.ModelName = Path.GetFileNameWithoutExtension(fullPath);
                this.ModelFullPath = partPath + "\\" + this.ModelName + ".model";
                this.Type = modelType;

                if (modelType == HFindModelTool.ModelType.局部变形模板)
                {
                    // Written under the name that Load reads, e.g. "Find1.model.dfm".
                    this.ModelFullPath += ".dfm";
                    HOperatorSet.WriteDeformableModel(hvModel, ModelFullPath);
                }
                else
                {
                    //保存模板
                    HOperatorSet.WriteShapeModel(hvModel, ModelFullPath);

                }
                // 保存模板对应的图像，绘制模板框显示的时候需要用到,方便直接显示
                string tempName = Path.GetFileNameWithoutExtension(fullPath);
                string imageFullPath = partPath + "\\" + tempName + ".bmp";
                // As in the other overload, the image is written after the model, so a failure
                // here leaves the model file written but returns false.
                HOperatorSet.WriteImage(hoImage, "bmp", 0, imageFullPath);


                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
