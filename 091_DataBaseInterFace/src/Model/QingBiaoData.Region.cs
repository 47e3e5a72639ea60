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
    }
}
