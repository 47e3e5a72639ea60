namespace AlvorioWinLib.Common.Entity
{
    /// <summary>
    /// What a VIP/login check is about (missing own type, written from its callers). A struct:
    /// callers start from default(LoginParams) and set its fields.
    /// </summary>
    public struct LoginParams
    {
        public string ApplicationGuid;
        public string BiaoDuanBM;
        public string BiaoDuanName;
        public string CertSN;
        public string CertDW;
        public string VipCheckFunction;
        /// <summary>The area (XiaoQu) code of the bid section.</summary>
        public string AreaName;
        /// <summary>Kind of file checked: "1" bid file, "2" project registration form, "5" multi-data export.</summary>
        public string FileType;
        /// <summary>The file was made by the suite's own software.</summary>
        public bool IsAlvorioSoftWare;
        /// <summary>The edition the function needs (e.g. "专业版"); empty for any.</summary>
        public string EffectiveType;
        /// <summary>The check runs as a form opens (no login prompt first).</summary>
        public bool IsOpenForm;
    }
}
