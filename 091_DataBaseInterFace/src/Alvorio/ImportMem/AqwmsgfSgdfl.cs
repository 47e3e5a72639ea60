namespace Alvorio.ImportMem
{
    /// <summary>
    /// A rate row of the newer model's safety/civilised-construction fee table, as 071's region importer
    /// Import_shandongsjk20 builds it (InitialGdFl: Xmlb, Fl, Jsfs, Zy) and looks it up (doFlData: Gclx, Dq, Mc); its pieces
    /// name it from their own namespace.
    /// </summary>
    public class AqwmsgfSgdfl
    {
        public string Xmlb { get; set; }
        public decimal Fl { get; set; }
        public string Jsfs { get; set; }
        public string Zy { get; set; }
        public string Gclx { get; set; }
        public string Dq { get; set; }
        public string Mc { get; set; }
    }
}
