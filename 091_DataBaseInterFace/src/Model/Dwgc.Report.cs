namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Getters the CreatePdf plug-in's report writers (043) read, in the form of Bh and Mc: the DicData value under
    /// the member's name, or null when the unit has none.
    /// </summary>
    public partial class Dwgc
    {
        public string Ejlb
        {
            get { return DicData.ContainsKey("Ejlb") ? DicData["Ejlb"] : null; }
        }

        public string Lclx
        {
            get { return DicData.ContainsKey("Lclx") ? DicData["Lclx"] : null; }
        }

        public string IsConclude
        {
            get { return DicData.ContainsKey("IsConclude") ? DicData["IsConclude"] : null; }
        }

        public string IsGCXJ
        {
            get { return DicData.ContainsKey("IsGCXJ") ? DicData["IsGCXJ"] : null; }
        }

        // Further members of the newer unit record that 043's writers read; flags are "1" in DicData.
        public bool ISMAIN
        {
            get { return DicData.ContainsKey("ISMAIN") && DicData["ISMAIN"] == "1"; }
        }

        public bool isHasPrintData
        {
            get { return DicData.ContainsKey("isHasPrintData") && DicData["isHasPrintData"] == "1"; }
        }

        public int IsPrint
        {
            get { return DicData.ContainsKey("IsPrint") && DicData["IsPrint"] == "1" ? 1 : 0; }
        }

        public int Type
        {
            get { int t; return DicData.ContainsKey("Type") && int.TryParse(DicData["Type"], out t) ? t : 0; }
        }

        /// <summary>The unit's project kind, read by 071's region importer Import_shandongsjk20.</summary>
        public string GcType
        {
            get { return DicData.ContainsKey("GcType") ? DicData["GcType"] : null; }
        }

        public string Yxbz
        {
            get { return DicData.ContainsKey("Yxbz") ? DicData["Yxbz"] : null; }
        }

        public string Txlb
        {
            get { return DicData.ContainsKey("Txlb") ? DicData["Txlb"] : null; }
        }
    }
}
