/*
 * Declares an internal callback type that takes an int message code and an IntPtr argument.
 */
using System;

namespace NativeMessaging
{
	internal delegate void WindowMessageHandler(int wXceedMessage, IntPtr lParam);
}
