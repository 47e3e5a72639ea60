// Own code written for the build: two small dialogs 077's SaveWithOutKey opens and no part holds, written from that
// caller in their plainest working form (built in code, no XAML): FRM_Rename asks for a name, XmList lets the user
// pick one of several projects.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    /// <summary>The name FRM_Rename gives back.</summary>
    public class RenameFileInfo
    {
        /// <summary>Empty when the dialog is cancelled.</summary>
        public string fileName { get; set; } = "";
    }

    /// <summary>Asks for a name; MyFileInfo.fileName holds it once OK is pressed.</summary>
    public class FRM_Rename : Window
    {
        public RenameFileInfo MyFileInfo { get; } = new RenameFileInfo();

        public FRM_Rename()
        {
            Title = "名称";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var text = new TextBox { Margin = new Thickness(10) };
            var ok = new Button { Content = "确定", Width = 75, Margin = new Thickness(10), IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => { MyFileInfo.fileName = text.Text.Trim(); DialogResult = true; };
            var panel = new StackPanel();
            panel.Children.Add(text);
            panel.Children.Add(ok);
            Content = panel;
        }
    }

    /// <summary>Lists projects; choosing one raises OnSetLSXM with it and closes.</summary>
    public class XmList : Window
    {
        public delegate void SetLSXM(XmProject_Data project);

        public event SetLSXM OnSetLSXM;

        public XmList(List<XmProject_Data> projects)
        {
            Title = "选择项目";
            Width = 400;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var list = new ListBox { ItemsSource = projects.Select(p => p.m_name ?? p.XMID).ToList(), Margin = new Thickness(10) };
            list.MouseDoubleClick += (s, e) =>
            {
                if (list.SelectedIndex < 0)
                    return;
                OnSetLSXM?.Invoke(projects[list.SelectedIndex]);
                Close();
            };
            Content = list;
        }
    }
}
