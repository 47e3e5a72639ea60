/*
 * Wraps either a MyFileInfo search hit or a GcFile recent entry behind one name, path and icon.
 * Each constructor fills one source and sets the other to null.
 */
namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
  using System.Windows.Media ;
  using System.Windows.Media.Imaging ;

  public partial class SearchedFile
  {
    private GcFile _recentFileInfo ;

    public MyFileInfo SearchedFileInfo { get ; set ; }

    public GcFile RecentFileInfo { get ; set ; }

    public string FileName { get ; }

    public string FilePath { get ; }

    public SearchedFile ( MyFileInfo searchedFileInfo )
    {
      SearchedFileInfo = searchedFileInfo ;
      RecentFileInfo = null ;

      // FileName and FilePath are copied once, so later changes to the source object do not show
      // here.
      FileName = SearchedFileInfo.Name ;
      FilePath = SearchedFileInfo.FullPath ;
    }

    public SearchedFile ( GcFile recentFile )
    {
      RecentFileInfo = recentFile ;
      SearchedFileInfo = null ;

      FileName = RecentFileInfo.Name ;
      FilePath = RecentFileInfo.Location ;
    }

    public BitmapSource ImageSource
    {
      get
      {
        // A recent entry gives its cached icon. Otherwise the icon is fetched again on every read,
        // and a null path yields a null icon.
        return RecentFileInfo?.ImageSource ??
               ShellIconHelper.GetSystemImageSource ( SearchedFileInfo?.FullPath ) ;
      }
    }
  }
}
