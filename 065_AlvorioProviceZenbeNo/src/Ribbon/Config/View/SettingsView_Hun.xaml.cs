/*
 * Provides a settings view subclass whose constructor only loads its XAML, plus a converter
 * between a boolean flag and one of two setting path strings. Convert matches on the value's text,
 * so it accepts either a boolean or a path it produced before, and ConvertBack turns the HSYCTemp
 * path back into true.
 */
using System;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.FlexGrid;

namespace Alvorio.Provice.ZenbeNo.Ribbon.Config.View
{
    public class SettingsView_Hun : Alvorio.WPF.ZaoJia.Ribbon.Config.View.SettingsView
    {
        public SettingsView_Hun()
        {
            this.InitializeComponent();

           
        }
    }
    public class SettingConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Matching on the text lets true become "KonkaSetting/HSYCTemp" and false become
            // "KonkaSetting/KonkaSetting", while either path passes through unchanged; anything
            // else returns null.
            if (value.ToString() == "True")
                return "KonkaSetting/HSYCTemp";
            else if (value.ToString() == "False")
                return "KonkaSetting/KonkaSetting";
            else if (value.ToString() == "KonkaSetting/KonkaSetting")
                return "KonkaSetting/KonkaSetting";
            else if (value.ToString() == "KonkaSetting/HSYCTemp")
                return "KonkaSetting/HSYCTemp";
            else
                return null;
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Every other value, including "KonkaSetting/KonkaSetting", maps back to false.
            if (value.ToString() == "KonkaSetting/HSYCTemp")
                return true;
            else
                return false;
        }
    }
}
