/*
 * Runs several template-matching tools against one image and merges their matches into one set of
 * outputs. The child tools in HFindModelTools are split by model type. Anisotropic shape models
 * are joined into one handle tuple and searched in a single FindAnisoShapeModels call, while
 * locally deformable models are each run through their own tool. Every match adds its center,
 * angle and score to parallel output lists and a rotated rectangle to Record, and the total count
 * is then checked against MinCount and MaxCount. Load and Save store this tool's parameters along
 * with the list of child model files, and Load rebuilds the child tools from that list.
 */
using HalconDotNet;
using MessagePack.Resolvers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using Point = System.Drawing.Point;

namespace MyProcesses.Alogrithms.Halcon
{
    public class HFindMultiModelTool : TAlgorithm
    {
        // 线程锁对象
        private static readonly object lockObj = new object();

        /// <summary>
        /// Child tools whose models are searched. Their order sets the model index the combined
        /// anisotropic search reports, and Save and Load keep that order through ModelsFullPath.
        /// </summary>
        public List<HFindModelTool> HFindModelTools = new List<HFindModelTool>();

        // 构造函数
        public HFindMultiModelTool()
        {
            // 编写首次使用工具时所必须的步骤
            strProcessClass = "MyProcesses.Alogrithms.Halcon.HFindMultiModelTool";  // 不要修改此参数
            strProcessName = "模板匹配工具";
            // Save fills this with one json path per child tool, and Load reads it back to
            // recreate the children.
            Params.Inputs.Add("ModelsFullPath", new List<string>());
            Params.Inputs.Add("ModelType", "各向异形模板");
            // Angles are given in degrees and turned into radians just before the search; the
            // defaults cover -5 to +5 degrees.
            Params.Inputs.Add("AngleStart", -5d);
            Params.Inputs.Add("AngleExtent", 10d);
            Params.Inputs.Add("AngleStep", "auto");
            Params.Inputs.Add("ScaleRMin", 0.9d);
            Params.Inputs.Add("ScaleRMax", 1.1d);
            Params.Inputs.Add("ScaleCMin", 0.9d);
            Params.Inputs.Add("ScaleCMax", 1.1d);
            Params.Inputs.Add("MinScore", 0.5d);
            Params.Inputs.Add("NumMatches", 0);
            Params.Inputs.Add("MaxOverlap", 0.2d);
            Params.Inputs.Add("SubPixel", "none");
            // Read back as a string: the text auto is passed through to the search, and any other
            // value is parsed with Convert.ToInt32.
            Params.Inputs.Add("NumLevels", 0);
            Params.Inputs.Add("Greediness", 0.8d);
            Params.Inputs.Add("ResultType", "");
            // Bounds on the total number of merged matches, checked after both search paths have
            // added their results; the defaults 0 and 9999 accept almost any count.
            Params.Inputs.Add("MinCount", 0);
            Params.Inputs.Add("MaxCount", 9999);

            // These outputs start as lists but are replaced by the integer 0 whenever a run fails,
            // so readers must handle both shapes.
            Params.Outputs.Add("CenterX", new List<double>());
            Params.Outputs.Add("CenterY", new List<double>());
            Params.Outputs.Add("Phi", new List<double>());
            Params.Outputs.Add("Score", new List<double>());
            Params.Outputs.Add("Count", 0);
        }

