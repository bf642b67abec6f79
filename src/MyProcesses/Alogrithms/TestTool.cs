/*
 * Echoes a text input to an output and reports the outcome through Msg and Result. The constructor
 * registers one input with a default text and one empty output. TAlgorithmMain reads the input,
 * adds it as the output, sets OutputImage from a null image and then sets the status, while the
 * finally block marks the run completed.
 */
using HalconDotNet;
using OpenCvSharp;
using System;

namespace MyProcesses.Alogrithms
{
    public class TestTool : TAlgorithm
    {
        public TestTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.TestTool";
            strProcessName = "测试工具";
            // Registers the input under the key that TAlgorithmMain reads, with a default text.
            Params.Inputs.Add("输入", "我是输入");
            Params.Outputs.Add("输出", "");
        }
        public override void TAlgorithmMain()
        {
            try
            {
                HObject hImage = null;
                string strInput = Params.Inputs["输入"].ToString();
                Params.Outputs.Add("输出", strInput);
                try
                {
                    OutputImage = hImage;
                }
                catch (System.Exception ex)
                {
                    Msg = "生成OutputImage失败,原因是:" + ex.ToString();
                    Result = false;
                    return;
                }
                // If Msg already holds the timeout text, the run fails and keeps that message
                // instead of replacing it with the success text.
                if (Msg == "运行超时")
                {
                    Result = false;
                    return;
                }
                Msg = "运行成功";
                Result = true;
                return;
            }
            catch (System.Exception ex)
            {
                Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                OutputImage = null;
                Result = false;
                return;
            }
            finally
            {
                // Runs on every exit path, so an empty output entry is added only after a failed
                // run, and bCompleted is set however the method ends.
                if (!Result)
                {
                    Params.Outputs.Add("输出", "");
                }
                bCompleted = true;
            }
        }
    }
}
