// The progress callback handed to XceedZip.dll's XzSetXceedZipCallback
// (same shape as xZip.XceedZipCallbackProc; 033 holds the same delegate in its own namespace).
using System;

namespace TorveRex.Bizlogic.广西
{
    public delegate void CallBack(int wXceedMessage, IntPtr lParam);
}
