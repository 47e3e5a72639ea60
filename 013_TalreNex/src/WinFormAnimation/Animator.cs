/*
 * Defines frame-rate limit presets in frames per second and the playback states an animator can
 * report.
 */
namespace WinFormAnimation
{
    public enum FPSLimiterKnownValues : int
    {
        LimitTen = 10,
        LimitTwenty = 20,
        LimitThirty = 30,
        LimitSixty = 60,
        LimitOneHundred = 100,
        LimitTwoHundred = 200,
        /// <summary>
        /// A negative sentinel rather than a rate, meaning no frame cap.
        /// </summary>
        NoFPSLimit = -1
    }
    public enum AnimatorStatus
    {
        Stopped,
        Playing,
        OnHold,
        Paused
    }
}
