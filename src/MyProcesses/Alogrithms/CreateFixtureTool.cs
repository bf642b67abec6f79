/*
 * Reads Column, Row and Phi, each a double or the first item of a List<double>, plus a Name from
 * Params.Inputs. It writes them into the shared Fixture that IProcess.dicFixtures holds under that
 * name, and records a cross at that point for display. An empty name fails before the dictionary
 * is touched. Exceptions become a failure message, and bCompleted is set on every exit.
 */
using HalconDotNet;
using System;
using System.Collections.Generic;

namespace MyProcesses.Alogrithms
{
    /// <summary>
    /// 创建固定跟随:把 (Column, Row, Phi) 以 Name 发布到 IProcess.dicFixtures,供之后的工具使用
    /// </summary>
    public class CreateFixtureTool : TAlgorithm
    {
        public CreateFixtureTool()
        {
            strProcessClass = "MyProcesses.Alogrithms.CreateFixtureTool";
            strProcessName = "创建固定跟随";
            // These are the defaults. Upstream list outputs are also accepted, because FirstValue
            // takes their first item.
            Params.Inputs.Add("Column", 0.0);
            Params.Inputs.Add("Row", 0.0);
            Params.Inputs.Add("Phi", 0.0);
            Params.Inputs.Add("Name", "");
        }

        public override void TAlgorithmMain()
        {
            try
            {
                string name = ProcessParams.ConvertToString(Params.Inputs["Name"]);
                if (name == "")
                {
                    Msg = "跟随名称为空";
                    Result = false;
                    return;
                }
                double column = FirstValue(Params.Inputs["Column"]);
                double row = FirstValue(Params.Inputs["Row"]);
                double phi = FirstValue(Params.Inputs["Phi"]);
                // 已发布的跟随只更新位置,已经选了它的工具随之移动
                Fixture fixture = IProcess.dicFixtures.GetOrAdd(name, key => new Fixture(0, 0, 0, key));
                // A newly created entry starts at (0,0,0) and gets its real position here.
                fixture.X = column;
                fixture.Y = row;
                fixture.Phi = phi;

                Record = new MsgRecord();
                // The 20-pixel cross is rotated by phi. Halcon takes row before column.
                HOperatorSet.GenCrossContourXld(out HObject cross, row, column, 20, phi);
                Record.AddRecord(name, row, column, cross, true);
                OutputImage = InputImage;
                // If Msg already holds the timeout text when the work ends, the run still counts
                // as failed and the message is kept.
                if (Msg == "运行超时")
                {
                    Result = false;
                    return;
                }
                Msg = "运行成功";
                Result = true;
            }
            catch (Exception ex)
            {
                Msg = "运行失败,原因是:" + ex.Message;
                Result = false;
            }
            finally
            {
                bCompleted = true;
            }
        }

        /// <summary>
        /// double,或 List&lt;double&gt; 的第一个值
        /// </summary>
        private static double FirstValue(object value)
        {
            return value is List<double> list ? list[0] : Convert.ToDouble(value);
        }
    }
}
