/*
 * Hidden COM sink implementing _DFJCA_FUN_GTEvents that defines no event methods and stores only a
 * zero-initialized cookie.
 */
using System.Runtime.InteropServices;

namespace ElveLor {
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DFJCA_FUN_GTEvents_SinkHelper : _DFJCA_FUN_GTEvents {
		public int m_dwCookie;

		internal _DFJCA_FUN_GTEvents_SinkHelper() {
			m_dwCookie = 0;
			return;
		}
	}
}
