/*
 * Defines Win32 button style bits, an open/save dialog choice and folder view modes with fixed
 * consecutive values.
 */
namespace Win32Types
{
    internal enum ButtonStyle : uint
    {
        BS_PUSHBUTTON = 0u,
        BS_DEFPUSHBUTTON = 1u,
        BS_CHECKBOX = 2u,
        BS_AUTOCHECKBOX = 3u,
        BS_RADIOBUTTON = 4u,
        BS_3STATE = 5u,
        BS_AUTO3STATE = 6u,
        BS_GROUPBOX = 7u,
        BS_USERBUTTON = 8u,
        BS_AUTORADIOBUTTON = 9u,
        BS_PUSHBOX = 10u,
        BS_OWNERDRAW = 11u,
        /// <summary>
        /// Masks the low four bits that hold the button type (values 0 to 11); values from 32 up
        /// are modifiers OR-ed on top.
        /// </summary>
        BS_TYPEMASK = 15u,
        BS_LEFTTEXT = 32u,
        BS_TEXT = 0u,
        BS_ICON = 64u,
        BS_BITMAP = 128u,
        BS_LEFT = 256u,
        BS_RIGHT = 512u,
        /// <summary>
        /// BS_CENTER is BS_LEFT|BS_RIGHT (256+512=768), and BS_VCENTER is likewise BS_TOP|BS_BOTTOM
        /// (1024+2048=3072).
        /// </summary>
        BS_CENTER = 768u,
        BS_TOP = 1024u,
        BS_BOTTOM = 2048u,
        BS_VCENTER = 3072u,
        BS_PUSHLIKE = 4096u,
        BS_MULTILINE = 8192u,
        BS_NOTIFY = 16384u,
        BS_FLAT = 32768u,
        BS_RIGHTBUTTON = 32u,
    }

    public enum FileDialogType
    {
        OpenFileDlg = 0,
        SaveFileDlg = 1,
    }

    public enum FolderViewMode
    {
        Default = 28712,
        Icon = 28713,
        SmallIcon = 28714,
        List = 28715,
        Details = 28716,
        Thumbnails = 28717,
        Title = 28718,
        Thumbstrip = 28719,
    }
}
