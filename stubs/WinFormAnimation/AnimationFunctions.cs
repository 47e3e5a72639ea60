// Stands in for WinFormAnimation's AnimationFunctions / KnownAnimationFunctions (third-party library, not served).
namespace WinFormAnimation
{
    /// <summary>Easing function: time, start value, change, duration -> value.</summary>
    public delegate float AnimationFunctionDelegate(float time, float beginningValue, float changeInValue, float duration);

    public enum KnownAnimationFunctions
    {
        None,
        Linear
    }

    public static class AnimationFunctions
    {
        public static float Linear(float t, float b, float c, float d)
        {
            return c * t / d + b;
        }

        public static AnimationFunctionDelegate FromKnown(KnownAnimationFunctions known)
        {
            return Linear;
        }
    }
}
