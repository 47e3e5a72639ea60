namespace DataBaseInterFace.Model
{
    /// <summary>
    /// Getters the region importers (071) read, in the form of Mc and Dw: the DicData value, or
    /// null when the record has none.
    /// </summary>
    public partial class QingBiaoData
    {
        /// <summary>规格</summary>
        public string Gg
        {
            get { return DicData.ContainsKey("Gg") ? DicData["Gg"] : null; }
        }

        /// <summary>备注</summary>
        public string Bz
        {
            get { return DicData.ContainsKey("Bz") ? DicData["Bz"] : null; }
        }

        // Members of the newer record that the region importer Import_shandongsjk20 (071) reads: the DicData value under
        // the member's name; flags are "1", numbers parse (0 when absent).
        public int IntA2
        {
            get { return DicData.ContainsKey("IntA2") ? (int)Convert2Dec(DicData["IntA2"]) : 0; }
        }

        public bool Not选项_数据
        {
            get { return DicData.ContainsKey("Not选项_数据") && DicData["Not选项_数据"] == "1"; }
        }

        public decimal CsDj
        {
            get { return DicData.ContainsKey("CsDj") ? Convert2Dec(DicData["CsDj"]) : 0; }
        }

        public decimal HsDj
        {
            get { return DicData.ContainsKey("HsDj") ? Convert2Dec(DicData["HsDj"]) : 0; }
        }
    }
}
