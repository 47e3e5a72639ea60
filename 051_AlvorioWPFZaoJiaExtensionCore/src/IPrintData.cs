using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
     /// <summary>
     /// GetData picks a report by category name, while GetData_Complex picks it by report guid.
     /// </summary>
     public interface IPrintData
    {
        /// <summary>
        /// 设计模式
        /// </summary>
        bool IsNeedDesignReport();

        /// <summary>
        /// 设置系统参数
        /// </summary>
        void SetXm(object _PrintXM);

        /// <summary>
        /// 设置其它参数
        /// </summary>
        /// <param name="_isShowSoftInfo">是否显示计价软件信息</param>
        /// <param name="_isShowMessageAgain">是否需要自动弹出错误信息</param>
        void SetValue(bool? _isShowSoftInfo, bool? _isShowMessageAgain);

        /// <summary>
        /// 获取报表数据
        /// </summary>
        object GetData(object _Gc, string _CategoryName, string _FormName = "", string _Info = "");

        /// <summary>
        /// The optional names default to empty strings, so callers may pass only the project and
        /// report guid.
        /// </summary>
        object GetData_Complex(object _Gc, string _ReportGuid, string _FormName = "", string _Info = "");
    }


}
