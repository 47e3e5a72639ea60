/*
 * Code-behind for a XAML resource dictionary, plus four binding converters. Two multi-value
 * converters choose a red or black brush by comparing bound numbers. One multi-value converter
 * turns two numbers and the converter parameter into a scaled difference. One single-value
 * converter maps an integer from 0 to 5 to fixed display text. Every ConvertBack returns null, so
 * none of these bindings writes values back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Interactivity;
using System.Windows.Controls.Primitives;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common.Tools;
using CAB.UIPlatform;
using Stimulsoft.Report;
using Alvorio.WPF.ZaoJia.Core.Db;
using C1.WPF.FlexGrid;

namespace Alvorio.Provice.ZenbeNo.View.Yss
{
    /// <summary>
    /// App_Gp_Dt_Hun.xaml 的交互逻辑
    /// </summary>
    public partial class App_Gp_Dt_Hun : ResourceDictionary
    {
        /// <summary>
        /// Loads the resources declared in the matching XAML.
        /// </summary>
        public App_Gp_Dt_Hun()
        {
            InitializeComponent();
        }
    }
    public class DjColorConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var r = new SolidColorBrush(Colors.Black);
            // Black is the fallback unless exactly two non-null values are bound.
            if (values.Count() != 2)
                return r;
            if (values[0] == null || values[1] == null)
                return r;
            decimal item = values[0].ToDecimal();
            decimal yssVal = values[1].ToDecimal();
            // Only a strictly greater first value turns red: 12 against 10 gives red, while 10
            // against 10 stays black.
            if (item > yssVal)
                return new SolidColorBrush(Colors.Red);
            else
                return new SolidColorBrush(Colors.Black);
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    public class XHjConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null input counts as zero, so the subtraction below always has two operands.
            decimal? yssVal = values[0] == null ? 0 : values[0].ToDecimal();
            decimal? curYssVal = values[1] == null ? 0 : values[1].ToDecimal();
            decimal lssl = yssVal.Value - curYssVal.Value;
            decimal i = parameter.ToDecimal();
            // For example, values 8 and 3 with parameter 2 give (8 - 3) * 2 = 10; the result is
            // negative when the second value exceeds the first.
            decimal result = lssl * i;
            return result;
        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }

    public class DjpclConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Per-instance lookup of display text keyed by the digit strings "0" to "5", filled on
        /// first use.
        /// </summary>
        Dictionary<string, string> dicSize = new Dictionary<string, string>();
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                
                // Fills the table only while it is empty, so later calls reuse the same entries.
                if (dicSize.Keys.Count() == 0)
                {
                    dicSize.Add("0", "检查查看导致部件有松旷感(0分)");
                    dicSize.Add("1", "<1mm (0)");
                    dicSize.Add("2", "1-2mm (1分)");
                    dicSize.Add("3", "2-3 mm(2分)");
                    dicSize.Add("4", "3-4mm (3分)");
                    dicSize.Add("5", ">4mm (4)");
                }
                // The value is compared as an integer, so 3 returns the entry under key "3";
                // anything outside 0 to 5 yields an empty string.
                if (value.ToInt() == 0)
                    return dicSize["0"];
                else if (value.ToInt() == 1)
                    return dicSize["1"];
                else if (value.ToInt() == 2)
                    return dicSize["2"];
                else if (value.ToInt() == 3)
                    return dicSize["3"];
                else if (value.ToInt() == 4)
                    return dicSize["4"];
                else if (value.ToInt() == 5)
                    return dicSize["5"];
                else
                    return "";
            }
            catch
            {
                // Rethrows unchanged, so any failure reaches the binding.
                throw;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
    public class DjpclColorConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var r = new SolidColorBrush(Colors.Black);
            // Needs exactly four non-null values, although the fourth is only null-checked and
            // never read.
            if (values.Count() != 4)
                return r;
            if (values[0] == null || values[1] == null || values[2] == null || values[3] == null)
                return r;
            decimal item1 = values[0].ToDecimal();
            decimal item2 = values[1].ToDecimal();
            // A first value of 0 or 5 forces red, whatever the other values are.
            if(item1 == 5 || item1 == 0)
                return new SolidColorBrush(Colors.Red);
            
            decimal data = values[2].ToDecimal();
            // Otherwise the brush is red when the second value is below the third: first 2, second
            // 1, third 3 gives red.
            if (item2 < data)
                return new SolidColorBrush(Colors.Red);
            else
                return new SolidColorBrush(Colors.Black);
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
