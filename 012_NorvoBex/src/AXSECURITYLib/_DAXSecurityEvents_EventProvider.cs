/*
 * Connects to a COM object's event connection point and tears down its event subscriptions. The
 * constructor only stores the object as an IConnectionPointContainer. Init then looks up the
 * connection point and creates the helper list. The finalizer unadvises each helper's m_dwCookie
 * and releases the point.
 */
namespace AXSECURITYLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DAXSecurityEvents_SinkHelper : _DAXSecurityEvents
    {
        /// <summary>
        /// Cookie the finalizer hands to Unadvise for this helper.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Prevents a default instance of the _DAXSecurityEvents_SinkHelper class from being
        /// created.
        /// </summary>
        internal _DAXSecurityEvents_SinkHelper() { }
    }

    internal sealed partial class _DAXSecurityEvents_EventProvider : _DAXSecurityEvents_Event, IDisposable
    {
        private ArrayList m_aEventSinkHelpers;

        // Connection point
        private IConnectionPoint m_ConnectionPoint;

        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Any exception, such as one from Unadvise, is swallowed. It skips the remaining helpers
        /// and the release but never escapes the finalizer.
        /// </summary>
        ~_DAXSecurityEvents_EventProvider()
        {
            Monitor.Enter(this);
            try
            {
                // Init sets the point and then the list with nothing in between, so a non-null
                // point means the list exists.
                if (m_ConnectionPoint != null)
                {
                    // Release all of the clients
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        // Get the helper
                        _DAXSecurityEvents_SinkHelper helper =
                        (_DAXSecurityEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        // UnAdvise for the client
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }

                    // Release the connection point
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public _DAXSecurityEvents_EventProvider(object obj1)
            : base()
        {
            // Throws InvalidCastException if obj1 lacks IConnectionPointContainer; no lookup
            // happens yet.
            m_ConnectionPointContainer = (IConnectionPointContainer)obj1;
        }

        private void Init()
        {
            IConnectionPoint tmp = null;

            byte[] bytes = new byte[] {235, 102, 68, 137, 71, 164, 109, 70, 136, 210, 147, 66, 174, 64, 186, 206};

            Guid g = new Guid(bytes);
            // If this throws, m_ConnectionPoint stays null and the finalizer does nothing.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new ArrayList();
        }
    }
}
