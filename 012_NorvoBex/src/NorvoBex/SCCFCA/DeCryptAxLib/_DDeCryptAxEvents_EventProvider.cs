/*
 * Supports the control's event interface: a sink class holding an advise cookie, and a provider
 * that looks up the matching connection point. The provider must be built with an object that
 * implements IConnectionPointContainer, or the constructor cast throws InvalidCastException.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NorvoBex.SCCFCA.DeCryptAxLib
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DDeCryptAxEvents_SinkHelper : _DDeCryptAxEvents
    {
        public int m_dwCookie = 0;

        internal _DDeCryptAxEvents_SinkHelper()
        {
        }
    }

    internal sealed class _DDeCryptAxEvents_EventProvider : _DDeCryptAxEvents_Event, IDisposable
    {
        private IConnectionPoint m_ConnectionPoint;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        public _DDeCryptAxEvents_EventProvider(Object obj1)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)obj1;
        }
        
        /// <summary>
        /// Only suppresses finalization; it releases no connection point.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Until this runs, m_ConnectionPoint and m_aEventSinkHelpers stay null; it finds the
        /// connection point by the GUID built from the byte array.
        /// </summary>
        void Init()
        {
            IConnectionPoint cpLocal = null;
            byte[] aGuid = new byte[] {172, 170, 231, 63, 229, 150, 204, 72, 185, 126, 42, 112, 71, 46, 5, 250};
            Guid tmp_guid = new Guid(aGuid);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out cpLocal);
            m_ConnectionPoint = cpLocal;
            m_aEventSinkHelpers = new ArrayList();
        }
        
    }
}
