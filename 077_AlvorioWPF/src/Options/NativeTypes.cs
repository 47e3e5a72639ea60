/*
 * Declares plain data types for native interop. OptionalFlags and FlagSet each name only a zero
 * value. The structs hold handles, pointers, sizes and strings. BufferRange is embedded by value
 * in both BufferContext and StreamSegment. WindowInfo and NativeDialogParams embed types from the
 * Geometry and Styles namespaces. C# structs default to sequential layout, so in every struct the
 * declared field order is the marshalled memory order and must not be rearranged.
 */
using System;
using System.Runtime.InteropServices;

namespace Options
{
    /// <summary>
    /// Backed by uint, so a value fits an unsigned native field without a sign change; only None is
    /// named, so any other bit has to be cast in from a raw number.
    /// </summary>
    internal enum OptionalFlags : uint
    {
        None = 0u,
    }
}

namespace Flags
{
    /// <summary>
    /// Marked Flags so values can be OR-ed and print as combinations; None is the empty set.
    /// </summary>
    [System.Flags]
    internal enum FlagSet
    {
        None = 0,
    }
}

namespace WindowData
{
    internal struct WindowInfo
    {
        public uint Size;
        public Geometry.ScreenRect WindowRect;
        public Geometry.ScreenRect ClientRect;
        public uint Style;
        public uint ExtendedStyle;
        public uint WindowStatus;
        public uint BorderWidth;
        public uint BorderHeight;
        public ushort WindowType;
        public ushort CreatorVersion;
    }
}

namespace Buffers
{
    internal struct BufferRange
    {
        public IntPtr BufferStart;
        public IntPtr BufferEnd;
        public uint BufferFlags;
    }
}

namespace Contexts
{
    internal struct BufferContext
    {
        internal Buffers.BufferRange Range;
        internal int Count;
        internal int Index;
        internal IntPtr Pointer;
    }
}

namespace Interop
{
    /// <summary>
    /// Sequential layout keeps fields in declared order, and CharSet.Auto marshals each string
    /// field as Unicode on current Windows, so native code must expect wide strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct NativeDialogParams
    {
        public uint Size;
        public IntPtr Handle;
        public IntPtr ParentHandle;
        public string Title;
        public string ClassName;
        public uint Id;
        public int Flags;
        public string Filter;
        public uint Index;
        public string DefaultExt;
        public uint Options;
        public string FileName;
        public string InitialDir;
        public uint SelectedFilter;
        public ushort PrimaryOffset;
        public ushort SecondaryOffset;
        public string Caption;
        public IntPtr Hook;
        /// <summary>
        /// Embedded by value, so its whole layout sits inline between Hook and Template, and any
        /// change to it shifts every later field.
        /// </summary>
        public Styles.NativeStyleInfo StyleInfo;
        public string Template;
        public IntPtr Data;
        public uint MinWidth;
        public uint MinHeight;
    }
}

namespace Streams
{
    internal struct StreamSegment
    {
        public Buffers.BufferRange Range;
        public IntPtr Start;
        public IntPtr End;
    }
}
