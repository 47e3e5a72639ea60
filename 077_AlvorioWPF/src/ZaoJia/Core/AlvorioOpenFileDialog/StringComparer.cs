/*
 * Orders strings the way the Windows shell orders file names, through StrCmpLogicalW.
 */
namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
  using System.Collections ;
  using System.Runtime.InteropServices ;

  /// <inheritdoc />
  public class StringComparer : IComparer
  {
    /// <inheritdoc />
    int IComparer.Compare ( object x, object y )
    {
      // Digit runs compare as numbers, so "file2" sorts before "file10". Arguments that are not
      // strings are passed as null.
      return StrCmpLogicalW ( x as string, y as string ) ;
    }

    [ DllImport ( "Shlwapi.dll", CharSet = CharSet.Unicode )]
    private static extern int StrCmpLogicalW ( string x, string y ) ;
  }
}