        // 算法主体
        public override void TAlgorithmMain()
        {
            // Every exit below, including the early returns, passes through the finally block,
            // which sets bCompleted and, on failure, resets the outputs.
            lock (lockObj)
            {
                try
                {
                    // 1.获取输入
                    // 将InputImage转为可处理的图像
                    if (InputImage == null)
                    {
                        Msg = "输入图片为空";
                        Result = false;
                        return;
                    }

                    if (!(InputImage is HObject))
                    {
                        Msg = "输入图片格式不为Mat";
                        Result = false;
                        return;
                    }

                    // 实例化外部引用的图像
                    object tmpImage = null;

                    // 若InputImage需裁剪区域,则进行以下操作
                    // 2.裁剪区域且在函数内有释放机制可直接获取tmpImage
                    if (!ReduceDomainImage(InputImage, ref tmpImage))
                    {
                        Msg = "裁剪区域失败";
                        Result = false;
                        return;
                    }

                    // Record is recreated before any match is added, so rectangles from an earlier
                    // run never mix with this one.
                    Record = new MsgRecord(null);

                    // With no child tools there is nothing to search, so the run fails rather than
                    // reporting zero matches.
                    if (HFindModelTools.Count <= 0)
                    {
                        Msg = "未创建模板";
                        Result = false;
                        return;
                    }

                    HObject img = tmpImage as HObject;
                    HTuple channels = new HTuple();
                    using (new HDevDisposeHelper())
                    {
                        try
                        {
                            // Multi-channel images are converted once and checked again; if more
                            // than one channel remains, the run fails. img is reassigned here, so
                            // the gray image is what gets searched and later becomes OutputImage.
                            HOperatorSet.CountChannels(img, out channels);
                            if ((int)channels.TupleInt() != 1)
                            {
                                HOperatorSet.Rgb1ToGray(img, out img);
                            }

                            HOperatorSet.CountChannels(img, out channels);
                            if ((int)channels.TupleInt() != 1)
                            {
                                HOperatorSet.Rgb1ToGray(img, out img);
                                Msg = "输入图片不为灰度图";
                                Result = false;
                                return;
                            }
                        }
                        catch
                        {
                            // Any Halcon error while counting channels or converting lands here.
                            Msg = "输入图片不为灰度图且转换失败";
                            Result = false;
                            return;
                        }
                    }

                    List<double> centerX = new List<double>();
                    List<double> centerY = new List<double>();
                    List<double> angle = new List<double>();
                    List<double> score = new List<double>();

                    // Tool-level values. The anisotropic branch below overwrites each of them with
                    // that model's own inputs, so with several such models the last one in
                    // HFindModelTools supplies the values for the single combined search.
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

                    HTuple tupleModels = null;
                    HTuple tupleModels1 = null;
                    List<string> modelName = new List<string>();
                    List<double> modelWidth = new List<double>();
                    List<double> modelHeight = new List<double>();
                    foreach (var model in HFindModelTools)
                    {
                        // Anisotropic models are only collected here. Name, width and height are
                        // appended in the same order as the handles, so the index the search
                        // returns for a match picks the matching entries.
                        if (model.ModelID.Type == HFindModelTool.ModelType.各向异性模板)
                        {
                            // One missing handle stops the whole run, even if the other models are
                            // valid.
                            if (model.ModelID.hvModel == null)
                            {
                                Msg = model.strProcessName + "的模板为空";
                                Result = false;
                                return;
                            }

                            if (tupleModels == null)
                            {
                                tupleModels = new HTuple();
                            }

                            tupleModels = tupleModels.TupleConcat(model.ModelID.hvModel);
                            modelName.Add(model.ModelID.ModelName);
                            modelWidth.Add(model.ModelID.Width);
                            modelHeight.Add(model.ModelID.Height);

                            angleStart = Convert.ToDouble(model.Params.Inputs["AngleStart"]);
                            angleExtent = Convert.ToDouble(model.Params.Inputs["AngleExtent"]);
                            minScore = Convert.ToDouble(model.Params.Inputs["MinScore"]);
                            numMatches = ProcessParams.ConvertToInt32(model.Params.Inputs["NumMatches"]);
                            maxOverlap = Convert.ToDouble(model.Params.Inputs["MaxOverlap"]);
                            subPixel = ProcessParams.ConvertToString(model.Params.Inputs["SubPixel"]);
                            numLevels = ProcessParams.ConvertToString(model.Params.Inputs["NumLevels"]);
                            greediness = Convert.ToDouble(model.Params.Inputs["Greediness"]);
                            scaleRMin = Convert.ToDouble(model.Params.Inputs["ScaleRMin"]);
                            scaleRMax = Convert.ToDouble(model.Params.Inputs["ScaleRMax"]);
                            scaleCMin = Convert.ToDouble(model.Params.Inputs["ScaleCMin"]);
                            scaleCMax = Convert.ToDouble(model.Params.Inputs["ScaleCMax"]);
                        }
                        else if (model.ModelID.Type == HFindModelTool.ModelType.局部变形模板)
                        {
                            if (tupleModels1 == null)
                            {
                                tupleModels1 = new HTuple();
                            }

                            tupleModels1 = tupleModels1.TupleConcat(model.ModelID.hvModel);
                            // Locally deformable models are searched right away by their own tool
                            // on the gray image, and its outputs are copied match by match.
                            model.InputImage = img;
                            if (model.Run())
                            {
                                HTuple w, h;
                                // Each box uses the template image size. For example, a 200x100
                                // template matched at x=500, y=300 gives half-sizes 100 and 50 and
                                // a record anchored at row 250, column 400.
                                HOperatorSet.GetImageSize(model.ModelID.hoImage, out w, out h);
                                List<double> x = model.Params.Outputs["CenterX"] as List<double>;
                                List<double> y = model.Params.Outputs["CenterY"] as List<double>;
                                List<double> a = model.Params.Outputs["Phi"] as List<double>;
                                List<double> s = model.Params.Outputs["Score"] as List<double>;

                                // x, y, a and s are read as parallel lists from the child's
                                // outputs, and the loop length comes from CenterX.
                                for (int i = 0; i < x.Count; i++)
                                {
                                    centerX.Add(x[i]);
                                    centerY.Add(y[i]);
                                    angle.Add(a[i]);
                                    score.Add(s[i]);
                                    HObject objCross;
                                    HOperatorSet.GenRectangle2(out objCross, y[i], x[i], a[i], w / 2, h / 2);
                                    Record.AddRecord(
                                        $"{strProcessName}.{model.ModelID.ModelName}-{i}",
                                        (HTuple)y[i] - h / 2,
                                        (HTuple)x[i] - w / 2,
                                        objCross,
                                        true
                                    );
                                }
                            }
                        }
                    }

                    if (tupleModels != null)
                    {
                        HTuple tupleCol, tupleRow, tupleAngle, tupleScale, tupleScore, tupleModel, tupleModelInd;
                        // One call searches all collected anisotropic models together. Angles are
                        // converted from degrees, so AngleStart -5 becomes about -0.0873 rad and
                        // AngleExtent 10 about 0.1745 rad.
                        HOperatorSet.FindAnisoShapeModels(
                            img,
                            tupleModels,
                            angleStart / 180d * Math.PI,
                            angleExtent / 180d * Math.PI,
                            scaleRMin,
                            scaleRMax,
                            scaleCMin,
                            scaleCMax,
                            minScore,
                            numMatches,
                            maxOverlap,
                            subPixel,
                            numLevels == "auto" ? (HTuple)numLevels : (HTuple)Convert.ToInt32(numLevels),
                            greediness,
                            out tupleRow,
                            out tupleCol,
                            out tupleAngle,
                            out tupleModelInd,
                            out tupleScale,
                            out tupleScore, out tupleModel);

                        // tupleModel holds, for each match, the position of its model in
                        // tupleModels, which is the index used for modelName, modelWidth and
                        // modelHeight.
                        for (int i = 0; i < tupleModel.Length; i++)
                        {
                            // Matches scoring below minScore are dropped before anything is
                            // recorded.
                            if (tupleScore[i].D < minScore)
                            {
                                continue;
                            }
                            int ind = tupleModel[i].I;

                            // Outputs are rounded to three decimals, while the drawn rectangle
                            // uses the unrounded values.
                            centerX.Add(Math.Round(tupleCol[i].D, 3));
                            centerY.Add(Math.Round(tupleRow[i].D, 3));

                            if (i >= tupleAngle.Length)
                            {
                                angle.Add(0);
                            }
                            else
                            {
                                angle.Add(Math.Round(tupleAngle[i].D, 3));
                            }
                            score.Add(Math.Round(tupleScore[i].D, 3));

                            HObject objCross;
                            HOperatorSet.GenRectangle2(out objCross, tupleRow[i].D, tupleCol[i].D, tupleAngle[i].D, modelWidth[ind] / 2, modelHeight[ind] / 2);
                            // The record is anchored at the box's unrotated top-left corner. For
                            // example, a match at row 120 of a model 40 high gives row 100.
                            Record.AddRecord(
                                $"{strProcessName}.{modelName[ind]}-{i}",
                                tupleRow[i] - modelHeight[ind]/2,
                                tupleCol[i] - modelWidth[ind]/2,
                                objCross,
                                true
                            );
                        }
                    }

                    Params.Outputs["CenterX"] = centerX;
                    Params.Outputs["CenterY"] = centerY;
                    Params.Outputs["Phi"] = angle;
                    Params.Outputs["Score"] = score;
                    // Count is taken from score, which grows in step with the other three lists on
                    // both search paths.
                    Params.Outputs["Count"] = score.Count;
                    try
                    {
                        // The gray image, not the original input, is exposed as the output.
                        OutputImage = img;
                    }
                    catch (Exception e)
                    {
                        Msg = "生成OutputImage失败,原因是:" + e.ToString();
                        Result = false;
                        return;
                    }

                    // If Msg already holds the timeout text at this point, the run fails and every
                    // record is flagged false.
                    if (this.Msg == "运行超时")
                    {
                        Result = false;
                        Record.ChangeAll2False();
                        return;
                    }

                    int minCount = ProcessParams.ConvertToInt32(Params.Inputs["MinCount"]);
                    int maxCount = ProcessParams.ConvertToInt32(Params.Inputs["MaxCount"]);
                    // With MinCount 2 and MaxCount 5, one or six matches are rejected and two to
                    // five pass; the count covers both anisotropic and deformable matches.
                    if (centerX.Count < minCount || centerX.Count > maxCount)
                    {
                        Msg = string.Format("结果个数超出范围({0},{1})", minCount, maxCount);
                        Result = false;
                        Record.ChangeAll2False();
                        return;
                    }

                    Msg = "运行成功";
                    Result = true;
                    return;
                }
                catch (Exception ex)
                {
                    // Any unexpected exception also clears OutputImage.
                    Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                    OutputImage = null;
                    Result = false;
                    return;
                }
                finally
                {
                    // On failure the list outputs are replaced by 0, so readers never see partial
                    // lists from a failed run.
                    if (Result == false)
                    {
                        Params.Outputs["CenterX"] = 0;
                        Params.Outputs["CenterY"] = 0;
                        Params.Outputs["Phi"] = 0;
                        Params.Outputs["Score"] = 0;
                        Params.Outputs["Count"] = 0;
                    }
                    // Set on every path, success or failure.
                    bCompleted = true;
                }
            }
        }

