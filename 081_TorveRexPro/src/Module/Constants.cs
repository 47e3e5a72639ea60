// Own code written for the build: the colour markers ImgTextTemplate reads after a '★' in a status cell
// ("text★marker"). Written from that caller; the marker texts are the colours' names.
namespace TorveRex.Pro.Module
{
    public static class Constants
    {
        public const string COLOR_BLACK = "black";

        public const string COLOR_BLUE = "blue";

        public const string COLOR_GRAY = "gray";

        public const string COLOR_RED = "red";
    }
}
