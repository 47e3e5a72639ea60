using System;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore.Events;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// 转换VB数据相关接口
    /// </summary>
    public interface IConvertVBProject
    {
        /// <summary>
        /// 将A8框架工程全部数据都转换为MDB格式
        /// 文件路径后缀会加上 mdb
        /// </summary>
        /// <param name="strXmName">项目名称</param>
        /// <param name="strXmPath">项目路径</param>
        /// <param name="ShowProcess">是否显示进度条</param>
        /// <returns>转换后的MDB文件</returns>
        XmProject_Data ConvertXM(string strXmName, string strXmPath, bool ShowProcess = true);


        /// <summary>
        /// 将A8框架单位工程数据转换为MDB格式
        /// </summary>
        /// <param name="strDwgcPath">单位工程路径</param>
        /// <param name="bolXM">是否是从项目过来转换的 会影响弹出提示框</param>
        /// <param name="intProcess">当前进度条进度值</param>
        /// <param name="ShowProcess">是否显示进度条</param>
        /// <param name="ProcessLen">进度条总长度</param>
        /// <returns>转换完成后的MDB文件</returns>
        XmProject_Data ConvertDwgc(string strDwgcPath, bool bolXM = false, int intProcess = 0, bool ShowProcess = true, int ProcessLen = 100);
        
        /// <summary>
        /// 数据交互回调
        /// </summary>
        System.Action<HandleCallbackEventArgs> DataExchangeCallBack { get; set; }

    }
}
