using MessagePack;
using System.Collections.Generic;

namespace VisionProRequestAndResponse
{
    /// <summary>
    /// 请求类型;两端的数值必须一致
    /// </summary>
    public enum RunType
    {
        Run = 0,
        Close = 1
    }

    /// <summary>
    /// 发送给 VisionPro 客户端的请求
    /// </summary>
    [MessagePackObject]
    public class Request
    {
        [Key(0)]
        public RunType RunType { get; set; }

        [Key(1)]
        public Dictionary<string, object> Inputs { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// BitmapToByteArray 得到的像素数据
        /// </summary>
        [Key(2)]
        public byte[] InputImage { get; set; } = new byte[0];

        [Key(3)]
        public int Width { get; set; }

        [Key(4)]
        public int Height { get; set; }

        /// <summary>
        /// System.Drawing.Imaging.PixelFormat 的数值
        /// </summary>
        [Key(5)]
        public int PixelFormat { get; set; }
    }

    /// <summary>
    /// VisionPro 客户端的回复
    /// </summary>
    [MessagePackObject]
    public class Response
    {
        [Key(0)]
        public string ClientName { get; set; } = string.Empty;

        [Key(1)]
        public byte[] OutputImage { get; set; } = new byte[0];

        [Key(2)]
        public Dictionary<string, object> Inputs { get; set; } = new Dictionary<string, object>();

        [Key(3)]
        public bool Result { get; set; }

        [Key(4)]
        public string Msg { get; set; } = string.Empty;

        [Key(5)]
        public int Width { get; set; }

        [Key(6)]
        public int Height { get; set; }

        [Key(7)]
        public int PixelFormat { get; set; }
    }
}