        // 读入
        public override bool Load(string fullPath)
        {
            try
            {
                // Returns false for an empty path, a path without .json, or any exception.
                if (!string.IsNullOrEmpty(fullPath))
                {
                    if (!fullPath.Contains(".json"))
                    {
                        return false;
                    }
                    // A path starting with .\ is taken relative to the application's startup
                    // folder.
                    if (fullPath.StartsWith(".\\") && fullPath.Length >= 2)
                    {
                        fullPath = Path.Combine(System.Windows.Forms.Application.StartupPath, fullPath.Substring(2));
                    }
                    string path = Path.GetDirectoryName(fullPath);
                    strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                    // The tool's files live in a folder named after the file, so
                    // D:\cfg\Match1.json is read from D:\cfg\Match1\Match1.json, and
                    // strProcessName takes that name too.
                    fullPath = path + "\\" + strProcessName + "\\" + strProcessName + ".json";
                    // When that file is missing, the current settings are written out through Save
                    // and the load counts as successful.
                    if (!File.Exists(fullPath))
                    {
                        Save(path);
                        return true;
                    }
                    string json = string.Empty;
                    using (StreamReader sr = new StreamReader(fullPath, System.Text.Encoding.UTF8))
                    {
                        json = sr.ReadToEnd();
                        sr.Close();
                    }
                    Params = JsonConvert.DeserializeObject<ProcessParams>(json);
                    if (Params == null)
                    {
                        return false;
                    }
                    //修复反序列化时double[]被转为JArray的问题
                    Params.FixDeserializedData();
                    HFindModelTools.Clear();
                    HFindModelTools = new List<HFindModelTool>();
                    // JArray.FromObject accepts the value whether it is still a JArray or already
                    // a list, so the paths come back as strings either way.
                    List<string> modelsFullPath = (JArray.FromObject(Params.Inputs["ModelsFullPath"])).ToObject<List<string>>();
                    foreach (var item in modelsFullPath)
                    {
                        // Each child is loaded from its own file and renamed after its model, so
                        // messages such as the empty-model error name the model.
                        HFindModelTool tool = new HFindModelTool();
                        tool.Load(item);
                        tool.strProcessName = tool.ModelID.ModelName;
                        HFindModelTools.Add(tool);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public override bool Save(string filePath)
        {
            try
            {
                // Everything lives under filePath\strProcessName. The folder is deleted first so
                // files of removed models do not linger.
                string filePathIn = filePath + "\\" + strProcessName;
                if (Directory.Exists(filePathIn))
                {
                    Directory.Delete(filePathIn, true);
                }
                List<string> modelsFullPath = new List<string>();
                foreach (var tool in HFindModelTools)
                {
                    // Each child saves into the shared folder, and its json path is recorded in
                    // list order, which Load later replays.
                    tool.Save(filePathIn);
                    modelsFullPath.Add(filePathIn + "\\" + tool.ModelID.ModelName + ".json");
                    // The template's input image is released after saving, so a saved tool keeps
                    // no image from the last run; the image that this tool shows as its output
                    // stays.
                    if (tool.InputImage != null && tool.InputImage is HObject img && !ReferenceEquals(img, OutputImage))
                    {
                        img.Dispose();
                        tool.InputImage = null;
                    }
                }
                // ModelsFullPath must be updated before base.Save so the paths are written with
                // the other parameters.
                Params.Inputs["ModelsFullPath"] = modelsFullPath;

                filePath = filePath + "\\" + strProcessName;
                // base.Save gets the same folder the children saved into.
                base.Save(filePath);
                return true;
            }
            catch
            {
                // Any exception returns false; by then the folder may already have been deleted.
                return false;
            }
        }
    }
}
