/*
 * Manages COM connection-point advise cookies for the _DJITDSignEvents interface. The constructor
 * takes the COM object as an IConnectionPointContainer. Init looks up the connection point by
 * interface id and creates the list of sink helpers. Finalize, also reached through Dispose,
 * unadvises each helper's cookie and releases the connection point while holding a lock on this
 * object.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace JITDSIGNLib.QUAVINO {

    internal sealed class _DJITDSignEvents_EventProvider : _DJITDSignEvents_Event, IDisposable {

        /// <summary>
        /// The cast throws InvalidCastException if obj1 does not implement
        /// IConnectionPointContainer. The connection point itself is looked up later, in Init.
        /// </summary>
        public _DJITDSignEvents_EventProvider(Object obj1) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj1;
        }

        public void Dispose() {
            Finalize();
            GC.SuppressFinalize(this);
        }

        public void Finalize() {
            System.Threading.Monitor.Enter(this); 
            try {
                // m_ConnectionPoint and m_aEventSinkHelpers are both set only in Init. A non-null
                // connection point therefore means the list exists, so reading Count is safe.
                if (m_ConnectionPoint != null) {
                    int count = m_aEventSinkHelpers.Count;

                    for (int index = 0; index < count; index++) {
                        _DJITDSignEvents_SinkHelper sinkHelper = (_DJITDSignEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // If Unadvise throws, the exception ends the loop, skips ReleaseComObject
                        // and is swallowed by the catch.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (Exception) {
            }
            finally {            
                // Exiting in finally keeps the lock balanced even when cleanup throws.
                System.Threading.Monitor.Exit(this);
            }
        }

#region event listener
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint icp = null;
            // These 16 bytes form the interface id passed to FindConnectionPoint; Guid(byte[])
            // requires exactly 16.
            byte[] eventGuidValue={214, 238, 229, 180, 59, 134, 218, 64, 171, 29, 141, 230, 208, 13, 131, 75,};
            Guid eventGuid =  new Guid(eventGuidValue);
            m_ConnectionPointContainer.FindConnectionPoint(ref eventGuid, out icp);       
            m_ConnectionPoint = icp;
            m_aEventSinkHelpers = new ArrayList();
        }     
                
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        private IConnectionPointContainer m_ConnectionPointContainer;
#endregion        
    }

    /// <summary>
    /// Sink helper is used to receive connection point events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DJITDSignEvents_SinkHelper : _DJITDSignEvents {
        /// <summary>
        /// Cookie that Finalize passes to Unadvise; it starts at 0.
        /// </summary>
        public int m_dwCookie = 0;

        internal _DJITDSignEvents_SinkHelper() {
        }
    }

}
