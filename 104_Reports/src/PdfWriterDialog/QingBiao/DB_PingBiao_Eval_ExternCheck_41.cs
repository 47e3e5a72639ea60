/*
 * Extends DB_PingBiao_Eval_ExternCheck with storage for a result table and a lookup table.
 */
using System.Collections;
using System.Data;
using System.Data.Common;
using Alvorio.PingBiao.QingBiao.Eco;

namespace PdfWriterDialog.QingBiao
{
    public partial class DB_PingBiao_Eval_ExternCheck_41 : DB_PingBiao_Eval_ExternCheck
    {
        private DataTable resultTable;

        /// <summary>
        /// Static, so every instance of this class shares the same table.
        /// </summary>
        private static Hashtable lookupCache;
    }
}
