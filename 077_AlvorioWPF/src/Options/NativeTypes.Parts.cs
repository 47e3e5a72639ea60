// Own code written for the build: the two struct types NativeTypes.cs names (ax.ScreenRect, bb.NativeStyleInfo)
// that no part holds. No code reads their fields, so they have none.
namespace ax
{
    internal struct ScreenRect
    {
    }
}

namespace bb
{
    internal struct NativeStyleInfo
    {
    }
}
