/*
 * Finds where two segment inputs intersect and the angle between them, and fails the run when the
 * outcome disagrees with a flag saying whether an intersection is expected. The constructor
 * registers the input and output keys. TAlgorithmMain reads those keys, writes X, Y, Angle and
 * Point, draws a cross at any intersection, and passes the input image through. Msg and Result
 * report failures, and bCompleted is set on every exit.
 */
using System;
using HalconDotNet;
using MyControls;
using OpenCvSharp;

namespace MyProcesses.Alogrithms
{
    public class IntersectionLine2Tool:TAlgorithm
    {
        /// <summary>
        /// Registers two segment inputs and two boolean flags: intersection expected (default true)
        /// and point required on the segments (default false). Also registers four outputs with
        /// zeroed defaults; these keys must match the ones read in TAlgorithmMain.
        /// </summary>
        public IntersectionLine2Tool()
        {
            this.strProcessClass = "MyProcesses.Alogrithms.IntersectionLine2Tool";
            this.strProcessName = "线线交点工具";
            this.Params.Inputs.Add("基准线段", new HSegment());
            this.Params.Inputs.Add("相交线段", new HSegment());
            this.Params.Inputs.Add("是否期望有交点",true);
            this.Params.Inputs.Add("要求交点在线段上", false);

            this.Params.Outputs.Add("X", 0.0);
            this.Params.Outputs.Add("Y", 0.0);
            this.Params.Outputs.Add("Angle", 0.0);
            this.Params.Outputs.Add("Point", new HPoint());
        }

        public override void TAlgorithmMain()
        {
            try
            {
                // Record is replaced at the start of each run, so the cross added below goes into
                // a fresh record.
                Record = new ObjectRecord();


                object obj1 = Params.Inputs["基准线段"];
                object obj2 = Params.Inputs["相交线段"];
                bool IsIntersect = Convert.ToBoolean(Params.Inputs["是否期望有交点"]);
                bool PointInLine = Convert.ToBoolean(Params.Inputs["要求交点在线段上"]);

                //判断类型
                double Angle = 0.0;
                Point2d? res = null;
                // If either input is not an HSegment, the run ends with Result false before any
                // output is written.
                if (!(obj1 is HSegment) || !(obj2 is HSegment))
                {
                    Msg = "输入的线段类型错误";
                    Result = false;
                    return;
                }
                else
                {
                    HSegment line1 = (HSegment)obj1;
                    HSegment line2 = (HSegment)obj2;
                    try
                    {
                        // The last argument passes the on-segment flag, and a null return is
                        // treated as no intersection.
                        res = GetLineIntersection(line1.StartPoint.ToPoint2d(), line1.EndPoint.ToPoint2d(), line2.StartPoint.ToPoint2d(), line2.EndPoint.ToPoint2d(), PointInLine);
                        HOperatorSet.AngleLl(line1.StartPoint.Row, line1.StartPoint.Column, line1.EndPoint.Row, line1.EndPoint.Column, line2.StartPoint.Row, line2.StartPoint.Column, line2.EndPoint.Row, line2.EndPoint.Column, out HTuple ho_Angle);
                        // AngleLl gives radians, converted here to degrees, so pi/2 becomes 90.
                        Angle = ho_Angle.D* (180.0 / Math.PI);
                    }
                    catch
                    {
                        // Any exception during the geometry counts as no intersection with angle
                        // 0, so the run still writes default outputs instead of reaching the outer
                        // catch.
                        Angle = 0.0;
                        res = null;
                    }
                    // Outputs are written in both branches; without an intersection they are zeros
                    // and an empty HPoint, but the computed angle is kept.
                    if (!res.HasValue)
                    {
                        this.Params.Outputs["X"] = 0;
                        this.Params.Outputs["Y"] = 0;
                        this.Params.Outputs["Angle"] = Angle;
                        this.Params.Outputs["Point"] = new HPoint();
                    }
                    else
                    {
                        
                        // GenCrossContourXld takes row then column, so Y is passed before X; 20 is
                        // the cross size and 0 its angle.
                        HOperatorSet.GenCrossContourXld(out HObject ho_Result, res.Value.Y, res.Value.X, 20, 0);
                        Record.AddXld( ho_Result,true);

                        this.Params.Outputs["X"] = res.Value.X;
                        this.Params.Outputs["Y"] = res.Value.Y;
                        this.Params.Outputs["Angle"] = Angle;
                        this.Params.Outputs["Point"] = new HPoint(res.Value.X, res.Value.Y, 0);
                    }
                        
                }

                
                try
                {
                    this.OutputImage = this.InputImage;
                }
                catch (Exception ex)
                {
                    Msg = "生成OutputImage失败,原因是:" + ex.ToString();
                    Result = false;
                    return;
                }

                // If Msg already holds the timeout text at this point, the run fails regardless of
                // the intersection check.
                if (Msg == "运行超时")
                {
                    Result = false;
                    return;
                }
  

                // Result becomes false when the found or not-found outcome contradicts the
                // expectation flag; when they agree, Result is left unchanged here.
                if (IsIntersect&&!res.HasValue)
                {
                    Msg = "两条线段没有交点";
                    Result = false;
                }
                else if (!IsIntersect && res.HasValue)
                {
                    Msg = "两条线段有交点";
                    Result = false;
                }
                return;

            }
            catch (Exception ex)
            {
                Msg = "运行失败,原因是:" + ex.ToString().TrimEnd();
                this.OutputImage = null;


                Result = false;
                return;
            }
            finally
            {
                // Runs on every exit path, including the early returns and the outer catch.
                bCompleted = true;
            }
        }
    }
}
