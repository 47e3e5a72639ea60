/*
 * Keeps a list of event subscriptions, each a target and handler method, and calls them by
 * reflection when the event is raised. The static constructor checks T once: it must be a delegate
 * taking (object, an EventArgs type) and returning void. Add records the delegate's target, method
 * and a WeakReference to the target. Remove drops entries by target and method. Raise calls a
 * snapshot of the list, then prunes entries whose target reports itself as no longer alive.
 */
namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;

    public sealed class FastSmartWeakEvent<T> where T: class
    {
        private readonly List<Subscription> _list = new List<Subscription>();

        /// <summary>
        /// Runs once per closed type T before its first use; a failed check surfaces as a
        /// TypeInitializationException wrapping the ArgumentException, and that T cannot be used
        /// afterwards.
        /// </summary>
        static FastSmartWeakEvent()
        {
            if (!typeof(T).IsSubclassOf(typeof(MulticastDelegate)))
            {
                throw new ArgumentException("T must be a delegate type");
            }
            MethodInfo methodInfo = typeof(T).GetMethod("Invoke");
            if (methodInfo == null)
            {
                throw new ArgumentException("the delegate signature must have only two arguments");
            }
            ParameterInfo[] parameters = methodInfo.GetParameters();
            if (parameters.Length != 2)
            {
                throw new ArgumentException("the delegate signature must have only two arguments");
            }
            if (parameters[0].ParameterType != typeof(object))
            {
                throw new ArgumentException("the first arguement of the delegate must be object");
            }
            ParameterInfo info2 = parameters[1];
            if (!typeof(EventArgs).IsAssignableFrom(info2.ParameterType))
            {
                throw new ArgumentException("the second argument of the delegate must inherit from EventArgs");
            }
            if (methodInfo.ReturnType != typeof(void))
            {
                throw new ArgumentException("the delegate need return void");
            }
        }

        public void Add(T eh)
        {
            Delegate @delegate = (Delegate)(object)eh;
            // The delegate's Target is cast to EventTarget, so a handler must be static (null
            // target) or defined on an EventTarget; any other target throws InvalidCastException
            // here.
            Subscription item = new Subscription((EventTarget)@delegate.Target, @delegate.Method, new WeakReference(@delegate.Target));
            this._list.Add(item);
        }

        private void CheckAndRemoveNotActiveElements()
        {
            // An entry is removed only when both conditions hold: the weak reference is dead, and
            // the stored target is null or its own IsAlive is false.
            this._list.RemoveAll(rm => !rm.WeakTarget.IsAlive && (rm.Target == null || !((EventTarget) rm.Target).IsAlive));
        }

        public void Remove(T eh)
        {
            Delegate @delegate = (Delegate)(object)eh;
            // Every entry matching both target and method is removed, so a handler added twice
            // goes away with one call; no match leaves the list unchanged.
            this._list.RemoveAll(rm => rm.Target == @delegate.Target && rm.Handler == @delegate.Method);
        }

        public void Raise(object sender, EventArgs e)
        {
            try
            {
                // Iterating over an array copy lets handlers call Add or Remove during the raise
                // without invalidating the enumeration.
                foreach (var subscription in this._list.ToArray())
                {
                    try
                    {
                        // A static handler has a null Target, and Invoke accepts that for static
                        // methods.
                        subscription.Handler.Invoke(subscription.Target, new object[]
                        {
                            sender,
                            e
                        });
                    }
                    catch (ArgumentException ex)
                    {
                        // Each handler has its own try block, so one failing handler does not stop
                        // the handlers after it.
                        Debugger.Break();
                    }
                    catch (TargetInvocationException ex2)
                    {
                        Debugger.Break();
                    }
                    catch (Exception ex3)
                    {
                        Debugger.Break();
                    }
                }
            }
            catch
            {
            }
            // Dead entries are pruned only here, after each raise; between raises the list can
            // still hold them.
            this.CheckAndRemoveNotActiveElements();
        }

        private struct Subscription
        {
            public readonly EventTarget Target;
            public readonly MethodInfo Handler;
            public readonly WeakReference WeakTarget;
            public Subscription(EventTarget target, MethodInfo method, WeakReference weakTarget)
            {
                this.Target = target;
                this.Handler = method;
                this.WeakTarget = weakTarget;
            }
        }
    }
}
