// BasicDB members that 061's IxriRen forms call, written from those callers.
using System;
using System.Data;
using System.Linq;

namespace TorveRex.Bizlogic.@global
{
    public partial class BasicDB
    {
        /// <summary>The node is one of the technical nodes whose Word document is kept for the tech check
        /// (TechCheckNodeName lists them, separated by , ; or |).</summary>
        public bool ContainsTechCheckNodeName(string nodeName)
        {
            if (string.IsNullOrEmpty(TechCheckNodeName) || string.IsNullOrEmpty(nodeName))
            {
                return false;
            }
            return TechCheckNodeName.Split(new[] { ',', '，', ';', '；', '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(n => n.Trim() == nodeName.Trim());
        }

        /// <summary>The province edition code the area settings give (DQBasicInfo's column ProV).</summary>
        public string ProV { get; set; }

        /// <summary>Re-reads the area's and the template's settings for the tender file being made into a
        /// project (or, on closing the new-project window, for the project open).</summary>
        public void ReloadBasicInfoOnStepNew(string areaCode, string evalTempCode)
        {
            ReloadBasinInfo(areaCode, evalTempCode, true);
        }

        /// <summary>GetAllFileFilter without the flag (false).</summary>
        public string GetAllFileFilter(string[] codes)
        {
            return GetAllFileFilter(codes, false);
        }

        /// <summary>Address of the block chain's viewer of the member materials ("" when the area has none).</summary>
        public string BCShowZhiLiaoIP { get; set; }

        /// <summary>The record columns the template keeps in the project when records are picked (table
        /// ZiLiaoSaveItem of the basic database: FBCode, colType = material code, colName = column; the table
        /// name is chosen). Empty when the database has no such table.</summary>
        public DataView GetSaveItems(string useZBTempCode)
        {
            if (!TableExists("ZiLiaoSaveItem"))
            {
                return new DataTable().DefaultView;
            }
            return Query("select * from ZiLiaoSaveItem where FBCode=@key", useZBTempCode ?? "").DefaultView;
        }
    }
}
