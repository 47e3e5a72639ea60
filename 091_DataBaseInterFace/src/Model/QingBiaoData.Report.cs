using System.Collections.Generic;

namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Getters the CreatePdf plug-in's report writers (043) read, in the form of Gg and Bz (QingBiaoData.Region.cs):
    /// the DicData value under the member's name, or null (0 for amounts) when the record has none.
    /// </summary>
    public partial class QingBiaoData
    {
        public string Ex1
        {
            get { return DicData.ContainsKey("Ex1") ? DicData["Ex1"] : null; }
        }

        public string Id
        {
            get { return DicData.ContainsKey("Id") ? DicData["Id"] : null; }
        }

        public string PId
        {
            get { return DicData.ContainsKey("PId") ? DicData["PId"] : null; }
        }

        public string Parent_Id
        {
            get { return DicData.ContainsKey("Parent_Id") ? DicData["Parent_Id"] : null; }
        }

        public string ParentId
        {
            get { return DicData.ContainsKey("ParentId") ? DicData["ParentId"] : null; }
        }

        public string XmScode
        {
            get { return DicData.ContainsKey("XmScode") ? DicData["XmScode"] : null; }
        }

        public string Jldw
        {
            get { return DicData.ContainsKey("Jldw") ? DicData["Jldw"] : null; }
        }

        public string Xmlx
        {
            get { return DicData.ContainsKey("Xmlx") ? DicData["Xmlx"] : null; }
        }

        public string ExtField3
        {
            get { return DicData.ContainsKey("ExtField3") ? DicData["ExtField3"] : null; }
        }

        public string UniqueKey
        {
            get { return DicData.ContainsKey("UniqueKey") ? DicData["UniqueKey"] : null; }
        }

        public string Remark
        {
            get { return DicData.ContainsKey("Remark") ? DicData["Remark"] : null; }
        }

        public string QbID
        {
            get { return DicData.ContainsKey("QbID") ? DicData["QbID"] : null; }
        }

        public string PName
        {
            get { return DicData.ContainsKey("PName") ? DicData["PName"] : null; }
        }

        public string Dwdm
        {
            get { return DicData.ContainsKey("Dwdm") ? DicData["Dwdm"] : null; }
        }

        public string pid
        {
            get { return DicData.ContainsKey("pid") ? DicData["pid"] : null; }
        }

        public string Pid
        {
            get { return DicData.ContainsKey("Pid") ? DicData["Pid"] : null; }
        }

        public string Bb
        {
            get { return DicData.ContainsKey("Bb") ? DicData["Bb"] : null; }
        }

        public string XiangMuType
        {
            get { return DicData.ContainsKey("XiangMuType") ? DicData["XiangMuType"] : null; }
        }

        public string Fzjb1
        {
            get { return DicData.ContainsKey("Fzjb1") ? DicData["Fzjb1"] : null; }
        }

        public string Pfemc
        {
            get { return DicData.ContainsKey("Pfemc") ? DicData["Pfemc"] : null; }
        }

        public string OidParent
        {
            get { return DicData.ContainsKey("OidParent") ? DicData["OidParent"] : null; }
        }

        public string CalculateType
        {
            get { return DicData.ContainsKey("CalculateType") ? DicData["CalculateType"] : null; }
        }

        public string ZxrChildIds
        {
            get { return DicData.ContainsKey("ZxrChildIds") ? DicData["ZxrChildIds"] : null; }
        }

        public string Type
        {
            get { return DicData.ContainsKey("Type") ? DicData["Type"] : null; }
        }

        public string BelongChapter
        {
            get { return DicData.ContainsKey("BelongChapter") ? DicData["BelongChapter"] : null; }
        }

        public decimal HsHj
        {
            get { return DicData.ContainsKey("HsHj") ? Convert2Dec(DicData["HsHj"]) : 0; }
        }

        public decimal CsHj
        {
            get { return DicData.ContainsKey("CsHj") ? Convert2Dec(DicData["CsHj"]) : 0; }
        }

        // Further members of the newer record that 043's writers read. Flags are "1" in DicData (as IsConclude on
        // Dwgc); numbers parse from DicData, 0 when absent.
        public string Lbid
        {
            get { return DicData.ContainsKey("Lbid") ? DicData["Lbid"] : null; }
        }

        public string CodeType
        {
            get { return DicData.ContainsKey("CodeType") ? DicData["CodeType"] : null; }
        }

        public bool IsSg
        {
            get { return DicData.ContainsKey("IsSg") && DicData["IsSg"] == "1"; }
        }

        public bool IsParent
        {
            get { return DicData.ContainsKey("IsParent") && DicData["IsParent"] == "1"; }
        }

        public bool IsLevelData
        {
            get { return DicData.ContainsKey("IsLevelData") && DicData["IsLevelData"] == "1"; }
        }

        public bool IsPrint
        {
            get { return DicData.ContainsKey("IsPrint") && DicData["IsPrint"] == "1"; }
        }

        public bool BARK
        {
            get { return DicData.ContainsKey("BARK") && DicData["BARK"] == "1"; }
        }

        public int ChildrenLevel
        {
            get { return DicData.ContainsKey("ChildrenLevel") ? (int)Convert2Dec(DicData["ChildrenLevel"]) : 0; }
        }

        /// <summary>The kind of an "other item" record (QBType), stored in DicData as its name.</summary>
        public enum QBTYPE { ITEM, CSF }

        public QBTYPE QBType
        {
            get { return DicData.ContainsKey("QBType") && DicData["QBType"] == "CSF" ? QBTYPE.CSF : QBTYPE.ITEM; }
        }

        // DicData keys the writers name through these constants; their values are not in the repo: chosen as the
        // member's own name, as the getters above read theirs.
        public const string FIELD_XMC = "Xmc";
        public const string FIELD_SFZCF = "Sfzcf";

        // Sub-lists of a record that the writers only count (no import fills them): empty unless set.
        public List<QingBiaoData> CImg { get; set; } = new List<QingBiaoData>();
        public List<QingBiaoData> ListQBBgjy { get; set; } = new List<QingBiaoData>();
        public List<QingBiaoData> ListGljg { get; set; } = new List<QingBiaoData>();
        public List<QingBiaoData> ListRcjhzMx { get; set; } = new List<QingBiaoData>();

        // More members of the newer record that the pieces of 043's shared classes read (same forms as above).
        public string ParentBh
        {
            get { return DicData.ContainsKey("ParentBh") ? DicData["ParentBh"] : null; }
        }

        public string Qs
        {
            get { return DicData.ContainsKey("Qs") ? DicData["Qs"] : null; }
        }

        public string Byzd28
        {
            get { return DicData.ContainsKey("Byzd28") ? DicData["Byzd28"] : null; }
        }

        public string RcjParent
        {
            get { return DicData.ContainsKey("RcjParent") ? DicData["RcjParent"] : null; }
        }

        public string gstype
        {
            get { return DicData.ContainsKey("gstype") ? DicData["gstype"] : null; }
        }

        public string DwlId
        {
            get { return DicData.ContainsKey("DwlId") ? DicData["DwlId"] : null; }
        }

        public string Define
        {
            get { return DicData.ContainsKey("Define") ? DicData["Define"] : null; }
        }

        public string DmzMx
        {
            get { return DicData.ContainsKey("DmzMx") ? DicData["DmzMx"] : null; }
        }

        public string Mx
        {
            get { return DicData.ContainsKey("Mx") ? DicData["Mx"] : null; }
        }

        public string Sbhzlb
        {
            get { return DicData.ContainsKey("Sbhzlb") ? DicData["Sbhzlb"] : null; }
        }

        public string Bdh
        {
            get { return DicData.ContainsKey("Bdh") ? DicData["Bdh"] : null; }
        }

        public string Name
        {
            get { return DicData.ContainsKey("Name") ? DicData["Name"] : null; }
        }

        public int Flag
        {
            get { return DicData.ContainsKey("Flag") ? (int)Convert2Dec(DicData["Flag"]) : 0; }
        }

        public int OutLines
        {
            get { return DicData.ContainsKey("OutLines") ? (int)Convert2Dec(DicData["OutLines"]) : 0; }
        }

        public int Grade
        {
            get { return DicData.ContainsKey("Grade") ? (int)Convert2Dec(DicData["Grade"]) : 0; }
        }

        public int Sjcj
        {
            get { return DicData.ContainsKey("Sjcj") ? (int)Convert2Dec(DicData["Sjcj"]) : 0; }
        }

        public bool IsNumber
        {
            get { return DicData.ContainsKey("IsNumber") && DicData["IsNumber"] == "1"; }
        }

        public bool IsTotal
        {
            get { return DicData.ContainsKey("IsTotal") && DicData["IsTotal"] == "1"; }
        }

        public bool IsVisible
        {
            get { return DicData.ContainsKey("IsVisible") && DicData["IsVisible"] == "1"; }
        }

        public bool IsChecked
        {
            get { return DicData.ContainsKey("IsChecked") && DicData["IsChecked"] == "1"; }
        }
    }
}
