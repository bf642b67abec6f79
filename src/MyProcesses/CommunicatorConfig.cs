/*
 * Runs one send or receive step on a named communicator taken from a shared dictionary, and saves
 * or loads its settings as JSON. The constructor seeds the input and output slots in Params, Load
 * and Save move those Params to and from disk, and Run reads them to pick the port, the direction,
 * the message and the CRC option. Run starts by calling InitRunParams to reset Result and strMsg.
 * It then runs a fixed series of checks, each of which can stop it early, before doing the actual
 * send or receive.
 */
using DeepLearningDotNet;
using halcondotnet;
using MyCommunicators;
using MyMessage;
using MyProcesses;
using MySerialomunicator;
using MyTcpCommunicator;
using Newtonsoft.Json;
using OpenCvSharp;
using RJCP.IO.Ports;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;



namespace MyProcesses
{
    /// <summary>
    /// 用于配置通讯模块测试
    /// </summary>
    [Serializable]
    public class CommunicatorConfig : IProcess
    {
        /// <summary>
        /// Run looks a port up here by the name in the "通讯口名" input. The dictionary is held by
        /// reference, so ports added or removed elsewhere show up here too.
        /// </summary>
        public ConcurrentDictionary<string, BaseCommunicator> dicCommunicators { get; set; }
        /// <summary>
        /// Defaults are an empty port name, the Receiver direction, CRC off, an empty message and
        /// an empty received-message output.
        /// </summary>
        public CommunicatorConfig(ConcurrentDictionary<string, BaseCommunicator> dicCommunicators)
        {
            this.dicCommunicators = dicCommunicators;
            strProcessName = "通讯测试";
            strProcessClass = "MyProcesses.CommunicatorConfig";
            Params.Inputs.Add("通讯口名", "");
            Params.Inputs.Add("通讯类型", CommunicatorType.Receiver);
            Params.Inputs.Add("是否启用CRC校验", false);
            Params.Inputs.Add("通讯消息", "");
            Params.Outputs.Add("收到消息", "");
        }
 
        /// <summary>
        /// Returns false on a null or empty path, on a path without ".json", on a null
        /// deserialization result or on any exception. It returns true after reading the file, or
        /// after creating it when it is missing.
        /// </summary>
        public override bool Load(string fullPath = null)
        {
            try
            {
                if(string.IsNullOrEmpty(fullPath)) return false;
                if (!fullPath.Contains(".json"))
                {
                    Console.WriteLine("文件路径不完整");
                    return false;
                }
                if (string.IsNullOrEmpty(fullPath) || fullPath.Trim() == "")
                {
                    Console.WriteLine("文件路径不完整");
                    return false;
                }
                string dir = Path.GetDirectoryName(fullPath);
                // The process name is taken from the file name, so a later Save(dir) writes back
                // to the same dir\name.json file.
                strProcessName = Path.GetFileNameWithoutExtension(fullPath);
                if (!File.Exists(fullPath))
                {
                    Console.WriteLine("文件不存在创建空文件");
                    // When the file is missing, the current Params are saved to create it, and
                    // that still counts as a successful load.
                    Save(dir);
                    return true;
                }
                string strRes = string.Empty;
                using (StreamReader reader = new StreamReader(fullPath,System.Text.Encoding.UTF8))
                {
                    strRes = reader.ReadToEnd();
                    reader.Close();
                }
                // The whole Params object is replaced, so any inputs set in memory before loading
                // are lost.
                Params = JsonConvert.DeserializeObject<ProcessParams>(strRes);
                if(this.Params== null) return false;
                this.Params.FixDeserializedData();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// filePath is treated as a directory, and the file name inside it comes from
        /// strProcessName.
        /// </summary>
        public override bool Save(string filePath = null)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath) || filePath.Trim() == "")
                {
                    Console.WriteLine("文件路径不完整");
                    return false;
                }
                string str = string.Empty;
                var jsonSetting = new JsonSerializerSettings()
                {
                    Formatting = Newtonsoft.Json.Formatting.Indented,
                    ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver(){ NamingStrategy= new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy()
                    }
                };
                
                // Writes the JSON indented and with camelCase property names.
                str = JsonConvert.SerializeObject(this.Params, jsonSetting);

