/*
 * Adds a per-instance data table and a class-wide hashtable to the base check class.
 */
using System.Collections;
using System.Data;
using Alvorio.PingBiao.QingBiao.Eco;

namespace PdfWriterDialog.QingBiao
{
	public partial class DB_PingBiao_Eval_ExternCheck_40 : DB_PingBiao_Eval_ExternCheck
	{
		private DataTable evalTable;

		/// <summary>
		/// Static, so every instance of this class shares one hashtable.
		/// </summary>
		private static Hashtable sharedTable;
	}
}
