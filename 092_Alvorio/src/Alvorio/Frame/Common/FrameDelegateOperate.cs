/*
 * A static hook point: other modules subscribe handlers to four events, and framework code calls
 * the FrameDelegateOperate_ methods to fetch a message count or message DataViews without
 * referencing those modules. Each event keeps its handlers in a private static delegate field
 * through explicit add and remove accessors. The calling methods invoke the field when anything is
 * subscribed. They turn the no-subscriber case and any exception into a neutral result, 0 or an
 * empty DataView, and log the exception. Because the fields are static, subscriptions last for the
 * application domain.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Alvorio.Frame.Common
{
    public class FrameDelegateOperate
    {
        /// <summary>
        /// Signature for a handler returning a count; only GetAnothMessageCount uses it.
        /// </summary>
        public delegate int DelegateGetAnothMessageCountHandle();
        static FrameDelegateOperate.DelegateGetAnothMessageCountHandle _GetAnothMessageCount;
        public static event FrameDelegateOperate.DelegateGetAnothMessageCountHandle GetAnothMessageCount
        {
            add
            {
                // Delegate.Combine builds a new multicast delegate, so several handlers can
                // subscribe. Remove drops the last matching occurrence and yields null once none
                // remain, which the callers treat as no subscriber.
                _GetAnothMessageCount = (FrameDelegateOperate.DelegateGetAnothMessageCountHandle)System.Delegate.Combine(_GetAnothMessageCount, value);
            }
            remove
            {
                _GetAnothMessageCount = (FrameDelegateOperate.DelegateGetAnothMessageCountHandle)System.Delegate.Remove(_GetAnothMessageCount, value);
            }
        }

        /// <summary>
        /// One handler signature returning a DataView, shared by the mail, wait-handle and general
        /// message events.
        /// </summary>
        public delegate System.Data.DataView DelegateGetAnothMessageHandle();
        static FrameDelegateOperate.DelegateGetAnothMessageHandle _GetAnothMailMessage;
        public static event FrameDelegateOperate.DelegateGetAnothMessageHandle GetAnothMailMessage
        {
            add
            {
                _GetAnothMailMessage = (FrameDelegateOperate.DelegateGetAnothMessageHandle)System.Delegate.Combine(_GetAnothMailMessage, value);
            }
            remove
            {
                _GetAnothMailMessage = (FrameDelegateOperate.DelegateGetAnothMessageHandle)System.Delegate.Remove(_GetAnothMailMessage, value);
            }
        }


        /// <summary>
        /// Same pattern as _GetAnothMailMessage, but in its own field so this event keeps separate
        /// subscribers.
        /// </summary>
        static FrameDelegateOperate.DelegateGetAnothMessageHandle _GetAnothWaitHandleMessage;
        public static event FrameDelegateOperate.DelegateGetAnothMessageHandle GetAnothWaitHandleMessage
        {
            add
            {
                _GetAnothWaitHandleMessage = (FrameDelegateOperate.DelegateGetAnothMessageHandle)System.Delegate.Combine(_GetAnothWaitHandleMessage, value);
            }
            remove
            {
                _GetAnothWaitHandleMessage = (FrameDelegateOperate.DelegateGetAnothMessageHandle)System.Delegate.Remove(_GetAnothWaitHandleMessage, value);
            }
        }

        static FrameDelegateOperate.DelegateGetAnothMessageHandle _GetAnothMessage;
        public static event FrameDelegateOperate.DelegateGetAnothMessageHandle GetAnothMessage
        {
            add
            {
                _GetAnothMessage = (FrameDelegateOperate.DelegateGetAnothMessageHandle)System.Delegate.Combine(_GetAnothMessage, value);
            }
            remove
            {
                _GetAnothMessage = (FrameDelegateOperate.DelegateGetAnothMessageHandle)System.Delegate.Remove(_GetAnothMessage, value);
            }
        }

        public static int FrameDelegateOperate_GetAnothMessageCount()
        {
            // With several subscribers, the multicast call returns only the last handler's result;
            // an exception in any handler stops the chain.
            if (_GetAnothMessageCount != null)
            {
                try
                {
                    return _GetAnothMessageCount();
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, so a failing subscriber yields 0
                    // instead of propagating.
                    LogOperate.WriteLog_WithDateTime("FrameDelegateOperate_GetAnothMessageCount()调用委托时失败：" + ex.ToString());
                    return 0;
                }
            }
            else
                return 0;
        }

        public static System.Data.DataView FrameDelegateOperate_GetAnothMailMessage()
        {
            if (_GetAnothMailMessage != null)
            {
                try
                {
                    return _GetAnothMailMessage();
                }
                catch (Exception ex)
                {
                    LogOperate.WriteLog_WithDateTime("FrameDelegateOperate_GetAnothMailMessage()调用委托时失败：" + ex.ToString());
                    // Returns a new empty DataView rather than null, so callers never need a null
                    // check.
                    return new System.Data.DataView();
                }
            }
            else
                return new System.Data.DataView();
        }
        public static System.Data.DataView FrameDelegateOperate_GetAnothWaitHandleMessage()
        {
            if (_GetAnothWaitHandleMessage != null)
            {
                try
                {
                    // As with the mail event, several subscribers return only the last handler's
                    // DataView.
                    return _GetAnothWaitHandleMessage();
                }
                catch (Exception ex)
                {
                    LogOperate.WriteLog_WithDateTime("FrameDelegateOperate_GetAnothWaitHandleMessage()调用委托时失败：" + ex.ToString());
                    return new System.Data.DataView();
                }
            }
            else
                return new System.Data.DataView();
        }

        public static System.Data.DataView FrameDelegateOperate_GetAnothMessage()
        {
            if (_GetAnothMessage != null)
            {
                try
                {
                    // Failures and the no-subscriber case both fall back to an empty DataView, as
                    // in the two methods above.
                    return _GetAnothMessage();
                }
                catch (Exception ex)
                {
                    LogOperate.WriteLog_WithDateTime("FrameDelegateOperate_GetAnothMessage()调用委托时失败：" + ex.ToString());
                    return new System.Data.DataView();
                }
            }
            else
                return new System.Data.DataView();
        }
    }

}
