// Own code written for the build: the message bus 089's unit-summary windows send through; no part holds it.
// A message is a member of a message interface (IGcxfMessage.ReloadForeign); Send hands its name to every open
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

    public class MessageManager
    {
        private static readonly MessageManager instance = new MessageManager();

        public static MessageManager Instance()
        {
            return instance;
        }

        public void Send<T>(Expression<Func<T, object>> message)
        {
            System.Linq.Expressions.Expression body = message.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            string name = ((MemberExpression)body).Member.Name;
            if (Application.Current == null)
                return;
            foreach (var receiver in Application.Current.Windows.OfType<global::Interface.IMessage>().ToList())
                receiver.ReceiveMessage(Tuple.Create(name, (object)null));
        }
    }
}
