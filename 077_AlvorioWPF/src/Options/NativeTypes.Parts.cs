// Own code written for the build: the two struct types NativeTypes.cs names (Geometry.ScreenRect, Styles.NativeStyleInfo)
// that no part holds. No code reads their fields, so they have none.
namespace Geometry
{
    internal struct ScreenRect
    {
    }
}

namespace Styles
{
    internal struct NativeStyleInfo
    {
    }
}
