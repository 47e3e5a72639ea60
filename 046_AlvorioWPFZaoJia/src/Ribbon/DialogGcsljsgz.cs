// Own code written for the build: the 工程量计算规则 dialog that GetExcelView_Qd's menu opens; no part holds it.
// Written from that call in its plainest working form: it lists the rule names (EntPetaPoco_Zj.QueryZhGZ) and, on OK,
// hands the chosen name back in Tag as a Hashtable under "mn", closing with DialogResult true.
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class DialogGcsljsgz : Window
    {
        private readonly ListBox list = new ListBox { Margin = new Thickness(5) };

        public DialogGcsljsgz()
        {
            Title = "工程量计算规则";
            Width = 320;
            Height = 400;
            list.ItemsSource = new EntPetaPoco_Zj().QueryZhGZ("", null).Select(z => z.Mc).ToList();

            var ok = new Button { Content = "确定", Width = 70, Margin = new Thickness(5), IsDefault = true };
            ok.Click += (s, e) =>
            {
                if (list.SelectedItem == null)
                {
                    return;
                }
                Tag = new Hashtable { { "mn", list.SelectedItem } };
                DialogResult = true;
            };
            var cancel = new Button { Content = "取消", Width = 70, Margin = new Thickness(5), IsCancel = true };

            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            var root = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);
            root.Children.Add(list);
            Content = root;
        }
    }
}
