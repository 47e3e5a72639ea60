/*
 * Reaches the control's event connection point through IConnectionPointContainer. The constructor
 * stores the container, and Init looks up the connection point by the events interface ID and
 * creates an empty list for sink helpers.
 */
namespace SOFSmartActiveXLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed class _DSOFSmartActiveXEvents_EventProvider : _DSOFSmartActiveXEvents_Event, IDisposable
    {
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        private IConnectionPointContainer m_ConnectionPointContainer;

        private void Init()
        {
            IConnectionPoint point = null;
            Guid eventsGuid = new Guid(new byte[] { 0xc3, 0x22, 0xa5, 7, 0xc6, 0xfb, 0x19, 0x4f, 0x99, 0x73, 0x4f, 0xbd, 0x22, 130, 0x85, 0x39 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DSOFSmartActiveXEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if container does not implement
            // IConnectionPointContainer, so construction fails at once rather than later in Init.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Only suppresses finalization; it does not release the connection point.
            GC.SuppressFinalize(this);
        }
    }
}
