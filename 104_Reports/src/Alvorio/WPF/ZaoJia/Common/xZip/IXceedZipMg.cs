/*
 * Declares a callback taking an integer message code and a pointer.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Common.xZip
{
	internal delegate void CallBack(int wXceedMessage, IntPtr lParam);
}
