/*
 * Declares a callback type that takes an integer message value and a pointer-sized parameter.
 */
using System;

namespace App.Messaging
{
    internal delegate void WindowMessageHandler(int wXceedMessage, IntPtr lParam);
}
