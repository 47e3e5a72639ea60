// Own code written for the build: the view-model message that 046's Azfy09XsView posts when it closes with OK
// (new ViewModelEventArgs<object>(MessageAction.InitMxsj, parameter), then viewModel.PostMessage(receiver, e)), and
// the disposal helper its close paths call (IbidService.TryDispose(DataContext)). MessageAction's value is chosen.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.ViewModels
{
    public enum MessageAction
    {
        /// <summary>Load the chosen detail data (明细数据).</summary>
        InitMxsj = 1,
    }

    public class ViewModelEventArgs<T> : EventArgs
    {
        public ViewModelEventArgs(MessageAction action, T parameter)
        {
            Action = action;
            Parameter = parameter;
        }

        public MessageAction Action { get; private set; }
        public T Parameter { get; private set; }
    }

    /// <summary>A receiver of view-model messages: it keeps what it is sent, in order.</summary>
    public class MessageReceiver
    {
        public List<ViewModelEventArgs<object>> Received { get; } = new List<ViewModelEventArgs<object>>();

        public void Receive(ViewModelEventArgs<object> e)
        {
            Received.Add(e);
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Services
{
    public static class IbidService
    {
        /// <summary>Disposes the object when it is disposable.</summary>
        public static void TryDispose(object target)
        {
            IDisposable disposable = target as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}
