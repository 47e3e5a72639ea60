// Stands in for CuteWebUI.UploaderEventArgs, the event data of the Ajax Uploader control. The
// callers (Alvorio.Frame.Common.EventArgsOperate.AttachEventArgs) only hold it by reference.
using System;

namespace CuteWebUI
{
    public class UploaderEventArgs : EventArgs
    {
    }
}
