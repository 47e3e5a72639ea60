/*
 * Hidden COM sink for _DCppActivexSecondEvents; CallJsFun and UseJsFun each invoke their own
 * public delegate field only when it is set.
 */
using System.Runtime.InteropServices;

namespace CryptoKitPELDETROCtrlLib {
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DCppActivexSecondEvents_SinkHelper : _DCppActivexSecondEvents {
		public _DCppActivexSecondEvents_CallJsFunEventHandler m_CallJsFunDelegate;
		public _DCppActivexSecondEvents_UseJsFunEventHandler m_UseJsFunDelegate;
		public int m_dwCookie;

		/// <summary>
		/// Passes the string to the delegate unchanged; with no delegate assigned, the call returns
		/// without effect.
		/// </summary>
		public void CallJsFun(string a) {
			if (m_CallJsFunDelegate != null) {
				m_CallJsFunDelegate(a);
				return;
			}
			return;
		}

		public void UseJsFun() {
			if (m_UseJsFunDelegate != null) {
				m_UseJsFunDelegate();
				return;
			}
			return;
		}

		/// <summary>
		/// Cookie starts at zero and both handlers start null until assigned from outside.
		/// </summary>
		internal _DCppActivexSecondEvents_SinkHelper() {
			m_dwCookie = 0;
			m_CallJsFunDelegate = null;
			m_UseJsFunDelegate = null;
			return;
		}
	}
}
