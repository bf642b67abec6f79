using MyControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyProcesses
{
    /// <summary>
    /// 每个工具的参数:输入、输出、跟随和ROI。Inputs 和 Outputs 的 Add 为增加或修改,未知的名字读出 null
    /// </summary>
    [Serializable]
    public class ProcessParams
    {
        public ProcessCollections<object> Inputs = new ProcessCollections<object>();

        public ProcessCollections<object> Outputs = new ProcessCollections<object>();

        public Fixture Fixture = new Fixture();

        /// <summary>
        /// 保存时带上具体的ROI类型,读回后仍是 HRectangle2、HCircle 或 HSegment
        /// </summary>
        [JsonProperty(TypeNameHandling = TypeNameHandling.Auto)]
        public ROI ROI = new ROI();

        /// <summary>
        /// 修复反序列化后的数据:JArray 转为 List&lt;double&gt; 或 List&lt;string&gt;,JObject 转为线段、点、矩形或圆,long 转为 int
        /// </summary>
        public void FixDeserializedData()
        {
            foreach (var collection in new[] { Inputs, Outputs })
            {
                foreach (var item in collection.ToList())
                {
                    collection.Add(item.Name, FixValue(item.Value));
                }
            }
            Fixture = Fixture ?? new Fixture();
        }

        private static object FixValue(object value)
        {
            switch (value)
            {
                case JArray array when array.All(t => t.Type == JTokenType.Integer || t.Type == JTokenType.Float):
                    return array.ToObject<List<double>>();
                case JArray array when array.All(t => t.Type == JTokenType.String):
                    return array.ToObject<List<string>>();
                case JObject obj when obj.GetValue("startX", StringComparison.OrdinalIgnoreCase) != null:
                    return obj.ToObject<HSegment>();
                case JObject obj when obj.GetValue("radius", StringComparison.OrdinalIgnoreCase) != null:
                    return obj.ToObject<HCircle>();
                case JObject obj when obj.GetValue("semiLength1", StringComparison.OrdinalIgnoreCase) != null:
                    return obj.ToObject<HRectangle2>();
                case JObject obj when obj.GetValue("x", StringComparison.OrdinalIgnoreCase) != null:
                    return obj.ToObject<HPoint>();
                case long number when number >= int.MinValue && number <= int.MaxValue:
                    return (int)number;
                default:
                    return value;
            }
        }

        /// <summary>
        /// null 转为空字符串
        /// </summary>
        public static string ConvertToString(object value)
        {
            return value == null ? "" : Convert.ToString(value);
        }

        /// <summary>
        /// int、long、double 或数字字符串转为 int,null 为 0
        /// </summary>
        public static int ConvertToInt32(object value)
        {
            return value == null ? 0 : Convert.ToInt32(value);
        }
    }
}
