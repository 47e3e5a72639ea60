/*
 * Code-behind for a view that binds a property grid to a ZalremexViewModel and lets the user edit
 * the P1–P6 and cwP1 fields of a ZalremexMx row through helper dialogs. Each handler opens a
 * DingDianGongShi, ChouSuanWanChengShu or XiTongGongShi dialog without blocking (Show), and the
 * dialog's OkClick callback writes the results back into the row. Every OkClick callback then
 * calls VM.RefreshCbfFormData, and every callback that writes P1 also calls VM.SetDingDian. Each
 * button handler has a double-click twin for the text box. The twin prefills the dialog from the
 * row, colors the box Red and gives it focus back. The private typeState field is set by focus
 * events and is read only to pick each dialog's owner window. CreateVm must run before any dialog
 * is confirmed, because every callback dereferences VM.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using Alvorio.WPF.ZaoJia.Common.E.Attribute;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Zalremex;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.GcModel;
using Newtonsoft.Json;
using Alvorio.WPF.ZaoJia.View;
using System;
using System.Web.UI;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Common.E.Validate;
using System.Windows.Markup;
using ActiproSoftware.Windows.Controls.Docking;
using System.Windows.Interop;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows.Controls.Primitives;


namespace Alvorio.WPF.ZaoJia.Jssh.View.Zalremex
{
    public partial class ZalremexView : UserControl, IView, IMvvmData, IDisposable
    {
        /// <summary>
        /// Must be set before CreateVm, which passes it to the ZalremexViewModel constructor.
        /// </summary>
        public string tagGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Focus-driven state. It is "pg" after the property grid takes focus and "item" while a
        /// combo box has focus. A text box or combo box losing focus resets it to "". The dialog
        /// handlers compare it with "jfjh" to choose the owner window.
        /// </summary>
        string typeState = "";
        /// <summary>
        /// Null until CreateVm runs. Every OkClick callback below calls into it, so a confirm
        /// before CreateVm throws NullReferenceException.
        /// </summary>
        public ZalremexViewModel VM;
        public string ChangeName;
        public string Oldstr;

        public ZalremexView()
        {
            InitializeComponent();
        }


        public virtual void CreateVm()
        {
            // tagGuid is read only here, so changing it after CreateVm doesn't reach the view
            // model.
            VM = new ZalremexViewModel(tagGuid);
            // The grid gets its SelectedObject only inside the DoAfterInitialized callback, so
            // pgZalremex shows nothing until that callback has run.
            this.DoAfterInitialized((sender, e) =>
            {
                 pgZalremex.SelectedObject = VM;
             });
        }

        private void pgZalremex_PropertyChanging(object sender, PropertyDataAccessorChangingRoutedEventArgs e)
        {
            
        }

        private void pgZalremex_PropertyChanged(object sender, PropertyDataAccessorChangedRoutedEventArgs e)
        {
        }

        //定点工时添加按钮
        private void BtnP1_Click(object sender, RoutedEventArgs e)
        {
            // The clicked element's DataContext is expected to be a ZalremexMx row. Any other non-null
            // type throws InvalidCastException here.
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            // Each click creates a fresh dialog. It is shown with Show, so this method returns at
            // once, and all write-back happens later in OkClick, which captures context and
            // sender.
            var o = new DingDianGongShi();
            // The owner defaults to the window hosting this control. When typeState is "jfjh", the
            // third entry of Application.Current.Windows is cast to Window and used instead.
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;
            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            //定点工时界面初始化数据  状态
            o.OkClick += () =>
            {
                // P1 and cwP1 always take the dialog's strValue and CwValue. Where wValue goes
                // depends on whether the row has text in P6.
                context.P1 = o.strValue;
                context.cwP1 = o.CwValue;
                // With P6 empty, wValue goes straight into P5. Otherwise P5 is left unchanged, the
                // three values go into the dialog's jssjD/jssjW/jssjS entries (each skipped when
                // null), and jssjS is forced to "0".
                if (context.P6 == "")
                    context.P5 = o.wValue;
                else
                {
                    //有成本分工时
                    o.FormM.Text = context.P6;
                    // P6 is placed in FormM.Text before GetCbfFormData runs, the same order the
                    // other P6 paths use. The jssj entries are read only after that call.
                    o.GetCbfFormData();
                    if (o.jssjD != null) o.jssjD.Value = o.strValue;
                    if (o.jssjD != null) o.jssjD.CwValue = o.CwValue;
                    if (o.jssjW != null) o.jssjW.Value = o.wValue;
                    if (o.jssjS != null) o.jssjS.Value = "0";
                }
                // SaveData runs for both branches, then RefreshCbfFormData, then SetDingDian, in
                // that order.
                o.SaveData();
                VM.RefreshCbfFormData();
                VM.SetDingDian();
                (sender as Button).Background = new SolidColorBrush(Colors.Red);
                // The button turns Red on confirm and goes back to White only if jssjD and jssjW
                // both exist and both read exactly "0.00". For example, D "0.00" with W "0.00"
                // gives White, while W "0" or a null W keeps it Red.
                if (o.jssjD != null)
                {
                    if (o.jssjD.Value == "0.00" && o.jssjW != null && o.jssjW.Value == "0.00")
                        (sender as Button).Background = new SolidColorBrush(Colors.White);
                }
            };
            o.Show();
        }

        //定点工时输入框赋值
        private void txtP1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new DingDianGongShi();
            // Unlike the button path, the dialog starts from the row's P1 and cwP1. When P6 is
            // non-empty, its form is also loaded through GetCbfFormData and SetFormData(true)
            // before it is shown.
            o.strValue = context.P1;
            o.CwValue = context.cwP1;
           if (context.P6 != "")
            {
                o.FormM.Text = context.P6;
                o.GetCbfFormData();
                o.SetFormData(true);
            }
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                // Same write-back as BtnP1_Click. Here, though, the text box turns Red whatever
                // the values are, and then takes focus back.
                context.P1 = o.strValue;
                context.cwP1 = o.CwValue;
                if (context.P6 == "")
                    context.P5 = o.wValue;
                else
                {
                    //有成本分工时
                    o.FormM.Text = context.P6;
                    o.GetCbfFormData();
                    if (o.jssjD != null) o.jssjD.Value = o.strValue;
                    if (o.jssjD != null) o.jssjD.CwValue = o.CwValue;
                    if (o.jssjW != null) o.jssjW.Value = o.wValue;
                    if (o.jssjS != null) o.jssjS.Value = "0";
                }
                o.SaveData();
                VM.RefreshCbfFormData();
                VM.SetDingDian();
                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();
            };
            o.Show();
        }

        //人工费完成数
        private void BtnRgTcgs_Click(object sender, RoutedEventArgs e)
        {
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            // KjtFormData is a static member of ChouSuanWanChengShu, so this assignment is seen by
            // every instance of that dialog. txtRgTcgs_MouseDoubleClick doesn't assign it, so that
            // path uses whatever value it already holds.
            var cbFData = VM.CbfFormData;
            ChouSuanWanChengShu.KjtFormData = cbFData;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
                {
                    context.P2 = o.strValue;
                    // Only the button paths map "∞" to "100", after trimming (e.g. " ∞ " becomes
                    // "100"). The double-click paths store the text as entered.
                    if (context.P2.Trim() == "∞")
                        context.P2 = "100";
                    // P5 becomes "1" only when cwRes is exactly "1". Any other value, null
                    // included, gives "0". This overwrites whatever P5 held before.
                    context.P5 = o.cwRes == "1" ? "1" : "0";
                    VM.RefreshCbfFormData();
                    (sender as Button).Background = new SolidColorBrush(Colors.Lime);
                };
            o.Show();
        }

        //人工费完成数输入框赋值
        private void txtRgTcgs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            // The dialog is prefilled from P2. The confirmed text replaces P2 with no "∞" mapping.
            o.strValue = context.P2;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                context.P2 = o.strValue;
                context.P5 = o.cwRes == "1" ? "1" : "0";
                VM.RefreshCbfFormData();
                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();
            };
            o.Show();
        }


        //材料费完成数
        private void BtnClTcgs_Click(object sender, RoutedEventArgs e)
        {
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            // WcText is hidden here and in the P4 and P5 handlers, but stays visible in the P2
            // handlers.
            o.WcText.Visibility = Visibility.Hidden;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                // Same flow as the P2 button: the text goes into P3, "∞" becomes "100", and P5 is
                // derived from cwRes.
                context.P3 = o.strValue;
                if (context.P3.Trim() == "∞")
                    context.P3 = "100";
                context.P5 = o.cwRes == "1" ? "1" : "0";
                VM.RefreshCbfFormData();

                (sender as Button).Background = new SolidColorBrush(Colors.Lime);
            };
            o.Show();
        }

        //材料费完成数输入框赋值
        private void txtClTcgs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            o.WcText.Visibility = Visibility.Hidden;
            // The dialog is prefilled from P3. On confirm, P5 is again rewritten from cwRes.
            o.strValue = context.P3;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                context.P3 = o.strValue;
                context.P5 = o.cwRes == "1" ? "1" : "0";
                VM.RefreshCbfFormData();

                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();
            };
            o.Show();
        }

        private void BtnJxTcgs_Click(object sender, RoutedEventArgs e)
        {
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            o.WcText.Visibility = Visibility.Hidden;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                // The P4 button follows the P2/P3 pattern, including the "∞" to "100" mapping.
                context.P4 = o.strValue;
                if (context.P4.Trim() == "∞")
                    context.P4 = "100";
                context.P5 = o.cwRes == "1" ? "1" : "0";
                VM.RefreshCbfFormData();
                (sender as Button).Background = new SolidColorBrush(Colors.Lime);
            };
            o.Show();
        }

        private void txtJxTcgs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            o.WcText.Visibility = Visibility.Hidden;
            // The dialog is prefilled from P4. The text is stored as entered, and P5 is rewritten
            // from cwRes.
            o.strValue = context.P4;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                context.P4 = o.strValue;
                context.P5 = o.cwRes == "1" ? "1" : "0";
                VM.RefreshCbfFormData();
                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();
            };
            o.Show();
        }

        private void BtnJcgs_Click(object sender, RoutedEventArgs e)
        {
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            o.WcText.Visibility = Visibility.Hidden;
            // The dialog is prefilled with "100". The confirmed text is written straight into P5,
            // with no "∞" mapping and no cwRes check.
            o.strValue = "100";
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                context.P5 = o.strValue;
                VM.RefreshCbfFormData();
                (sender as Button).Background = new SolidColorBrush(Colors.Lime);
            };
            o.Show();
        }

        private void txtJcgs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            o.WcText.Visibility = Visibility.Hidden;
            // The dialog starts from the current P5, and the text entered replaces it unchanged.
            o.strValue = context.P5;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                context.P5 = o.strValue;
                VM.RefreshCbfFormData();
                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();
            };
            o.Show();
        }

        private void BtnCbfgs_Click(object sender, RoutedEventArgs e)
        {
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            // Here WcText gets a fixed caption instead of being hidden; the nested o2 dialog below
            // sets the same caption.
            o.WcText.Text = "成本分计算";
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                // An empty P6 resets P1 to "0.00" and leaves cwP1 as it was. A non-empty P6 makes
                // both P1 and cwP1 be recomputed.
                context.P6 = o.strValue;
                if (context.P6 == "")
                    context.P1 = "0.00";
                else
                {
                    //calc
                    var o2 = new ChouSuanWanChengShu();
                    Window w2 = Window.GetWindow(this);
                    if (typeState != "")
                    {
                        if (typeState == "jfjh")
                        {
                            w2 = (Window)Application.Current.Windows[2];
                        }
                    }
                    o2.Owner = w2;

                    o2.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    o2.WcText.Text = "成本分计算";
                    // o2 is never shown. It only evaluates the P6 text: FormM.Text is set,
                    // GetCbfFormData and SetFormData(false) run, and then strValue and CwValue are
                    // read back into P1 and cwP1.
                    o2.FormM.Text = context.P6;
                    o2.GetCbfFormData();
                    o2.SetFormData(false);
                    context.P1 = o2.strValue;
                    context.cwP1 = o2.CwValue;
                }
                // The refresh runs only after P1 and cwP1 hold their final values, and SetDingDian
                // comes last, after the button is colored Lime.
                VM.RefreshCbfFormData();
                (sender as Button).Background = new SolidColorBrush(Colors.Lime);

                VM.SetDingDian();
            };

            o.Show();
        }

        private void txtCbfgs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new ChouSuanWanChengShu();
            o.WcText.Text = "成本分计算";
            // The dialog is prefilled from P6. The confirm logic repeats BtnCbfgs_Click, except
            // that the text box turns Red and takes focus back.
            o.strValue = context.P6;
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            o.OkClick += () =>
            {
                context.P6 = o.strValue;
                if (context.P6 == "")
                    context.P1 = "0.00";
                else
                {
                    //calc
                    var o2 = new ChouSuanWanChengShu();
                    Window w2 = Window.GetWindow(this);
                    if (typeState != "")
                    {
                        if (typeState == "jfjh")
                        {
                            w2 = (Window)Application.Current.Windows[2];
                        }
                    }
                    o2.Owner = w2;
                    o2.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    o2.WcText.Text = "成本分计算";
                    o2.FormM.Text = context.P6;
                    o2.GetCbfFormData();
                    o2.SetFormData(false);
                    context.P1 = o2.strValue;
                    context.cwP1 = o2.CwValue;
                }
                VM.RefreshCbfFormData();
                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();

                VM.SetDingDian();
            };
            o.Show();
        }

        private void BtnJgtjgs_Click(object sender, RoutedEventArgs e)
        {
            var context = (ZalremexMx)((FrameworkElement)sender).DataContext;
            var o = new XiTongGongShi();
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;

            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            //系统结构费工时界面初始化数据  0  时间
            o.OkClick += () =>
            {
                // P1 and cwP1 both take the same strValue, and P5 is reset to "0". SaveData then
                // runs before the refresh and SetDingDian.
                context.P1 = o.strValue;
                context.cwP1 = o.strValue;
                context.P5 = "0";
                (sender as Button).Background = new SolidColorBrush(Colors.Red);
                if (context.P1 == "0.00" && context.P5 == "0.00")
                    (sender as Button).Background = new SolidColorBrush(Colors.White);
                o.SaveData();
                VM.RefreshCbfFormData();
                VM.SetDingDian();
            };

            o.Show();
        }


        private void txtJgtjgs_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var context = (ZalremexMx)((TextBox)sender).DataContext;
            var o = new XiTongGongShi();
            // The dialog is prefilled from P1 and from P5 (as CwValue), and SetFormData runs
            // before Show. On confirm, CwValue is written back to P5 instead of being reset to
            // "0".
            o.strValue = context.P1;
            o.CwValue = context.P5;
            o.SetFormData();
            Window w = Window.GetWindow(this);
            if (typeState != "")
            {
                if (typeState == "jfjh")
                {
                    w = (Window)Application.Current.Windows[2];
                }
            }
            o.Owner = w;
            o.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            o.OkClick += () =>
            {
                context.P1 = o.strValue;
                context.cwP1 = o.strValue;
                context.P5 = o.CwValue;
                o.SaveData();
                VM.RefreshCbfFormData();
                (sender as TextBox).Background = new SolidColorBrush(Colors.Red);
                (sender as TextBox).Focus();
                VM.SetDingDian();
            };
            o.Show();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var context = (ComboBox)sender;
            // SelectedIndex is -1 when nothing is selected, and that value is stored as is before
            // CheckForJsSjs runs.
            VM._currentValue = context.SelectedIndex;
            VM.CheckForJsSjs();
        }

        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                // The selection handler is attached in code when the combo box loads. The two
                // focus lambdas set typeState to "item" while the box has focus and clear it when
                // focus leaves.
                comboBox.SelectionChanged += ComboBox_SelectionChanged;
                comboBox.GotFocus += (a, b) => { typeState = "item"; };
                comboBox.LostFocus += (a, b) => { typeState = ""; };
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clearing typeState makes the owner choice fall back to the window hosting this
            // control.
            typeState = "";
        }

        private void pgZalremex_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus is a bubbling routed event, so focus moving to any element inside the grid
            // also sets "pg".
            typeState = "pg";
        }


        bool isDisposed;

        public void Dispose()
        {
            // Only the isDisposed flag changes; any later call returns at this check.
            if (isDisposed) return;
            isDisposed = true;
        }
    }
}
