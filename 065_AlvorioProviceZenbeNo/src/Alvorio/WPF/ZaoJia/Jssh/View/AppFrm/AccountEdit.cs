// Own code written for the build: the account entry window (账目录入窗口) that 065's QtxmAccountView_Hun opens on a
// blank row (InsertMx) or on a copy of an entry (UpdateMx). Layout made in code, plainest form: the entry's name,
// its amount (autb) and OK/Cancel. OK writes the entry into the selected person's entries and logs a card entry
// (vm.JskSjsrzXx) with the action, which the view reads to decide whether to reload.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Account;
using Alvorio.WPF.ZaoJia.Model.ShuJu;

namespace Alvorio.WPF.ZaoJia.Jssh.View.AppFrm
{
    public class AccountEdit : Window
    {
        public QtxmAccountViewModel vm { get; set; }
        /// <summary>The amount box.</summary>
        public TextBox autb = new TextBox();
        readonly TextBox _mc = new TextBox();
        readonly Button _ok = new Button { Content = "确定", IsDefault = true, Width = 70 };
        readonly Button _cancel = new Button { Content = "取消", IsCancel = true, Width = 70 };
        string _action;
        QtxmModel _item;

        public AccountEdit()
        {
            Width = 320;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _ok.Click += (s, e) => Save();
        }

        public void Init()
        {
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new Label { Content = "名称" });
            panel.Children.Add(_mc);
            panel.Children.Add(new Label { Content = "金额" });
            panel.Children.Add(autb);
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            buttons.Children.Add(_ok);
            buttons.Children.Add(_cancel);
            panel.Children.Add(buttons);
            Content = panel;
            if (vm != null) vm.JskSjsrzXx = null;
        }

        /// <summary>Shows the entry; action is InsertMx (a new entry) or UpdateMx (the entry's copy).</summary>
        public void LoadData(string action, QtxmModel item)
        {
            _action = action;
            _item = item;
            _mc.Text = item.Mc;
            autb.Text = item.AcctAmount.ToString(CultureInfo.CurrentCulture);
        }

        void Save()
        {
            decimal amount;
            if (!decimal.TryParse(autb.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount))
            {
                autb.Focus();
                return;
            }
            var brxx = vm?.selecteditem_Brxx;
            string logged;
            if (_action == "InsertMx")
            {
                var entry = new QtxmModel { Mc = _mc.Text, AcctAmount = amount, AcctAttr = EnumAcctAttr.调账, Rq = DateTime.Now };
                brxx?.QtList.Add(entry);
                _item = entry;
                logged = "Insert";
            }
            else
            {
                // The copy carries the stored entry's key: the entry with that key takes the new values.
                var stored = brxx?.QtList.FirstOrDefault(a => Equals(a.EntityKey, _item.EntityKey) && a.ID == _item.ID);
                if (stored != null)
                {
                    stored.Mc = _mc.Text;
                    stored.AcctAmount = amount;
                    _item = stored;
                }
                logged = "Update";
            }
            if (vm != null && brxx != null)
                vm.JskSjsrzXx = new JskSjsrzModel { JszxxLx = _item.JskLx.HasValue ? _item.JskLx.Value.ToString() : EnumAcctAttr.调账.ToString(), Item = _item, Action = logged };
            DialogResult = true;
        }
    }
}
