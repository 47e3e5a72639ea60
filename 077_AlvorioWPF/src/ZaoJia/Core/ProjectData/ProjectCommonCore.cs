/*
 * Static state shared across the process: the Jjff, YgzJsfs and Gclb strings and several lists,
 * all set up by the static constructor before first use.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public partial class ProjectCommonCore
{
		public static string Jjff;
		public static List<ZaoJia_GC_Qdtz> ListQdtzCopy;
		public static List<ZaoJia_GC_QdGznr> ListQdGznrCopy;
		public static List<ZaoJia_GC_PerRCJ> ListPerRcjCopy;
		public static List<ZaoJia_GC_MbgjSl> LstMbgjSl;
		public static string YgzJsfs;
		public static string Gclb;
		public ProjectCommonCore()
		{
		}
		static ProjectCommonCore()
		{
			// An enum's hash code is its underlying value, so the default value 0 makes Jjff the
			// string "0".
			int value = default(EnumJJFF).GetHashCode();
			Jjff = value.ToString();
			// Every list starts empty rather than null, so callers can add items without null
			// checks.
			LstCzys = new List<ZaoJia_GC_Czysmxb>();
			LstBackupValue = new List<ZaoJia_GC_Backup>();
			ListQdtzCopy = new List<ZaoJia_GC_Qdtz>();
			ListQdGznrCopy = new List<ZaoJia_GC_QdGznr>();
			ListPerRcjCopy = new List<ZaoJia_GC_PerRCJ>();
			LstCopyGclJss = new List<ZaoJia_GC_Gcljss>();
			ListZhysCopy = new List<CostItem3>();
			LstMbgjSl = new List<ZaoJia_GC_MbgjSl>();
			YgzJsfs = Bootstrapper.StartupGuard.xgt(10744);
			Gclb = Bootstrapper.StartupGuard.xgt(82252);
		}
}
}
