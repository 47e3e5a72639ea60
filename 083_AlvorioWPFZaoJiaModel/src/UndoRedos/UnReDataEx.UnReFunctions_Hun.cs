// Own code written for the build: the members of the undo record and of the check message that 065's undo steps
// (UnReFunctions_Hun) read and write; no part holds them. Only the members they use.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public partial class UnReDataEx
    {
        /// <summary>A record the province's undo steps make themselves, filling in its kind and data.</summary>
        public UnReDataEx()
        {
        }

        /// <summary>The kind of a province record: 42, 43, 47 special-fee changes, 44 a fee change, 45 a fee restore
        /// (the codes UnReFunctions_Hun dispatches on); 0 for the program's own records.</summary>
        public int ObjExLb;
        /// <summary>The value before and after the step: the record's OldValue and NewValue.</summary>
        public object OldData { get { return OldValue; } set { OldValue = value; } }
        public object NewData { get { return NewValue; } set { NewValue = value; } }
        /// <summary>The entries the step began with; the first one gives its direction.</summary>
        public List<UnReDataEx> listBegin;
        /// <summary>The fee value before and after the step.</summary>
        public double OldBsVal;
        public double NewBsVal;
        /// <summary>The operation of a begin entry (0 for a plain change; nothing shows other values).</summary>
        public int OperationLb;
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>The result of a project check (values chosen).</summary>
    public enum ProjectResultCode
    {
        None = 0,
        Success = 1
    }

    public partial class ExpandModel
    {
        /// <summary>The ribbon button whose check gave this message, and the check's result; not saved with the file.</summary>
        [NonSerialized]
        public string BtnId;
        [NonSerialized]
        public ProjectResultCode ResultCode;
    }
}
