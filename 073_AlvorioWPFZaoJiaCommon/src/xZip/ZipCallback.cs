using System;

namespace Alvorio.WPF.ZaoJia.Common.xZip
{
    /// <summary>
    /// Callback XceedZip.dll calls while zipping/unzipping (message code, pointer to the message's parameter block).
    /// </summary>
    public delegate void ZipCallback(int wXceedMessage, IntPtr lParam);
}
