/*
 * Helpers for window and display geometry: plain rectangle, display and layout structs, two handle
 * constants, and functions that split an int into its 16-bit halves.
 */
using System;
using System.Runtime.CompilerServices;
using aLqtfuHZlSKZAiFGCBj;

namespace NativeInterop
{
	internal static class Win32Helpers
	{
		public struct ScreenRectangle
		{
			public int Left;

			public int Top;

			public int Right;

			public int Bottom;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ScreenRectangle(int left, int top, int right, int bottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				// Shows position and size, with width and height derived from the edges: Left 10
				// and Right 110 give 100.
				return StringTable.sIkYuIaqii(7620) + Left + StringTable.sIkYuIaqii(7638) + Top + StringTable.sIkYuIaqii(7654) + (Right - Left) + StringTable.sIkYuIaqii(7674) + (Bottom - Top) + StringTable.sIkYuIaqii(7696);
			}
		}

		public struct DisplayInfo
		{
			public IntPtr MonitorHandle;

			public IntPtr DeviceHandle;

			public int Flags;

			public int ScreenWidth;

			public int ScreenHeight;

			public int DpiScale;

			public uint Capabilities;
		}

		public struct LayoutInfo
		{
			public ScreenRectangle WorkArea;

			public ScreenRectangle Bounds;

			public ScreenRectangle ClientArea;

			public DisplayInfo Monitor;
		}

		public static readonly IntPtr HwndBottom;

		public static readonly IntPtr HwndTop;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int LowWord(int lParam)
		{
			// Unsigned low 16 bits: 0x0001FFFF gives 65535, not -1.
			return lParam & 0xFFFF;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int HighWord(int value)
		{
			// The arithmetic shift keeps the sign, so -1 gives -1 and 0x00020000 gives 2.
			return value >> 16;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Win32Helpers()
		{
			HwndBottom = new IntPtr(1);
			HwndTop = IntPtr.Zero;
		}
	}
}
