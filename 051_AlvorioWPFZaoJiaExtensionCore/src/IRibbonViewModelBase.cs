/*
 * Declares one read-write callback property that takes HandleCallbackEventArgs and that the caller
 * can assign.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore.Events;

namespace Alvorio.WPF.ZaoJia.ExtensionCore
{
    public interface IRibbonViewModelBase
    {
        Action<HandleCallbackEventArgs> DataExchangeCallBack { get; set; }
    }
}
