/*
 * Filters a bound List<MyFileInfo> down to its directory entries for a one-way WPF binding;
 * nothing is converted back.
 */
namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Data;

  /// <inheritdoc />
  public class DirectoriesConverter : IValueConverter
  {
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      List<MyFileInfo> files = value as List<MyFileInfo>;
      // Any value that is not a List<MyFileInfo> becomes null, so the binding gets null. Otherwise
      // the result is a lazy sequence, re-evaluated each time it is enumerated.
      return files?.Where(o => o.IsDirectory);
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
