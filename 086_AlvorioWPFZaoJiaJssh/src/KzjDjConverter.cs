/*
 * Maps a label back to one amount from a fee dictionary looked up by Key. Convert always returns
 * null, so only ConvertBack yields a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Data;
using System.Windows.Resources;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Interface;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class KzjDjConverter : IValueConverter, IDwgcConverter
    {
        /// <summary>
        /// Passed to GetCurveFee as the lookup key, so it has to be set before ConvertBack runs.
        /// </summary>
        private string key;
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }       

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Dictionary<string, decimal> Ff = ((DocumentFactory)Core.Factory.GetFactory(FactoryEnum.DocumentFactory)).GetCurveFee(Key, StringTableEnum.SH);
            // The label is compared through ToString, so a null value throws here. Only the exact
            // text "控制价" takes this branch.
            if (value.ToString() == "控制价")
            {
                // If no key contains FeesStringEnum.ShKzjAndDj, FirstOrDefault yields a default
                // pair, and its Value of 0 is returned.
                KeyValuePair<string, decimal> KvpObj = Ff.FirstOrDefault(o => o.Key.ToString().Contains(FeesStringEnum.ShKzjAndDj) == true);
                return KvpObj.Value;
            }
            else
            {
                // Any other label takes the first key lacking that marker; when several qualify,
                // dictionary enumeration order picks one.
                KeyValuePair<string, decimal> KvpObj = Ff.FirstOrDefault(o => o.Key.ToString().Contains(FeesStringEnum.ShKzjAndDj) == false);
                return KvpObj.Value;
            }
        }
    }

}
