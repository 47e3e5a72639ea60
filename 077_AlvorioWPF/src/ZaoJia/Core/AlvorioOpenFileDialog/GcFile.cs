/*
 * Holds a file's name, location and last-opened time as strings, along with a shell icon fetched
 * on demand.
 */
namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
  using System.Windows.Media ;
  using System.Windows.Media.Imaging ;

  public partial class GcFile
  {
    private string _name ;

    private string _location ;
    private BitmapSource _imageSource ;

    /// <summary>
    ///   文件名
    /// </summary>
    public string Name
    {
      get { return _name ; }
      set { _name = value ; }
    }

    /// <summary>
    ///   文件位置
    /// </summary>
    public string Location
    {
      get { return _location ; }
      set { _location = value ; }
    }

    /// <summary>
    ///   用户最后访问文件时间
    /// </summary>
    public string LastOpenedDateTime
    {
      get { return _lastOpenedDateTime ; }
      set { _lastOpenedDateTime = value ; }
    }

    private string _lastOpenedDateTime ;

    /// <summary>
    ///   Gets file icon
    /// </summary>
    public BitmapSource ImageSource
    {
      get
      {
        // The icon is loaded from Location on the first read and cached, so Location must be set
        // before that. If the helper returns null, the next read tries again.
        return _imageSource ??
               (_imageSource =
                  ShellIconHelper.GetSystemImageSource ( Location )) ;
      }
    }
  }
}
