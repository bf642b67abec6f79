/*
 * Provides the shared base for processing tools, together with the static state every tool sees: a
 * table from display names to type names, a VisionPro server started once, and thread-safe
 * dictionaries of fixtures and global variables. Each subclass supplies InitRunParams, Run, Load,
 * Save, Clone and Dispose, and reports through the public result fields. Fixture holds a pose with
 * Phi in radians and exposes degree and row/column views. NaturalStringComparer orders strings
 * with their digit runs compared numerically.
 */
using MyControls;
using MyDeepLearning;
using MyProcesses.Alogrithms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace MyProcesses
{
    /// <summary>
    /// The instance fields describe one tool: its input and output images, its parameters, and the
    /// time, message and success flag of its run.
    /// </summary>
    public abstract class IProcess : IDisposable, ICloneable
    {

        #region 解决方案名+类名

        /// <summary>
        /// The key is a display name and the value a fully qualified type name. "脚本", "分支" and
        /// "多分支" all map to the same ScriptTool class, so the type name alone does not show which
        /// of those three entries was chosen.
        /// </summary>
        static public Dictionary<string, string> dicProcesses = new Dictionary<string, string>()
        {
                {"相机取图", "MyProcesses.Cameras.CameraConfig" },
                {"通讯测试", "MyProcesses.Communicators.CommunicatorConfig" },
                {"T306通讯", "MyProcesses.Communicators.T306CommandTool" },
                {"单图像处理工具", "MyProcesses.Alogrithms.OneImageConvertTool"  },
                {"点云转换工具", "MyProcesses.Alogrithms.PointsCloudConvertTool"  },
                {"线线交点工具", "MyProcesses.Alogrithms.IntersectionLine2Tool"  },
                {"模板匹配工具", "MyProcesses.Alogrithms.Halcon.HFindModelTool"  },
                {"多模板匹配工具", "MyProcesses.Alogrithms.Halcon.HFindMultiModelTool"  },
                {"斑点工具", "MyProcesses.Alogrithms.Halcon.HBlobTool" },
                {"读码工具", "MyProcesses.Alogrithms.Halcon.HFindCode2dTool" },
                {"找线工具", "MyProcesses.Alogrithms.Halcon.HFindLineTool"  },
                {"OpenCvSharp_模板匹配工具", "MyProcesses.Alogrithms.OpenCvSharp.FindModelTool"  },
                {"OpenCvSharp_斑点工具", "MyProcesses.Alogrithms.OpenCvSharp.BlobTool" },
                {"OpenCvSharp_找线工具", "MyProcesses.Alogrithms.OpenCvSharp.FindLineTool" },
                {"YOLO推理工具", "MyProcesses.Alogrithms.DeepLearning.YOLODetectionTool" },
                {"TensorRT推理工具", "MyProcesses.Alogrithms.DeepLearning.TRTDetectionTool" },
                {"字符识别工具", "MyProcesses.Alogrithms.DeepLearning.OCRDetectionTool" },
                {"创建固定跟随", "MyProcesses.Alogrithms.CreateFixtureTool" },
                {"脚本", "MyProcesses.Processes.ScriptTool" },
                {"分支", "MyProcesses.Processes.ScriptTool" },
                {"多分支", "MyProcesses.Processes.ScriptTool" },
                {"绘制", "MyProcesses.Processes.RecordTool" },
                {"延时", "MyProcesses.Processes.DelayTime" },
                {"VisionPro_Tool", "MyProcesses.Alogrithms.VisionPro.VisionProTool" },
                {"测试工具", "MyProcesses.Alogrithms.TestTool" },
                {"端口测试工具", "MyProcesses.Alogrithms.Halcon.HDMITestTool" },
                {"屏幕检查工具", "MyProcesses.Alogrithms.Halcon.ScreenCheckTool" },
                {"工序检查工具", "MyProcesses.Processes.CheckCraftTool" },
                {"转产检查工具", "MyProcesses.Processes.CheckChangeProductTool" },

        };
        #endregion

        public static Assembly GetExecutingAssembly()
        {
            // Returns the assembly that contains IProcess.
            return Assembly.GetExecutingAssembly();
        }
        static public bool _isRunningVisionProServer = false;  //VisionPr服务是否开启
        static public readonly VisionProRequestAndResponse.VisionProServer VisionProServer = new VisionProRequestAndResponse.VisionProServer();

        /// <summary>
        /// Shared by every tool instance and thread; ConcurrentDictionary lets them read and write
        /// without an outer lock.
        /// </summary>
        static public ConcurrentDictionary<string, Fixture> dicFixtures = new ConcurrentDictionary<string, Fixture>();//静态的跟随

        static public ConcurrentDictionary<string, object> dicGlobalVars = new ConcurrentDictionary<string, object>();//全局的变量字典
        /// <summary>
        /// Runs once, before the first use of IProcess, including the construction of any derived
        /// tool, and after the static field initializers have created VisionProServer. The flag is
        /// set only after Start returns; if Start throws, the type fails to initialize.
        /// </summary>
        static IProcess()
        {
            VisionProServer.Start();
            _isRunningVisionProServer = true;
        }



        public double RunTime = 0;//工具运行的时间
        public string Msg = "运行成功";//消息
        public bool Result = true;//运行是否成功
        public double MaxTimeOut = 2000;//最大超时时间


        public object InputImage;//被处理的图像
        /// <summary>
        /// Excluded from System.Text.Json serialization, while InputImage is not.
        /// </summary>
        [JsonIgnore]
        public object OutputImage;//处理后的图像

        public MyProcesses.Alogrithms.ObjectRecord Record;  //工具记录

        //算法参数动态类
        public ProcessParams Params = new ProcessParams();  //每个工具关联的参数列表

        public string strProcessName = "";//流程名
        public string strProcessClass = "MyProcesses.IProcess";//类名

        public bool bCompleted = false; //是否执行完成



        //初始化参数
        public abstract void InitRunParams();

        //运行工具
        public abstract bool Run();

        //读取工具
        public abstract bool Load(string fullPath);


        //保存工具
        public abstract bool Save(string filePath);

        //克隆对象
        public abstract object Clone();

        //回收资源
        public abstract void Dispose();

    }



    /// <summary>
    /// X and Y are a position and Phi an angle in radians; Column, Row and Angle read and write the
    /// same three fields.
    /// </summary>
    [Serializable]
    public class Fixture
    {
        public double X;
        public double Y;
        public double Phi;


        public double Column { get => X; set => X = value; }
        public double Row { get => Y; set => Y = value; }
        /// <summary>
        /// Converts between radians and degrees: Phi = π/2 reads as Angle 90, and setting Angle to
        /// 180 stores Phi = π.
        /// </summary>
        public double Angle { get => Phi / Math.PI * 180; set => Phi = value / 180 * Math.PI; }

        public string strName = "";

        public Fixture() { }

        /// <summary>
        /// System.Text.Json calls this constructor when deserializing, binding its parameters by
        /// name.
        /// </summary>
        [JsonConstructor]
        public Fixture(double x, double y, double phi, string strName)
        {
            X = x;
            Y = y;
            Phi = phi;
            this.strName = strName;
        }


        public Fixture(Fixture fixture)
        {
            // A null source leaves the defaults, zero coordinates and an empty name.
            if (fixture == null) return;
            X = fixture.X;
            Y = fixture.Y;
            Phi = fixture.Phi;

            this.strName = fixture.strName;
        }

        public Fixture(string strName)
        {
            this.strName = strName;
        }

        /// <summary>
        /// 获取偏移量
        /// </summary>
        /// <param name="x">当前位置的X</param>
        /// <param name="y">当前位置的Y</param>
        /// <param name="phi">当前位置的角度</param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <param name="offsetPhi"></param>
        public void GetOffset(double x, double y, double phi, out double offsetX, out double offsetY, out double offsetPhi)
        {
            // Stored pose minus the given pose: with X = 10 and x = 4, offsetX is 6. Angles
            // subtract in radians without wrapping, so Phi = 3.0 and phi = -3.0 give 6.0.
            offsetX = X - x;
            offsetY = Y - y;
            offsetPhi = Phi - phi;
        }
        #region 克隆

        public object Clone()
        {

            // Shallow copy; every field is a double or an immutable string, so the copy shares
            // nothing mutable with the source.
            return this.MemberwiseClone();
        }
        #endregion

    }
    /// <summary>
    /// 自定义排序类
    /// </summary>
    public class NaturalStringComparer : IComparer<string>
    {
        /// <summary>
        /// Windows shell comparison that compares runs of digits by their numeric value, so "img2"
        /// sorts before "img10", whereas ordinal comparison puts "img10" first.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int StrCmpLogicalW(string psz1, string psz2);
        public int Compare(string x, string y)
        {
            return StrCmpLogicalW(x, y);
        }
    }

}
