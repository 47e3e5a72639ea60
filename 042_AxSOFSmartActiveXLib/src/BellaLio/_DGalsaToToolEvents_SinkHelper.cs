/*
 * Hidden COM sink implementing _DGalsaToToolEvents; it defines no event methods and keeps only a
 * zero-initialized cookie.
 */
using System.Runtime.InteropServices;

namespace BellaLio {
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DGalsaToToolEvents_SinkHelper : _DGalsaToToolEvents {
		public int m_dwCookie;

		internal _DGalsaToToolEvents_SinkHelper() {
			m_dwCookie = 0;
			return;
		}
	}
}
