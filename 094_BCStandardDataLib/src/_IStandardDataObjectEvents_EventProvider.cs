/*
 * Bridges COM connection-point events from a server object to .NET delegates. The constructor
 * stores the server's connection-point container, and the first add_ call resolves one connection
 * point from it. Each add_ call creates a sink helper that holds one delegate, advises it on that
 * point and keeps it in a shared list together with the cookie it got back. A remove_ call finds
 * the first helper of that event whose delegate equals the given one, unadvises it, and releases
 * the connection point once the list has been emptied. Dispose unadvises every helper that is
 * left, and all of these methods lock on the instance.
 */
namespace BCStandardDataLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Provides the add and remove pairs for each event of the event interface. Every pair uses the
    /// same list and the same connection point, so subscriptions to different events share one COM
    /// connection point.
    /// </summary>
    internal sealed class _IStandardDataObjectEvents_EventProvider : _IStandardDataObjectEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, which may run again after a full
        /// release, so it must stay valid for the provider's lifetime.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink helper per successful add_ call, kept in add order. It is null before the first
        /// add, after the last removal and after Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means the point has not been resolved yet or has been released. Each add_ method
        /// uses null as its cue to call Init, so this field and the helper list are set and cleared
        /// together.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from add_ methods while they hold the lock and only when the connection
        /// point is null. It resolves the point and starts an empty helper list, replacing any
        /// earlier one.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point;
            // The interface ID of the outgoing event interface. FindConnectionPoint takes it by
            // ref.
            Guid guid = new Guid(new byte[] { 
                0x7d, 0xaf, 0xec, 0x31, 2, 0xf5, 0xc5, 0x4c, 0xbd, 0x20, 0x63, 0x31, 0x95, 0x1d, 0xef, 0x4c
             });
            // If the container has no connection point for this ID, the call throws before either
            // field is assigned. Both fields then stay null, the add fails, and the next add tries
            // again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = (IConnectionPoint)point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnAttributeChanged(_IStandardDataObjectEvents_OnAttributeChangedEventHandler handler)
        {
            // The lock on the instance keeps add_, remove_ and Dispose from interleaving. Init
            // therefore runs at most once per lifetime of the connection point, and the list is
            // never changed concurrently.
            Monitor.Enter(this);
            try
            {
                // True on the first subscription and again on the first subscription after the
                // last handler was removed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Every subscription gets its own sink object and its own Advise call. Adding
                // three handlers makes three connections, and the server calls each of them
                // separately.
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the helper is never stored, so there is nothing to undo. The
                // connection point stays resolved for later adds.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                // The cookie identifies this connection, and remove_ and Dispose need it for
                // Unadvise.
                helper.m_dwCookie = pdwCookie;
                // Only this event's delegate field is set. The helper's other event fields stay
                // null, so this helper matches only remove_OnAttributeChanged.
                helper.m_OnAttributeChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnAttributeChanged(_IStandardDataObjectEvents_OnAttributeChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means nothing is subscribed. Removing then does nothing, and so does
                // removing a handler that was never added.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read before any removal. The loop breaks right after RemoveAt, so
                    // the shifted indices are never visited.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Delegates are equal when they have the same method and target. A null
                        // handler never matches, so a helper added with null is unadvised only by
                        // Dispose. If the same handler was added twice, this call removes only the
                        // earlier helper, and a second call removes the other.
                        if ((helper.m_OnAttributeChangedDelegate != null) && helper.m_OnAttributeChangedDelegate.Equals(handler))
                        {
                            // The helper leaves the list before Unadvise. If Unadvise throws, the
                            // helper is already gone, the exception propagates and the connection
                            // point is kept.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count was taken before RemoveAt, so a value of 1 means the list is
                            // now empty. For example, with two helpers the first removal sees 2
                            // and keeps the point, and the second sees 1 and releases it.
                            if (count <= 1)
                            {
                                // Releases the runtime's wrapper for the connection point.
                                // Clearing both fields makes the next add_ call run Init again.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same pattern as add_OnAttributeChanged, with only the OnBeforeSeal field set
        /// on the new helper.
        /// </summary>
        public void add_OnBeforeSeal(_IStandardDataObjectEvents_OnBeforeSealEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // A new helper is created even when this handler is already subscribed, so
                // duplicate subscriptions each receive the event.
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnBeforeSealDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnBeforeSeal(_IStandardDataObjectEvents_OnBeforeSealEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The list being null and the connection point being null go together, so checking
                // the list is enough to guard the loop.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers that were added for other events have this field null and are
                        // skipped, even though they sit in the same list.
                        if ((helper.m_OnBeforeSealDelegate != null) && helper.m_OnBeforeSealDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count covers the helpers of every event. With one OnBeforeSeal and
                            // one OnBeforeSign helper, removing the seal handler sees 2, and the
                            // point stays open for the sign handler.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same lazy-init and advise sequence as the other add_ methods, with the OnBeforeSign
        /// field set.
        /// </summary>
        public void add_OnBeforeSign(_IStandardDataObjectEvents_OnBeforeSignEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                // The helper is handed to the server before its delegate is assigned. An event the
                // server fires in that short gap finds the field still null.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_OnBeforeSignDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnBeforeSign(_IStandardDataObjectEvents_OnBeforeSignEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A remove_ call after Dispose lands here, because Dispose nulls the list.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnBeforeSignDelegate != null) && helper.m_OnBeforeSignDelegate.Equals(handler))
                        {
                            // RemoveAt at index i shifts later helpers down, which is harmless
                            // because the loop breaks right after.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The connection point is released only when the whole shared list has
                            // been emptied, not when this event has no handlers left.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnHandDrawn by the same steps as the other add_ methods. The lock is
        /// released in finally even when Init or Advise throws.
        /// </summary>
        public void add_OnHandDrawn(_IStandardDataObjectEvents_OnHandDrawnEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // This is the only event field set on this helper.
                helper.m_OnHandDrawnDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnHandDrawn(_IStandardDataObjectEvents_OnHandDrawnEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is read once for the loop bound. Nothing else changes the list during
                    // the scan because the lock is held.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The first equal OnHandDrawn delegate in add order is the one removed.
                        if ((helper.m_OnHandDrawnDelegate != null) && helper.m_OnHandDrawnDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Pre-removal count of 1 means the last helper of any event has just
                            // gone.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnSelectSeal. A failure in Init or Advise leaves the list as it was.
        /// </summary>
        public void add_OnSelectSeal(_IStandardDataObjectEvents_OnSelectSealEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Stores the delegate the helper will call when the server raises OnSelectSeal.
                helper.m_OnSelectSealDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnSelectSeal(_IStandardDataObjectEvents_OnSelectSealEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Removing with no subscriptions, or after the last release, does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only helpers whose OnSelectSeal field is set and equal to the handler
                        // can match.
                        if ((helper.m_OnSelectSealDelegate != null) && helper.m_OnSelectSealDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Releases the connection point only when this removal emptied the
                            // list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnSelectHandSign with its own helper and cookie.
        /// </summary>
        public void add_OnSelectHandSign(_IStandardDataObjectEvents_OnSelectHandSignEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // The helper is stored only after Advise has succeeded, so every listed helper has
                // a valid cookie.
                helper.m_OnSelectHandSignDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnSelectHandSign(_IStandardDataObjectEvents_OnSelectHandSignEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A null list means Init has not run or everything was released, and then there is
                // nothing to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // A null handler or an unmatched handler leaves the list unchanged.
                        if ((helper.m_OnSelectHandSignDelegate != null) && helper.m_OnSelectHandSignDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // For example, a single remaining OnSelectHandSign helper gives a
                            // count of 1, so the point is released and both fields are nulled.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnSealSelected. Init runs here if no connection point is currently held.
        /// </summary>
        public void add_OnSealSelected(_IStandardDataObjectEvents_OnSealSelectedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only the OnSealSelected field of this helper is non-null.
                helper.m_OnSealSelectedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnSealSelected(_IStandardDataObjectEvents_OnSealSelectedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The check happens under the lock, so Dispose cannot null the list between the
                // check and the loop.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The match uses delegate equality, not reference identity, so an equal
                        // delegate built later still removes the subscription.
                        if ((helper.m_OnSealSelectedDelegate != null) && helper.m_OnSealSelectedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The point is kept while helpers for other events remain in the list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnGetLogInfo through a dedicated advised helper.
        /// </summary>
        public void add_OnGetLogInfo(_IStandardDataObjectEvents_OnGetLogInfoEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // The delegate is kept alive by the helper, which the list keeps alive until it is
                // removed.
                helper.m_OnGetLogInfoDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnGetLogInfo(_IStandardDataObjectEvents_OnGetLogInfoEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // A removal that arrives after Dispose ends here and does nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Only the earliest matching helper is unadvised on each call.
                        if ((helper.m_OnGetLogInfoDelegate != null) && helper.m_OnGetLogInfoDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count was taken before removal, so 1 here means the list is now
                            // empty.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnGetSignTime by the same lazy-init, Advise and store sequence.
        /// </summary>
        public void add_OnGetSignTime(_IStandardDataObjectEvents_OnGetSignTimeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Assigns the delegate the helper will forward OnGetSignTime to.
                helper.m_OnGetSignTimeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnGetSignTime(_IStandardDataObjectEvents_OnGetSignTimeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // With no list there are no cookies to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers from other events have a null OnGetSignTime field and cannot
                        // match.
                        if ((helper.m_OnGetSignTimeDelegate != null) && helper.m_OnGetSignTimeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The release happens only when this was the last helper in the shared
                            // list.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes to OnVerifyResult. Repeated calls with the same handler add separate
        /// connections.
        /// </summary>
        public void add_OnVerifyResult(_IStandardDataObjectEvents_OnVerifyResultEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _IStandardDataObjectEvents_SinkHelper helper = new _IStandardDataObjectEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only OnVerifyResult is wired on this helper.
                helper.m_OnVerifyResultDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnVerifyResult(_IStandardDataObjectEvents_OnVerifyResultEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // The null guard makes a late remove_ after release or Dispose a no-op.
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // The first equal OnVerifyResult delegate is unadvised, and any later
                        // duplicates stay subscribed.
                        if ((helper.m_OnVerifyResultDelegate != null) && helper.m_OnVerifyResultDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Example: three helpers in total give a count of 3, so removing one
                            // keeps the point with two helpers left.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object is not a connection-point container.
        /// No COM call is made here, because the point is looked up on the first add_.
        /// </summary>
        public _IStandardDataObjectEvents_EventProvider(object pConnectionPointContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Unadvises every sink, releases the connection point and suppresses finalization. A failing
        /// Unadvise, say of a server that is gone, is ignored.
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as add_ and remove_, so no subscription can change during
            // teardown.
            Monitor.Enter(this);
            try
            {
                // Null means nothing is subscribed or everything is already released, so a second
                // Dispose only suppresses finalization.
                if (this.m_ConnectionPoint != null)
                {
                    // The list is non-null whenever the connection point is, because Init sets
                    // both and every release clears both.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _IStandardDataObjectEvents_SinkHelper helper = (_IStandardDataObjectEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        // Helpers are unadvised in add order. If Unadvise throws, the loop stops,
                        // and the remaining helpers, the release and the nulling are all skipped,
                        // so both fields keep their values.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
            // Runs after the lock is released, whether or not the teardown threw.
            GC.SuppressFinalize(this);
        }
    }
}
