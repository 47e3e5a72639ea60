/*
 * Uses the same conversion routing as BZGL but is registered with "3" as the fourth AreaIdent
 * value. It overrides no import check, so QDImportCheck comes from QDCommon. Without ExtFile it
 * uses the base conversion. With ExtFile it prefers a ten-string overload on tp and otherwise
 * falls back to a five-argument call.
 */
using Alvorio.ZTB.QingBiao.Common;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace Alvorio.ZTB.QingBiao.DQImplementation._0
{
	[AreaIdent("0", "", "", "3", "", "")]
	internal class BZSL : QDCommon
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
		{
			if (ExtFile == null)
			{
				base.ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName);
				return;
			}
			MethodInfo method = tp.GetMethod("ConvertXML2PDF", new Type[10]
			{
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string),
				typeof(string)
			});
			if (method != null)
			{
				// Only ExtFile[0] is passed, so an empty array throws IndexOutOfRangeException
				// here. The final "" fills the tenth string slot.
				object[] args = new object[10]
				{
					"0",
					XMLPath,
					SMPDFFile,
					CoverPDFFile,
					OutPDF,
					XMType,
					BiaoDuanType,
					AreaName,
					ExtFile[0],
					""
				};
				method.Invoke(obj, args);
			}
			else
			{
				// This fallback passes just "0" and the four file paths, relying on tp having
				// exactly one public method of this name.
				method = tp.GetMethod("ConvertXML2PDF");
				object[] args2 = new object[5]
				{
					"0",
					XMLPath,
					SMPDFFile,
					CoverPDFFile,
					OutPDF
				};
				method.Invoke(obj, args2);
			}
		}
	}
}
