/*
 * Hidden COM sink implementing _DCWCATSAEvents with no event methods, holding only a cookie
 * starting at zero.
 */
using System.Runtime.InteropServices;

namespace DalnoRen {
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DCWCATSAEvents_SinkHelper : _DCWCATSAEvents {
		public int m_dwCookie;

		internal _DCWCATSAEvents_SinkHelper() {
			m_dwCookie = 0;
			return;
		}
	}
}
