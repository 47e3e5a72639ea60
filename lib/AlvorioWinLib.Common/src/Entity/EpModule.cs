namespace AlvorioWinLib.Common.Entity
{
    /// <summary>
    /// The rest of the menu module (009's ZLGLAdvEntity/EpModule.cs holds the form, icon, tooltip and
    /// binding members): the members the menu file's EpModule nodes, the home windows'
    /// OpenCustomForm/DoItemClick and 088's ModuleHelper, which merges the platform's application
    /// list into it, read besides.
    /// </summary>
    public partial class EpModule
    {
        /// <summary>Whether opening the module first closes the current form and project.</summary>
        public bool IfReplaceMainForm { get; set; }
        /// <summary>Shown in the offline (no network) list.</summary>
        public bool IfOutLine { get; set; }
        public bool IfUnLine { get; set; }
        /// <summary>Whether the tile shows its introduction text.</summary>
        public bool IfIntroduce { get; set; }
        /// <summary>Tile layout: "1" one title line, "2" two lines, "3" two lines with a download note.</summary>
        public string ButtonType { get; set; }
        /// <summary>"Up" or "Down": the tile's row.</summary>
        public string Location { get; set; }
        /// <summary>The dongle module whose expiry the function checks; empty for none.</summary>
        public string Senese5Zy { get; set; }
        /// <summary>The edition the function needs.</summary>
        public string EffectiveType { get; set; }

        // Filled from the platform's application list (ModuleHelper.ResetEpModulesByAppNew).
        public string ModuleType { get; set; }
        public string RelateCode { get; set; }
        public string IsUseLink { get; set; }
        public string ApplicationUrl { get; set; }
        public string Introduce { get; set; }
        public int OrderNum { get; set; }
        public bool IfVIP { get; set; }
        public bool IfShowVip { get; set; }
        public bool HideVipIcon { get; set; }
        public bool IsBeta { get; set; }
        public string isneedagree { get; set; }
        public string agreement { get; set; }
        public string ApplicationLoginMode { get; set; }
        public string viptype { get; set; }
        public string viplogo { get; set; }
        public string logocdnurl { get; set; }
        public string viplogocdnurl { get; set; }
        public string LogoInfo { get; set; }
        public string disPlatformguids { get; set; }
        public string applicationGuid { get; set; }
        public string ApplicationType { get; set; }
        public bool NeedLogin { get; set; }
    }
}
