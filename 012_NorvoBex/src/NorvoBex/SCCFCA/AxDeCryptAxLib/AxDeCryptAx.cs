/*
 * Hosts a COM control with a fixed CLSID on a Windows Forms surface as an AxHost. AttachInterfaces
 * casts the created control to _DDeCryptAx and stores it in ocx, and CreateSink connects an event
 * sink through a ConnectionPointCookie. Each public method forwards to ocx, so all of them depend
 * on attachment having succeeded.
 */
using System;
using System.ComponentModel;
using Axhost = System.Windows.Forms.AxHost;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NorvoBex.SCCFCA.AxDeCryptAxLib
{
    using NorvoBex.SCCFCA.DeCryptAxLib;

    [DesignTimeVisible(true), Axhost.Clsid("{F87E0652-4EF7-403E-802C-1BAF0A74920A}")]
    public class AxDeCryptAx : Axhost
    {
        public AxDeCryptAx() : base("F87E0652-4EF7-403E-802C-1BAF0A74920A") { }
        protected override void AttachInterfaces()
        {
            try
            {
            	// A failed cast is swallowed and leaves ocx null, so each wrapper method later
            	// throws InvalidActiveXStateException instead.
            	this.ocx = (_DDeCryptAx) this.GetOcx();
            	
            }
            catch (Exception)
            {
            }
        }
        protected override void CreateSink()
        {
            try
            {
                // The cookie ties the multicaster to the control's _DDeCryptAxEvents connection
                // point; DetachSink uses that same cookie to disconnect.
                eventMulticaster = new AxDeCryptAxEventMulticaster(this);
                cookie = new Axhost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_DDeCryptAxEvents));
            }
            catch (Exception)
            {
            }
        }
        protected override void DetachSink()
        {
            try
            {
            	// If CreateSink failed, cookie is null and the exception raised here is swallowed.
            	cookie.Disconnect();
        
            }
            catch (Exception)
            {
            }
        }
        
        public virtual string GetCertFromTwiceEncryptedSK(string bstrEncryptedTwiceSymKey)
        {
            // Guards against use before the control is attached or after attachment failed.
            if ((this.ocx == null))
            {
                throw new Axhost.InvalidActiveXStateException("GetCertFromTwiceEncryptedSK", Axhost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCertFromTwiceEncryptedSK(bstrEncryptedTwiceSymKey);
        }
        
        public virtual string GetDeCryptSK(string strEncryptedSK)
        {
            if ((this.ocx == null))
            {
                throw new Axhost.InvalidActiveXStateException("GetDeCryptSK", Axhost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetDeCryptSK(strEncryptedSK);
        }
        
        public virtual string GetLastError()
        {
            if ((this.ocx == null))
            {
                throw new Axhost.InvalidActiveXStateException("GetLastError", Axhost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetLastError();
        }

        private Axhost.ConnectionPointCookie cookie;
        private AxDeCryptAxEventMulticaster eventMulticaster;
        private _DDeCryptAx ocx;
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxDeCryptAxEventMulticaster : _DDeCryptAxEvents
    {
        private AxDeCryptAx parent;
        public AxDeCryptAxEventMulticaster(AxDeCryptAx parent)        
        {
            this.parent = parent;
        }
    }        
}
