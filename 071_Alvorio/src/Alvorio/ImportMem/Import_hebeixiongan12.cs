/*
 * After the base import of a unit with Lb 3, it sets "mxmc" to the project, parent and unit names
 * joined by "#". Each ListDwhz row whose Fylb is one of four categories then gets code, name and
 * unit price copied from that category's gc.DicData keys ending in 12, 11 and 13. Rows with any
 * other Fylb are left unchanged.
 */
namespace Alvorio.ImportMem
{
	using DataBaseInterFace.Model;
	using System.Runtime.CompilerServices;

	public class Import_hebeixiongan12 : Import
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InitDelayData(Dwgc gc)
		{
			base.InitDelayData(gc);
			if (gc.Lb != 3)
			{
				return;
			}
			// For example, project "P", parent "Q" and unit "R" give "P#Q#R".
			gc.DicData["mxmc"] = gc.xmParent.Xmxx.Mc + "#" + gc.Parent.Mc + "#" + gc.Mc;
			foreach (QingBiaoData item in gc.ListDwhz)
			{
				// The gc.DicData indexer throws if the key for the matched category is absent, so
				// those three keys must exist for every category that appears.
				if (item.Fylb == "syqffy")
				{
					item.DicData["shedPrjEqismCode"] = gc.DicData["syqswzc12"];
					item.DicData["shedPrjEqismName"] = gc.DicData["syqswzc11"];
					item.DicData["shedPrjEqismUnitPrice"] = gc.DicData["syqswzc13"];
				}
				else if (item.Fylb == "ajzffy")
				{
					item.DicData["shedPrjEqismCode"] = gc.DicData["ajzfswzc12"];
					item.DicData["shedPrjEqismName"] = gc.DicData["ajzfswzc11"];
					item.DicData["shedPrjEqismUnitPrice"] = gc.DicData["ajzfswzc13"];
				}
				else if (item.Fylb == "dyqffy")
				{
					item.DicData["shedPrjEqismCode"] = gc.DicData["dyqffswzc12"];
					item.DicData["shedPrjEqismName"] = gc.DicData["dyqffswzc11"];
					item.DicData["shedPrjEqismUnitPrice"] = gc.DicData["dyqffswzc13"];
				}
				else if (item.Fylb == "bfjtflfy")
				{
					item.DicData["shedPrjEqismCode"] = gc.DicData["bfjtflswzc12"];
					item.DicData["shedPrjEqismName"] = gc.DicData["bfjtflswzc11"];
					item.DicData["shedPrjEqismUnitPrice"] = gc.DicData["bfjtflswzc13"];
				}
			}
		}
	}
}