                // Params is rebuilt from the string that is about to be written, so the object in
                // memory matches the saved file.
                Params = JsonConvert.DeserializeObject<ProcessParams>(str);
                if (this.Params == null) return false;   
                this.Params.FixDeserializedData();
                // A failure to create the folder is ignored here. The write below then throws, and
                // the outer catch returns false.
                if(!Directory.Exists(filePath))
                {
                    try
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    catch (Exception ex)
                    {

                    }
                }
                File.WriteAllText(filePath + "//" + strProcessName + ".json", str, System.Text.Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 运行通讯测试
        /// </summary>
        /// <returns></returns>
        public override bool Run()
        {
            try
            {
                InitRunParams();
                Params.Outputs["收到消息"] = "";
                //1.读取参数
                string commname = Params.Inputs["通讯口名"].ToString();
                // The checks run in this order: the port exists, it is not null, it is connected,
                // and the direction parses. The first one that fails sets strMsg and returns
                // false.
                if (!dicCommunicators.ContainsKey(commname))
                {
                    strMsg = "通讯口[" + commname + "]不存在";
                    Result = false;
                    return Result;
                }
                BaseCommunicator baseCommunicator = dicCommunicators[commname];
                if (baseCommunicator == null)
                {
                    strMsg = "通讯口[" + commname + "]未实例化";
                    Result = false;
                    return Result;
                }
                if (baseCommunicator.bConnected == false)
                {
                    strMsg = "通讯口[" + commname + "]未连接";
                    Result = false;
                    return Result;
                }
                CommunicatorType comtype;
                // TryParse accepts an enum name or numeric text, so it works whether the input
                // holds the enum itself or a value that came back from JSON.
                if (!Enum.TryParse<CommunicatorType>(Params.Inputs["通讯类型"].ToString(), out comtype))
                {
                    strMsg = "通讯口[" + commname + "]通讯类型不正确,值为:" + Params.Inputs["通讯类型"].ToString();
                    Result = false;
                    return Result;
                }
                // A non-empty list is joined with commas and written back into Inputs, so later
                // runs see a plain string.
                if (Params.Inputs["通讯消息"] is List<string>)
                {
                    List<string> strsig = (List<string>)Params.Inputs["通讯消息"];
                    if (strsig.Count > 0)
                        Params.Inputs["通讯消息"] = string.Join(',', strsig);
                }
                string commsig2send = Params.Inputs["通讯消息"].ToString();
                string commsig2check = Params.Inputs["通讯消息"].ToString();
                bool bCheckCRC = Convert.ToBoolean(Params.Inputs["是否启用CRC校验"]);
                //2.执行指定的通讯
                switch (comtype)
                {
                    case CommunicatorType.Sender:
                        // The message is read as hex text and turned into bytes, and the CRC16 of
                        // those bytes is appended as four uppercase hex digits. For example, a CRC
                        // of 0x1A2B adds "1A2B" to the message.
                        if (bCheckCRC)
                        {
                            byte[] hexs = BaseCommunicator.strToHexByte(commsig2send);
                            ushort crcvalue = BaseCommunicator.CRC16Calculate(hexs, hexs.Length);
                            string strcrcvalue;
                            strcrcvalue = crcvalue.ToString("X4");
                            commsig2send += strcrcvalue;
                        }

                        Result = baseCommunicator.SendMessage(commsig2send);
                        break;
                    case CommunicatorType.Receiver:
                        // When no expected text is set, the receive step passes without reading
                        // from the port.
                        if(commsig2check=="")
                        {
                            this.Result = true;
                            return Result;
                        }

                        // The received text is always copied to the output. The step passes only
                        // if that text contains the expected message as a substring.
                        string commsig2recv = baseCommunicator.ReceiveMsg();
                        Params.Outputs["收到消息"] = commsig2recv;
                        if (!commsig2recv.Contains(commsig2check))
                        {
                            strMsg = "通讯口[" + commname + "]收到消息不全,应包含" + commsig2check;
                            Result = false;
                        }
                        break;
                    default:
                        strMsg = "通讯类型只支持发送消息和接收消息！";
                        Result = false;
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception raised during the checks, the send or the receive turns into a
                // failed result with the exception message.
                strMsg = "通讯异常,原因是:" + ex.Message;
                Result = false;
            }
            
            return Result;
        }

        /// <summary>
        /// Runs at the start of Run and sets Result to true, so later steps only need to set it
        /// when something fails.
        /// </summary>
        public override void InitRunParams()
        {
            this.Result = true;
            this.strMsg = "";
            if (Record != null) Record.Dispose();
        }
        public override void Dispose()
        {
        }

        /// <summary>
        /// 克隆当前对象
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares the same communicator
            // dictionary and Params object with the original.
            return this.MemberwiseClone();
        }



    }

  
}
