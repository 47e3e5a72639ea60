// Own code no part holds: the MIS framework's row keyed by its RowGuid column, written from 011's
// calls. Without a guid it is a new row with a new RowGuid.
using System;

namespace Alvorio.MisBizLogic2.Data
{
    public class MisGuidRow : CommonDataRow
    {
        public MisGuidRow(string TableName)
            : base(TableName, "RowGuid", Guid.NewGuid().ToString())
        {
        }

        public MisGuidRow(string TableName, string RowGuid)
            : base(TableName, "RowGuid", RowGuid)
        {
        }

        /// <summary>The row's RowGuid column.</summary>
        public string RowGuid
        {
            get { return System.Convert.ToString(this["RowGuid"]); }
            set { this["RowGuid"] = value; }
        }
    }
}
