/*
 * Wraps one named connection from a shared dictionary of communicators as a runnable process step
 * that either sends a message or checks a received one. The constructor seeds default inputs and
 * one output in Params, Load and Save keep Params as an indented JSON file named after
 * strProcessName, and Run reads those inputs and reports through Result, Msg and the output. Run
 * resets its state through InitRunParams before any check, so Result starts true and each failing
 * branch sets it false.
 */
using MyCommunicators;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Text.Json;
using Newtonsoft.Json.Serialization;
using System.Windows.Forms.VisualStyles;
using OpenCvSharp.Flann;
namespace MyProcesses.Communicators
{
    [Serializable]
    public class CommunicatorConfig : IProcess
    {
        /// <summary>
        /// Held by reference, not copied, so connections added or removed by the caller are seen on
        /// the next Run; Clone shares it too.
        /// </summary>
        public ConcurrentDictionary<string, BaseCommunicator> dicCommunicators { get;  set; }

        /// <summary>
        /// The input keys added here are the exact keys Run reads, so renaming one needs the same
        /// change in Run.
        /// </summary>
        public CommunicatorConfig(ConcurrentDictionary<string, BaseCommunicator> dicCommunicators)
        {
            this.dicCommunicators = dicCommunicators;
            strProcessName = "通讯测试";
            strProcessClass = "MyProcesses.Communicators.CommunicatorConfig";
            Params.Inputs.Add("通讯口名", "");
            Params.Inputs.Add("通讯类型", CommunicatorType.Receiver);
            Params.Inputs.Add("是否启用CRC校验", false);
            Params.Inputs.Add("通讯消息", "");
            Params.Outputs.Add("收到消息", "");

        }
        /// <summary>
        /// Returns false for a null, empty or non-.json path. A missing file is not an error:
        /// defaults are written and true is returned.
        /// </summary>
        public override bool Load(string fullPath = null)
        {
            try
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    return false;
                }
                if (!fullPath.Contains(".json"))
                {
                    return false;
                }
                if (string.IsNullOrEmpty(fullPath) || fullPath.Trim() == "")
                {
                    return false;
                }
                string dataDirectory = System.IO.Path.GetDirectoryName(fullPath);
                // Taking the name from the file keeps Save writing back to the same file, e.g.
                // "cfg/Comm1.json" gives the name "Comm1" and Save("cfg") writes there again.
                strProcessName = System.IO.Path.GetFileNameWithoutExtension(fullPath);
                if (!System.IO.File.Exists(fullPath))
                {
                    this.Save(dataDirectory);
                    return true;
                }
                string processParams = string.Empty;
                using (System.IO.StreamReader readToEnd = new System.IO.StreamReader(fullPath, Encoding.UTF8))
                {
                    processParams = readToEnd.ReadToEnd();
                    readToEnd.Close();
                }
                // Replaces the whole Params, so inputs missing from the file are dropped rather
                // than kept at their defaults.
                Params = JsonConvert.DeserializeObject<ProcessParams>(processParams);
                if (Params == null)
                {
                    return false;
                }
                Params.FixDeserializedData();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Takes a directory, not a file path; the file name comes from strProcessName.
        /// </summary>
        public override bool Save(string filePath = null)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath) || filePath.Trim() == "")
                {
                    return false;
                }
                string jsonData = string.Empty;
                JsonSerializerSettings serializerSettings = new JsonSerializerSettings
                {
                    Formatting = Newtonsoft.Json.Formatting.Indented,
                    ContractResolver = new DefaultContractResolver
                    {
                        NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy(),
                    },
                };
                jsonData = JsonConvert.SerializeObject(Params, serializerSettings);
                // Reloading from the written JSON keeps the in-memory Params identical to the file
                // content.
                Params = JsonConvert.DeserializeObject<ProcessParams>(jsonData);
                if (Params == null)
                {
                    return false;
                }
                // As after Load, the values read back get the types this step reads.
                Params.FixDeserializedData();
                if (!System.IO.Directory.Exists(filePath))
                {
                    try
                    {
                        // A failure here is ignored; if the directory still does not exist, the
                        // write below throws and Save returns false.
                        System.IO.Directory.CreateDirectory(filePath);
                    }
                    catch (Exception)
                    {
                        //不显示异常
                    }
                }
                System.IO.File.WriteAllText(filePath + @"//" + strProcessName + ".json", jsonData, Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public override bool Run()
        {
            try
            {
                // Must run first: later failures only set Result false, so success relies on this
                // reset to true.
                InitRunParams();
                // Cleared up front so a failed run never leaves an earlier message in the output.
                Params.Outputs["收到消息"] = "";
                string portName = Params.Inputs["通讯口名"].ToString();
                if (!dicCommunicators.ContainsKey(portName))
                {
                    Msg = $"通讯口[{portName}]不存在";
                    Result = false;
                    return Result;
                }
                BaseCommunicator communicator = dicCommunicators[portName];
                if (communicator == null)
                {
                    Msg = $"通讯口[{portName}]未实例化";
                    Result = false;
                    return Result;
                }
                if (communicator.bConnected == false)
                {
                    Msg = $"通讯口[{portName}]未连接" ;
                    Result = false;
                    return Result;
                }
                CommunicatorType communicatorType;
                // Parsing the text form accepts both an enum value and its stored name.
                if (!Enum.TryParse(Params.Inputs["通讯类型"].ToString(), out communicatorType))
                {
                    Msg = $"通讯口[{portName}]通讯类型不正确,值为:{Params.Inputs["通讯类型"].ToString()}";
                    Result = false;
                    return Result;
                }
                string sendMsg;
                string receiveMsg;
                bool checkCRC;
                //支持多码拼接
                if (Params.Inputs["通讯消息"] is List<string>)
                {
                    List<string> inputMsgs = (List<string>)Params.Inputs["通讯消息"];
                    if (inputMsgs.Count > 0)
                    {
                        // Overwrites the input in Params, so after one run it is a single string,
                        // e.g. ["A1","B2"] becomes "A1,B2". An empty list is left as is and its
                        // ToString below is not a message.
                        Params.Inputs["通讯消息"] = string.Join(",",inputMsgs);
                    }
                }
                sendMsg = Params.Inputs["通讯消息"].ToString();
                // In the receive branch the same input is the text to look for, not a message to
                // send.
                receiveMsg = Params.Inputs["通讯消息"].ToString();
                checkCRC = Convert.ToBoolean(Params.Inputs["是否启用CRC校验"]);
                switch (communicatorType)
                {
                    case CommunicatorType.Sender:
                        if (checkCRC)
                        {
                            // The checksum covers the bytes parsed from the message and is
                            // appended as four uppercase hex digits, e.g. 0x00FF gives "00FF".
                            byte[] hexByte = BaseCommunicator.strToHexByte(sendMsg);
                            ushort CRC16 = BaseCommunicator.CRC16Calculate(hexByte, hexByte.Length);
                            string checkStr = CRC16.ToString("X4");
                            sendMsg = sendMsg + checkStr;
                        }
                        Result = communicator.SendMessage(sendMsg);
                        break;
                    case CommunicatorType.Receiver:
                        string receivedMsg = communicator.ReceiveMsg();
                        Params.Outputs["收到消息"] = receivedMsg;
                        // An empty expected text makes any reception a success; only the received
                        // text is stored.
                        if(receiveMsg=="")
                        {
                            Result= true;
                            return Result;
                        }
                        // A substring check: "OK" passes for "READY,OK". Result stays true from
                        // InitRunParams when it matches.
                        if (!receivedMsg.Contains(receiveMsg))
                        {
                            Msg = $"通讯口[{portName}]收到消息不全,应包含{receiveMsg}";
                            Result = false;
                        }
                        break;

                    default:
                        Msg = $"通讯类型只支持发送消息和接收消息！";
                        Result = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from lookup, conversion or I/O ends here with its message in Msg.
                Msg = $"通讯异常,原因是:{ex.Message}";
                Result = false;
            }
            return Result;
        }
        public override void InitRunParams()
        {
            Result = true;
            Msg = "";
            if (Record != null)
            {
                // Disposes the previous run's record before the step starts again.
                Record.Dispose();
            }
        }
        public override void Dispose()
        {

        }
        public override object Clone()
        {
            // A shallow copy: the clone shares Params and dicCommunicators with the original.
            return MemberwiseClone();
        }
    }
}
