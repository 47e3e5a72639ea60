/*
 * A full-screen colour picker window: on load it stretches over the primary screen, and Escape
 * closes it. OK and Cancel set DialogResult to true or false and close it. When the picker control
 * loads, it first shows a fixed default colour, which is replaced by a colour parsed from
 * LastSelColor whenever that text is not blank.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.Common
{
/// <summary>
/// ColorDialog.xaml 的交互逻辑
/// </summary>
public partial class ColorDialog : Window
{
    protected string SettingsPath;
    //设置最后一次选定的颜色，主要用于客户端返回，当客户端送出该值在设定。
    public string LastSelColor
    {
        get
        {
            return null;
        }
        set
        {
        }
    }

    public ColorDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// 加载事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"> </param>
    void ColorDialog_Loaded(object sender, RoutedEventArgs e)
    {
        //最大化
        Left = 0;
        Top = 0;
        // Left and Top are zero and the size is the primary screen's in device-independent units,
        // so the window covers that screen only.
        Width = SystemParameters.PrimaryScreenWidth;
        Height = SystemParameters.PrimaryScreenHeight;

    }

    /// <summary>
    /// 键盘点击事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"> </param>
    void ColorDialog_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (e.Key == System.Windows.Input.Key.Escape)
        {
            Close();
        }
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
        // DialogResult can only be set on a window opened with ShowDialog; on a window opened with
        // Show this line throws InvalidOperationException.
        this.DialogResult = true;
        this.Close();
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
        this.DialogResult = false;
        this.Close();
    }

    private void color_Loaded(object sender, RoutedEventArgs e)
    {
        color.SelectedColor = Color.FromArgb(255, 41, 182, 23);
        // Strips every hash and turns null into an empty string, so the check below only has to
        // reject blank text.
        LastSelColor = LastSelColor?.Replace("#", "") ?? "";
        if (LastSelColor != null && LastSelColor.Trim() != "")
        {
            string colr = LastSelColor?.Replace("#", "") ?? "";
            // Expects eight hex digits in AARRGGBB order once the hash is gone: "#80FF0000" gives
            // a=128, r=255, g=0, b=0. Fewer than eight characters throw
            // ArgumentOutOfRangeException, and non-hex digits throw FormatException.
            byte a = byte.Parse(colr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            byte r = byte.Parse(colr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            byte g = byte.Parse(colr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            byte b = byte.Parse(colr.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
            color.SelectedColor = Color.FromArgb(a, r, g, b);
        }
    }
}
}
