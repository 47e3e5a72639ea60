namespace AxXTXAppCOMLib
{
    using System;
    using System.Runtime.InteropServices;
    using XTXAppCOMLib;

    /// <summary>
    /// Written from its caller AxXTXApp (CreateSink and the RaiseOn* methods), in the form of the other
    /// multicasters: the sink handed to the component; it passes each key event on to the wrapper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxXTXAppEventMulticaster : _IXTXAppEvents
    {
        private AxXTXApp parent;

        public AxXTXAppEventMulticaster(AxXTXApp parent)
        {
            this.parent = parent;
        }

        public virtual void OnUsbkeyChange()
        {
            this.parent.RaiseOnOnUsbkeyChange(this.parent, new EventArgs());
        }

        public virtual void OnUsbkeyInsert()
        {
            this.parent.RaiseOnOnUsbkeyInsert(this.parent, new EventArgs());
        }

        public virtual void OnUsbkeyRemove()
        {
            this.parent.RaiseOnOnUsbkeyRemove(this.parent, new EventArgs());
        }
    }
}
