// Own code written for the build: the message bus 089's unit-summary windows send through; no part holds it.
// A message is a member of a message interface (IGcxfMessage.ReloadForeign, IGchzMessage.SetReadOnly …); Send hands its name to every open
// window that receives messages (Interface.IMessage).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public interface IGcxfMessage
    {
        /// <summary>Reload what the issue window changed.</summary>
        bool ReloadForeign { get; }
    }

    public interface IGchzMessage
    {
        bool SetReadOnly { get; }
        bool CancelReadOnly { get; }
        bool LockCl { get; }
        bool CancelLockCl { get; }
        bool LockQd { get; }
        bool CancelLockQd { get; }
        bool MakeSecret { get; }
        bool ViewReadOnly { get; }
    }

    public class MessageManager
    {
        private static readonly MessageManager instance = new MessageManager();

        public static MessageManager Instance()
        {
            return instance;
        }

        public void Send<T>(Expression<Func<T, object>> message)
        {
            string name = HelperExtensions.GetMemberName(message);
            if (Application.Current == null)
                return;
            foreach (var receiver in Application.Current.Windows.OfType<global::Interface.IMessage>().ToList())
                receiver.ReceiveMessage(Tuple.Create(name, (object)null));
        }
    }
}
