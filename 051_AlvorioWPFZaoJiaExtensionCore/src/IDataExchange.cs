using Alvorio.WPF.ZaoJia.ExtensionCore.Events;
using System;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    /// <summary>
    /// 数据交换接口
    /// </summary>
    public interface IDataExchange
    {
        /// <summary>
        /// 初始化页面数据
        /// </summary>
        /// <param name="DataContext"></param>
        void DataExchange(object DataContext);

        /// <summary>
        /// 数据交互回调
        /// </summary>
        Action<HandleCallbackEventArgs> DataExchangeCallBack { get; set; }
    }
}
