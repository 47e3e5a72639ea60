/*
 * Receives COM events from the standard data object and hands each one to a managed delegate
 * field. Each event method checks its own delegate field and calls it with the same arguments;
 * when the field is null the event does nothing. Ref parameters go straight through to the
 * handler, so whatever the handler writes to them is what the COM caller sees afterwards. The
 * constructor sets every delegate to null and the cookie to zero, so nothing is handled until a
 * caller assigns a field.
 */
namespace BCStandardDataLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is exposed to COM, so COM reaches this type
    /// only through _IStandardDataObjectEvents; FHidden hides it in type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IStandardDataObjectEvents_SinkHelper : _IStandardDataObjectEvents
    {
        /// <summary>
        /// Each event reads its delegate field on every call, so assigning a field replaces any
        /// earlier handler.
        /// </summary>
        public _IStandardDataObjectEvents_OnAttributeChangedEventHandler m_OnAttributeChangedDelegate;
        public _IStandardDataObjectEvents_OnBeforeSealEventHandler m_OnBeforeSealDelegate;
        public _IStandardDataObjectEvents_OnBeforeSignEventHandler m_OnBeforeSignDelegate;
        public _IStandardDataObjectEvents_OnHandDrawnEventHandler m_OnHandDrawnDelegate;
        public _IStandardDataObjectEvents_OnSelectSealEventHandler m_OnSelectSealDelegate;
        public _IStandardDataObjectEvents_OnSelectHandSignEventHandler m_OnSelectHandSignDelegate;
        public _IStandardDataObjectEvents_OnSealSelectedEventHandler m_OnSealSelectedDelegate;
        public _IStandardDataObjectEvents_OnGetLogInfoEventHandler m_OnGetLogInfoDelegate;
        /// <summary>
        /// Set to zero by the constructor; none of the event methods touch it.
        /// </summary>
        public int m_dwCookie;
        public _IStandardDataObjectEvents_OnGetSignTimeEventHandler m_OnGetSignTimeDelegate;
        public _IStandardDataObjectEvents_OnVerifyResultEventHandler m_OnVerifyResultDelegate;

        public void OnAttributeChanged(int a)
        {
            if (m_OnAttributeChangedDelegate != null)
            {
                m_OnAttributeChangedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// With no handler, b and c go back to the caller unchanged; with a handler, its writes to
        /// them are returned.
        /// </summary>
        public void OnBeforeSeal(BCSealDataTypeLib.ISealInfo a, ref string b, ref bool c)
        {
            if (m_OnBeforeSealDelegate != null)
            {
                m_OnBeforeSealDelegate(a, ref b, ref c);
                return;
            }
        }

        public void OnBeforeSign(BCSealDataTypeLib.CTempSign a, ref string b, ref bool c)
        {
            if (m_OnBeforeSignDelegate != null)
            {
                m_OnBeforeSignDelegate(a, ref b, ref c);
                return;
            }
        }

        public void OnHandDrawn(CommonHandSignLib.IPictureTransform a, ref bool b)
        {
            if (m_OnHandDrawnDelegate != null)
            {
                m_OnHandDrawnDelegate(a, ref b);
                return;
            }
        }

        /// <summary>
        /// The handler can set b to pass a choice back through the ref parameter; with no handler,
        /// b keeps the caller's value.
        /// </summary>
        public void OnSelectSeal(object a, ref int b)
        {
            if (m_OnSelectSealDelegate != null)
            {
                m_OnSelectSealDelegate(a, ref b);
                return;
            }
        }

        public void OnSelectHandSign(object a, ref int b)
        {
            if (m_OnSelectHandSignDelegate != null)
            {
                m_OnSelectHandSignDelegate(a, ref b);
                return;
            }
        }

        public void OnSealSelected(BCSealDataTypeLib.ISealInfo a, ref bool b)
        {
            if (m_OnSealSelectedDelegate != null)
            {
                m_OnSealSelectedDelegate(a, ref b);
                return;
            }
        }

        public void OnGetLogInfo(ref string a)
        {
            if (m_OnGetLogInfoDelegate != null)
            {
                m_OnGetLogInfoDelegate(ref a);
                return;
            }
        }

        /// <summary>
        /// With no handler, a keeps the time the caller passed in.
        /// </summary>
        public void OnGetSignTime(ref DateTime a)
        {
            if (m_OnGetSignTimeDelegate != null)
            {
                m_OnGetSignTimeDelegate(ref a);
                return;
            }
        }

        /// <summary>
        /// Both parameters are passed in only, so nothing flows back to the caller from this event.
        /// </summary>
        public void OnVerifyResult(int a, string b)
        {
            if (m_OnVerifyResultDelegate != null)
            {
                m_OnVerifyResultDelegate(a, b);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the sink.
        /// </summary>
        internal _IStandardDataObjectEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnAttributeChangedDelegate = null;
            this.m_OnBeforeSealDelegate = null;
            this.m_OnBeforeSignDelegate = null;
            this.m_OnHandDrawnDelegate = null;
            this.m_OnSelectSealDelegate = null;
            this.m_OnSelectHandSignDelegate = null;
            this.m_OnSealSelectedDelegate = null;
            this.m_OnGetLogInfoDelegate = null;
            this.m_OnGetSignTimeDelegate = null;
            this.m_OnVerifyResultDelegate = null;
        }
    }
}
