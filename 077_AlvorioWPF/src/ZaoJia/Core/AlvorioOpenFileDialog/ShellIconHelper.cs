namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
  using System ;
  using System.Runtime.InteropServices ;
  using System.Windows ;
  using System.Windows.Interop ;
  using System.Windows.Media.Imaging ;

  /// <summary>
  ///   Helper class : used to acquire the system icon
  /// </summary>
  public static class ShellIconHelper
  {
    /// <summary>
    ///   Gets the system image
    /// </summary>
    /// <param name="fullPath">File fullpath</param>
    /// <returns>System image</returns>
    public static BitmapSource GetSystemImageSource ( string fullPath )
    {
      // Null or empty paths give no icon instead of reaching the shell call.
      if ( string.IsNullOrEmpty ( fullPath ) )
        return null ;

      ShellFileInfo shfi = new ShellFileInfo () ;
      // With the file-attributes flag the shell picks the icon by name, so the path need not
      // exist.
      IntPtr hSuccess = SHGetFileInfo ( fullPath, 0, ref shfi, Marshal.SizeOf ( shfi ), 0x100 | 0x10 ) ; // SHGFI_ICON | SHGFI_LARGEICON | SHGFI_USEFILEATTRIBUTES

      // Both the return value and the handle must be non-zero before an image is built.
      if ( hSuccess != IntPtr.Zero && shfi.hIcon != IntPtr.Zero )
      {
        var systemImageSource = Imaging.CreateBitmapSourceFromHIcon ( shfi.hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions () ) ;
        // The bitmap holds its own copy of the pixels, so the handle can be released right after
        // conversion.
        DestroyIcon ( shfi.hIcon ) ; // Call DestroyIcon to release resources
        return systemImageSource ;
      }
      return null ;
    }

    /// <summary>
    ///   Defines the SHFILEINFO structure
    /// </summary>
    private struct ShellFileInfo
    {
      public IntPtr hIcon ;

      public IntPtr iIcon ;

      public int dwAttributes ;

      /// <summary>
      /// Fixed sizes 260 and 80 must match the native struct layout, or Marshal.SizeOf gives a
      /// wrong byte count.
      /// </summary>
      [ MarshalAs ( UnmanagedType.ByValTStr, SizeConst = 260 )]
      public string szDisplayName ;

      [ MarshalAs ( UnmanagedType.ByValTStr, SizeConst = 80 )]
      public string szTypeName ;
    }

    [ DllImport ( "shell32.dll" )]
    private static extern IntPtr SHGetFileInfo ( string pszPath, int dwFileAttributes, ref ShellFileInfo fileInfo, int cbFileInfo, int uFlags ) ;

    [ DllImport ( "user32.dll" )]
    private static extern bool DestroyIcon ( IntPtr hIcon ) ;
  }
}
