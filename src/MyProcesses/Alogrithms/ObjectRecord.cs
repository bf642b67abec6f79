/*
 * Gathers image objects from a tool run into two concatenated sets, OK and NG. Both sets start as
 * empty objects so that appending always has a target. MsgRecord adds parallel tuples of message,
 * result flag, row and column for each call. ChangeAll2False moves everything into NG.
 */
using HalconDotNet;
using System;

namespace MyProcesses.Alogrithms
{
    /// <summary>
    /// 工具记录:OK 的区域和轮廓在 RecordObject_OK,其余在 RecordObject_NG
    /// </summary>
    public class ObjectRecord : IDisposable
    {
        public HObject RecordObject_OK;
        public HObject RecordObject_NG;

        public ObjectRecord(HObject obj = null)
        {
            HOperatorSet.GenEmptyObj(out RecordObject_OK);
            HOperatorSet.GenEmptyObj(out RecordObject_NG);
            if (obj != null)
            {
                AddRecord(obj);
            }
        }

        /// <summary>
        /// Behaves the same as AddRecord, because XLDs and regions go into the same sets.
        /// </summary>
        public void AddXld(HObject xld, bool ok = true)
        {
            AddRecord(xld, ok);
        }

        public void AddRecord(HObject region, bool ok = true)
        {
            if (ok)
            {
                // ConcatObj returns a new object, which replaces the stored reference.
                RecordObject_OK = RecordObject_OK.ConcatObj(region);
            }
            else
            {
                RecordObject_NG = RecordObject_NG.ConcatObj(region);
            }
        }

        /// <summary>
        /// The base version ignores msg, row and column and stores only the object.
        /// </summary>
        public virtual void AddRecord(string msg, HTuple row, HTuple column, HObject obj, bool ok = true)
        {
            AddRecord(obj, ok);
        }

        /// <summary>
        /// 所有记录标为NG
        /// </summary>
        public virtual void ChangeAll2False()
        {
            // After this, NG holds its earlier objects followed by the former OK ones, and OK is
            // empty again.
            RecordObject_NG = RecordObject_NG.ConcatObj(RecordObject_OK);
            HOperatorSet.GenEmptyObj(out RecordObject_OK);
        }

        public void Dispose()
        {
            RecordObject_OK?.Dispose();
            RecordObject_NG?.Dispose();
        }
    }

    /// <summary>
    /// 带文字的记录:Msg、Result、Column、Row 每条记录一项,长度相同
    /// </summary>
    public class MsgRecord : ObjectRecord
    {
        public HTuple Msg = new HTuple();
        public HTuple Result = new HTuple();
        public HTuple Column = new HTuple();
        public HTuple Row = new HTuple();

        public MsgRecord(HObject obj = null) : base(obj)
        {
        }

        public override void AddRecord(string msg, HTuple row, HTuple column, HObject obj, bool ok = true)
        {
            // The base call files the object, and then each tuple is extended. Msg and Result gain
            // one entry, while Row and Column gain whatever the passed tuples hold.
            base.AddRecord(msg, row, column, obj, ok);
            Msg = Msg.TupleConcat(msg);
            Result = Result.TupleConcat(ok ? 1 : 0);
            Column = Column.TupleConcat(column);
            Row = Row.TupleConcat(row);
        }

        public override void ChangeAll2False()
        {
            base.ChangeAll2False();
            // The flags are replaced by zeros of the same length, so [1, 0, 1] becomes [0, 0, 0].
            Result = new HTuple(new double[Result.Length]);
        }
    }
}
