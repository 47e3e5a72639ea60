/*
 * Decides a visibility from a bound Visibility and an optional bool: it shows the target only when
 * the first value is not Visible and the bool, if given, is true.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace Alvorio.WPF.ZaoJia.Common.Converters
{
    public class VisibilitysConverter : IMultiValueConverter
    {
        /// <summary>
        /// Example: [Collapsed, true] gives Visible, [Hidden, false] gives Collapsed, [Visible, …]
        /// gives Collapsed.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length > 0)
                {
                    Visibility state = (Visibility)values[0];
                    // The parameter must be an integer string; a null or non-numeric one throws
                    // and the catch returns Collapsed.
                    int compareState = int.Parse((string)parameter);
                    if (state == Visibility.Visible)
                    {
                        return Visibility.Collapsed;
                    }
                    else
                    {
                        if (values.Length > 1)
                        {
                            if ((bool)values[1])
                            {
                                return Visibility.Visible;
                            }
                            else
                            {
                                return Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            // With only the first value bound, a non-Visible state is enough to
                            // show the target.
                            return Visibility.Visible;
                        }
                    }
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            catch
            {
                // Any bad cast, such as a non-bool second value, falls back to Collapsed.
                return Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; nothing is written back.
            return null;
        }
    }
}
