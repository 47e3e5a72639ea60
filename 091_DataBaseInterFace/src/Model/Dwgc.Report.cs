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
    }
}
