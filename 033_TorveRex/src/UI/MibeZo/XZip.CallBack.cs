// The progress callback handed to XceedZip.dll's XzSetXceedZipCallback
// (same shape as XZip.XceedZipCallbackProc; 073's xZip names it ZipCallback).
using System;

namespace TorveRex.UI.MibeZo
{
    public delegate void CallBack(int wXceedMessage, IntPtr lParam);
}
