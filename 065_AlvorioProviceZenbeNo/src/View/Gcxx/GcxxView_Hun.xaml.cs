using System;
using System.Windows.Controls;
using Interface;

namespace Alvorio.Provice.ZenbeNo.View.Gcxx
{
  /// <summary>
  /// GcxxView_Hun.xaml 的交互逻辑
  /// </summary>
  public partial class GcxxView_Hun : UserControl, IView, IMvvmData, IDisposable
  {
  }
}
