/*
 * Names three placements for an add-on window; BottomRight is zero and so the default.
 */
namespace FileDialogExtenders
{
    public enum AddonWindowLocation
    {
        BottomRight = 0,
        Right = 1,
        Bottom = 2,
    }
}
