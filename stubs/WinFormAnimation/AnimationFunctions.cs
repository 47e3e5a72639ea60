// Stands in for WinFormAnimation's KnownAnimationFunctions (third-party library, not served): the easing a
// CircularProgressBar is set to (013 LoadingProgress: Linear; 081 MNJM2Form: Liner); nothing here calls an easing function.
namespace WinFormAnimation
{
    public enum KnownAnimationFunctions
    {
        Linear,
        Liner
    }
}
