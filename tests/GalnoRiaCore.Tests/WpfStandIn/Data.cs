// Stand in for the WPF binding converter interface of PresentationFramework that 065's budget-page converters
// implement (Mono test run only).
using System.Globalization;

namespace System.Windows.Data
{
    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Data
{
    /// <summary>The one-value converter interface 086's KzjDjConverter implements.</summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Data
{
    /// <summary>The list view 044's check page keeps its check items in.</summary>
    public class ListCollectionView
    {
    }
}
