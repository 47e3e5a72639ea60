/*
 * Code-behind for a small dialog that asks for a folder or file name inside the directory of the
 * given MyFileInfo. The constructor stores that directory and the old full path and pre-fills the
 * text box. On first focus the editable part of the old name is pre-selected. OK only closes the
 * dialog when the name passes IsFolderNameValid, which also records the outcome in _eventType. Any
 * close sets DialogResult to true, and NewDirectoryPath stays the parent directory rather than the
 * new path.
 */
namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
  using System ;
  using System.IO ;
  using System.Text.RegularExpressions ;
  using System.Windows ;
  using System.Windows.Controls ;
  using System.Windows.Input ;

  public partial class NewFloderView
  {
    private Error _eventType = Error.None ;

    private int _currentFileType ; // 当前操作的文件类型

    private string _oldPathAndName = string.Empty ; // 保存输入框中内容, 以供用户识别用

    /// <summary>
    ///   新建文件夹的名称所在路径
    /// </summary>
    public string NewDirectoryPath ;

    /// <summary>
    ///   Initializes a new instance of the <see cref="NewFloderView" /> class.
    /// </summary>
    public NewFloderView ( MyFileInfo pMyFileInfo, int fileType, string oldName = "" )
    {
      InitializeComponent () ;
      var workDirectory = pMyFileInfo.FullPath ; // 用户选择的路径
      NewDirectoryPath = workDirectory ;

      // Kept so the first-focus handler can work out which part of the old name to select.
      _oldPathAndName = PathHelper.CombinePath ( workDirectory, oldName ) ;

      _currentFileType = fileType ;

      txtFloderName.Text = oldName ;
    }

    private bool _isFirstTimeFocus = true ;

    /// <summary>
    /// The name must have at least one character and none of | / : * ? " &lt; &gt;, be at most 255
    /// characters long, and not match a directory that already exists under NewDirectoryPath. Only
    /// directories are checked here, not files.
    /// </summary>
    private bool IsFolderNameValid ( TextBox textBox )
    {
      if ( Regex.IsMatch ( textBox.Text, @"^[^\|/:*?""<>]+$" ) && textBox.Text.Length <= 255 )
      {
        if ( Directory.Exists ( PathHelper.CombinePath ( NewDirectoryPath, textBox.Text ) ) )
        {
          _eventType = Error.NewNameIllegal ;
          return false ;
        }
        _eventType = Error.None ;
        return true ;
      }
      _eventType = Error.NewNameIllegal ;
      return false ;
    }

    private void TxtFloderName_GotFocus ( object sender, RoutedEventArgs e )
    {
      // Later focus events leave the user's own selection alone.
      if ( ! _isFirstTimeFocus )
        return ;

      var fileName = PathHelper.GetRelativeFileName ( _oldPathAndName ) ;
      txtFloderName.SelectionStart = 0 ;

      // Folders get their whole name selected. For a file, only the part before the first dot is
      // selected: "report.v2.txt" has its dot at index 6, so "report" is selected. A name with no
      // dot is selected in full.
      if ( _currentFileType == ( int ) MyFileTypeEnum.Folder ) // 文件夹
        txtFloderName.SelectionLength = fileName.Length ;
      else
      {
        var dotIndex = fileName.IndexOf ( ".", StringComparison.Ordinal ) ;
        txtFloderName.SelectionLength = dotIndex >= 0 ? dotIndex : fileName.Length ;
      }

      _isFirstTimeFocus = false ;
    }


    private void Window_MouseDown ( object sender, MouseButtonEventArgs e )
    {
      if ( e.ChangedButton == MouseButton.Left )
        DragMove () ;
    }

    /// <summary>
    ///   判断焦点丢失产生的原因
    /// </summary>
    private void Window_Deactivated ( object sender, EventArgs e )
    {
      // Closes only when DialogResult is exactly false; a null or true result leaves the window
      // open.
      if ( DialogResult == false )
        Close () ;
    }

    #region 确定按钮,取消按钮,输出报错信息

    private void OK_Click ( object sender, RoutedEventArgs e )
    {
      // On failure the dialog stays open so the user can edit the name.
      if ( ! IsFolderNameValid ( txtFloderName ) )
      {
        MessageBox.Show ( "名称非法或当前路径下已经存在与该名字相同的项!", "提示", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK ) ;
        return ;
      }
      Close () ;
    }

    private void Cancel_Click ( object sender, RoutedEventArgs e )
    {
      Close () ;
    }

    private void Window_Closed ( object sender, EventArgs e )
    {
      DialogResult = true ;
    }

    #endregion
  }
}
