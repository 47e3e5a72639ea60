using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// 数据源类型
    /// </summary>
    public enum ParameterType
    {
        Zhys = 0, //招投标已使用 Xm_Property
        Dwgc = 1, //安装广联达模型使用 Dwgc_Property
        ZaoJia_Property = 2 //费用汇总使用 ZaoJia_Property
    }


    /// <summary>
    /// 显示位置
    /// </summary>
    public enum ShowPlace
    {
        /// <summary>
        /// Places are powers of two, so one control can be declared for several tabs as flags.
        /// </summary>
        TabRg = 1, //工料机切换
        TabCl = 2, //费用切换
        TabJx = 4, //计算项切换
        TabJxf=8 //(计价费)计算项切换
    }

    /// <summary>
    /// Minimal form used when no display place, name or enable policy is needed.
    /// </summary>
    public interface IUserControl
    {
        void InitialData(object para, ParameterType tp);
    }

    public interface IUserControlComplex
    {
        void InitialData(object para, ParameterType tp);
        //显示位置
        ShowPlace showPlace { get; }
        //窗体显示控件名称
        string DisplayName { get; }
         //使用策略 
        EnableStyle IsEnable { get; }
    }
}
