/*
 * Hidden COM sink implementing _DEpH5ToolEvents with no event methods, holding only a cookie
 * starting at zero.
 */
using System.Runtime.InteropServices;

namespace ObroTro {
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _DEpH5ToolEvents_SinkHelper : _DEpH5ToolEvents {
		public int m_dwCookie;

		internal _DEpH5ToolEvents_SinkHelper() {
			m_dwCookie = 0;
			return;
		}
	}
}
