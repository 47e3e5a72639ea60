/*
 * After the base import of a unit with Lb 3, it rewrites five ratio fields on every QingDan row in
 * both ListFbfx and ListCsxm. In each field "0" becomes "1", "3" becomes "2", and any other text
 * is kept. Because neither output is an input, running it twice gives the same result.
 */
namespace Alvorio.ImportMem
{
	using DataBaseInterFace.Model;
	using System.Runtime.CompilerServices;
	using System.Linq;

	public class Import_liaoning20 : Import
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitDelayData(Dwgc gc)
		{
			base.InitDelayData(gc);
			if (gc.Lb != 3)
			{
				return;
			}
			// Rows of other data types are skipped, but each QingDan row must carry all five keys
			// or the indexer throws.
			foreach (QingBiaoData item in from p in gc.ListFbfx
				where p.DataType == EnumDataType.QingDan
				select p)
			{
				item.DicData["syrclbfbl"] = ConvertBfbl(item.DicData["syrclbfbl"]);
				item.DicData["wzclbfbl"] = ConvertBfbl(item.DicData["wzclbfbl"]);
				item.DicData["rgclbfbl"] = ConvertBfbl(item.DicData["rgclbfbl"]);
				item.DicData["jxyybfbl"] = ConvertBfbl(item.DicData["jxyybfbl"]);
				item.DicData["zhclbfbl"] = ConvertBfbl(item.DicData["zhclbfbl"]);
			}
			foreach (QingBiaoData item2 in from p in gc.ListCsxm
				where p.DataType == EnumDataType.QingDan
				select p)
			{
				item2.DicData["syrclbfbl"] = ConvertBfbl(item2.DicData["syrclbfbl"]);
				item2.DicData["wzclbfbl"] = ConvertBfbl(item2.DicData["wzclbfbl"]);
				item2.DicData["rgclbfbl"] = ConvertBfbl(item2.DicData["rgclbfbl"]);
				item2.DicData["jxyybfbl"] = ConvertBfbl(item2.DicData["jxyybfbl"]);
				item2.DicData["zhclbfbl"] = ConvertBfbl(item2.DicData["zhclbfbl"]);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ConvertBfbl(string value)
		{
			// Comparison is by exact text, so values such as "0.0" or " 0" pass through unchanged.
			if (value == "0")
			{
				return "1";
			}
			if (value == "3")
			{
				return "2";
			}
			return value;
		}
	}
}
