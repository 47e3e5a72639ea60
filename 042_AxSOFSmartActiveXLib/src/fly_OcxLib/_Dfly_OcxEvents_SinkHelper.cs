/*
 * Hidden COM sink implementing _Dfly_OcxEvents with no event methods, holding only a cookie
 * starting at zero.
 */
using System.Runtime.InteropServices;

namespace fly_OcxLib {
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _Dfly_OcxEvents_SinkHelper : _Dfly_OcxEvents {
		public int m_dwCookie;

		internal _Dfly_OcxEvents_SinkHelper() {
			m_dwCookie = 0;
			return;
		}
	}
}
