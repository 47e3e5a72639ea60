namespace DataBaseInterFace.Model
{
    // Classes of the newer data model that the region importers name only through nameof(...),
    // to get DicData key names; they carry just the members named.

    /// <summary>项目信息 (key names)</summary>
    public class Xmxx
    {
        public string Jsdw { get; set; }
    }

    /// <summary>Table 3-1 record (key names)</summary>
    public class QingBiaoData3_1
    {
        public string Bh3_1 { get; set; }
        public string Bj3_1 { get; set; }
        public string Bdj3_1 { get; set; }
        public string Bz3_1 { get; set; }
        public string FYxmid3_1 { get; set; }
        public string FYxmmc3_1 { get; set; }
        public string GG3_1 { get; set; }
        public string Hj3_1 { get; set; }
        public string SFQf3_1 { get; set; }
        public string Sl3_1 { get; set; }
        public string Unit3_1 { get; set; }
    }

    /// <summary>Table 5-1 record (key names)</summary>
    public class QingBiaoData5_1
    {
        public string Bj5_1 { get; set; }
        public string Bdj5_1 { get; set; }
    }

    /// <summary>
    /// DicData keys and values the region importers use by name: Y is the "yes" value (the same
    /// importer writes the literal "Y"/"N" beside it), sczb a key.
    /// </summary>
    public static class QbKey
    {
        public const string Y = "Y";
        public const string sczb = "sczb";
    }
}
