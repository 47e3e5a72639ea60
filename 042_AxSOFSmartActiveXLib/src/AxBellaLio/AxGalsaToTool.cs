/*
 * Hosts a COM control, created from the class id passed to the AxHost base constructor, as a
 * Windows Forms control whose methods forward straight to it. AttachInterfaces fills the ocx field
 * from GetOcx. Each public method checks that field first, throws InvalidActiveXStateException
 * named after itself while it is null, and otherwise returns the control's string unchanged.
 * CreateSink links an event sink to the control through a connection-point cookie, and DetachSink
 * breaks that link. All three overrides swallow every exception, so a failed cast or connection
 * shows up later, either as the null check firing or as no events arriving.
 */
namespace AxBellaLio {
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{0ae45442-a740-4beb-8b97-e8dea14a7c52}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxGalsaToTool : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed view of the running control. It is null until AttachInterfaces casts GetOcx to it,
        /// and it stays null if that cast throws.
        /// </summary>
        private BellaLio._DGalsaToTool ocx;
        
        private AxGalsaToToolEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Set only in CreateSink. If CreateSink failed before assigning it, Disconnect in
        /// DetachSink throws on null and that exception is swallowed as well.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The class id given here repeats the one in ClsidAttribute, and AxHost creates the
        /// control from this string, so the two must name the same class.
        /// </summary>
        public AxGalsaToTool() : 
                base("0ae45442-a740-4beb-8b97-e8dea14a7c52") {
        }

        /// <summary>
        /// index and strlic reach the control unchanged, and the returned string is handed back
        /// with no parsing or checking on this side.
        /// </summary>
        public virtual string MakeSeal(int index, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.MakeSeal(index, strlic);
            return ret;
        }

        public virtual string ReadImgData(int index, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadImgData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.ReadImgData(index, strlic);
            return ret;
        }

        public virtual string GetSealXS(string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSealXS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetSealXS(strlic);
            return ret;
        }

        /// <summary>
        /// Forwards like MakeSeal, with strImg passed between index and strlic in that order.
        /// </summary>
        public virtual string MakeSealExt(int index, string strImg, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeSealExt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.MakeSealExt(index, strImg, strlic);
            return ret;
        }

        public virtual string GetEndTime(int index, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEndTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetEndTime(index, strlic);
            return ret;
        }

        public virtual string GetEndTimeXS(string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetEndTimeXS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetEndTimeXS(strlic);
            return ret;
        }

        public virtual string ModSeal(int index, string strImg, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ModSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.ModSeal(index, strImg, strlic);
            return ret;
        }

        /// <summary>
        /// All four arguments go to the control in their declared order, and none of them is
        /// validated here.
        /// </summary>
        public virtual string MakeNewSeal(int index, string struserinfo, string strsealinfo, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MakeNewSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.MakeNewSeal(index, struserinfo, strsealinfo, strlic);
            return ret;
        }

        /// <summary>
        /// Builds the multicaster with this wrapper as parent and connects it to the
        /// _DGalsaToToolEvents source of this.ocx, so it relies on AttachInterfaces having set ocx
        /// first.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxGalsaToToolEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(BellaLio._DGalsaToToolEvents));
            }
            catch (System.Exception ) {
            }
        }

        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        protected override void AttachInterfaces() {
            try {
                this.ocx = ((BellaLio._DGalsaToTool)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
    
    /// <summary>
    /// With ClassInterfaceType.None, COM reaches this sink only through the event interface it
    /// implements. It holds the owning wrapper and defines no handler methods of its own.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxGalsaToToolEventMulticaster : BellaLio._DGalsaToToolEvents {
        
        private AxGalsaToTool parent;
        
        public AxGalsaToToolEventMulticaster(AxGalsaToTool parent) {
            this.parent = parent;
        }
    }
}
