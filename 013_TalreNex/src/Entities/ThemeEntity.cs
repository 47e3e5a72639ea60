namespace TalreNex.Entities
{
    /// <summary>
    /// 主题实体
    /// </summary>
    public static class ThemeEntity
    {
        /// <summary>
        /// 主题类型名称
        /// </summary>
        public static string ThemeType;
        /// <summary>
        /// 主题的配置文件
        /// </summary>
        public static ThemeConfig ThemeConfig;
        /// <summary>
        /// 主题字体
        /// </summary>
        public static string FontFamily = "微软雅黑";

        /// <summary>
        /// Runs once before first use of ThemeEntity, so ThemeConfig is never null on first read.
        /// ThemeType gets no value here and stays null until assigned.
        /// </summary>
        static ThemeEntity()
        {
            // Any code may later replace this shared instance; readers holding the old reference
            // keep seeing the old values.
            ThemeConfig = new ThemeConfig();
        }
    }
    /// <summary>
    /// 主题配置类
    /// </summary>
    public class ThemeConfig
    {
        /// <summary>
        /// 主页属性
        /// </summary>
        public ThemeScreenProperty FrmScreen;
        /// <summary>
        /// 主页首桌面
        /// </summary>
        public ThemeProperty HomeDesk;
        /// <summary>
        /// 页签属性
        /// </summary>
        public ThemeProperty TabPage;
        /// <summary>
        /// 文件信息属性
        /// </summary>
        public ThemeProperty OneFileInfo;
        /// <summary>
        /// 蓝色按钮属性
        /// </summary>
        public ThemeProperty BlueButton;
        /// <summary>
        /// 首页属性
        /// </summary>
        public ThemeProperty HomePage;
        /// <summary>
        /// 步骤菜单属性
        /// </summary>
        public ThemeProperty StepMenu;
        /// <summary>
        /// 构造函数
        /// </summary>
        public ThemeConfig()
        {
            // Every section is created up front so callers can set or read properties like
            // ThemeConfig.TabPage.NormalBackColor without a null check. The string properties
            // inside each section still start as null.
            FrmScreen = new ThemeScreenProperty();
            HomeDesk = new ThemeProperty();
            TabPage = new ThemeProperty();
            OneFileInfo = new ThemeProperty();
            BlueButton = new ThemeProperty();
            HomePage = new ThemeProperty();
            // A section added to this class must also be created here, or reading it throws
            // NullReferenceException.
            StepMenu = new ThemeProperty();
        }
    }
    /// <summary>
    /// 主题属性
    /// </summary>
    public class ThemeProperty
    {
        /// <summary>
        /// 主题名
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 标题栏背景色
        /// </summary>
        public string PanTopColor { get; set; }
        /// <summary>
        /// 普通背景色
        /// </summary>
        public string NormalBackColor { get; set; }
        /// <summary>
        /// 悬停背景色
        /// </summary>
        public string HoverBackColor { get; set; }
        /// <summary>
        /// 选中背景色
        /// </summary>
        public string SelectedBackColor { get; set; }
        /// <summary>
        /// 前景色 - 普通
        /// </summary>
        public string NormalForeColor { get; set; }
        /// <summary>
        /// 前景色 - 悬停
        /// </summary>
        public string HoverForeColor { get; set; }
        /// <summary>
        /// 前景色 - 选中
        /// </summary>
        public string SelectedForeColor { get; set; }

        /// <summary>
        /// 边框颜色 - 普通
        /// </summary>
        public string NormalBorderColor { get; set; }
        /// <summary>
        /// 边框颜色 - 悬停
        /// </summary>
        public string HoverBorderColor { get; set; }

        /// <summary>
        /// 工具栏菜单项的前景色
        /// </summary>
        public string ToolBarItemForeColor { get; set; }
    }
    /// <summary>
    /// 主屏幕实体
    /// </summary>
    public class ThemeScreenProperty
    {
        /// <summary>
        /// 是否需要进度标签
        /// </summary>
        public string IsNeed { get; set; }

        /// <summary>
        /// 进度标签的字段颜色
        /// </summary>
        public string ProgFontColor { get; set; }

        /// <summary>
        /// 进度位置
        /// </summary>
        public string ProgLocation { get; set; }

        /// <summary>
        /// 进度长宽
        /// </summary>
        public string ProgSize { get; set; }

        /// <summary>
        /// 项目名位置
        /// </summary>
        public string PrjNameLocation { get; set; }
        /// <summary>
        /// 项目名字体颜色
        /// </summary>
        public string PrjNameFontColor { get; set; }

        /// <summary>
        /// 底部标题颜色
        /// </summary>
        public string BottomFontColor { get; set; }
        /// <summary>
        /// 区域名位置
        /// </summary>
        public string AreaLocation { get; set; }
        /// <summary>
        /// 区域名字体颜色
        /// </summary>
        public string AreaFontColor { get; set; }
        /// <summary>
        /// 版本名位置
        /// </summary>
        public string VersionLocation { get; set; }
        /// <summary>
        /// 版本文字颜色
        /// </summary>
        public string VersionFontColor { get; set; }
    }
}
