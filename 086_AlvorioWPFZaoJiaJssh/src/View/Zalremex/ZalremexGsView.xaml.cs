/*
 * Dialog for editing the formula of one indicator. The caller sets Zalremex and calls LoadData to
 * supply the type code and the indicator list, then binds the lists through LoadBlb or a "BLB"
 * message. Double-clicking an fgFy row appends its code to Sjgs and to the BLB column of the
 * selected fgGs row, and the delete menu strips the last appended code again. On OK, CheckSolsatia
 * validates the text, and the result is written either to Zalremex or to the project's Gcjbxx or
 * DJ/YD parameter objects, depending on the indicator code and the project type code.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Model.DwModel;
using Alvorio.WPF.ZaoJia.Model.ViewHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data;
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Common.Exceptions;

namespace Alvorio.WPF.ZaoJia.Jssh.View.Zalremex
{
    /// <summary>
    /// ZalremexGsView.xaml 的交互逻辑
    /// </summary>
    public partial class ZalremexGsView : Window, INotifyPropertyChanged, IMessage
    {
        /// <summary>
        /// Set by LoadData. fgFy_DoubleClick acts only when it is 2 or 3.
        /// </summary>
        public int Lb = 0;//判断是否是方机械还是扭矩计算字段
        public string Bm = null;
        /// <summary>
        /// Searched by CheckSolsatia and Checkiif, so it must be assigned before either runs;
        /// Exists on a null list throws.
        /// </summary>
        public List<ZaoJia_GC_Zalremex> DicZalremex;//所有结算指标
        /// <summary>
        /// The indicator being edited. btnOK_Click and CheckSolsatia dereference it, so it must be
        /// set before OK is pressed.
        /// </summary>
        public ZaoJia_GC_Zalremex Zalremex = null;
        private string sjgs;
        /// <summary>
        /// The setter raises PropertyChanged, so the += appends in fgFy_DoubleClick also refresh
        /// any binding to Sjgs.
        /// </summary>
        public string Sjgs
        {
            get { return sjgs; }
            set
            {
                sjgs = value;
                OnPropertyChanged("Sjgs");
            }
        }
        private List<MyBlb> allBlb;
        public List<MyBlb> AllBlb
        {
            get { return allBlb; }
            set { allBlb = value; }
        }
        /// <summary>
        /// fgFy_DoubleClick indexes this list by fgFy's selected row, so its order must match the
        /// grid's rows.
        /// </summary>
        private List<MyBlb> lstblb;
        public List<MyBlb> lstBlb
        {
            get { return lstblb; }
            set { lstblb = value; }
        }


        private List<MyGs> lstgs;
        public List<MyGs> lstGs
        {
            get { return lstgs; }
            set { lstgs = value; }
        }
        /// <summary>
        /// Caret offset in txtGS. It grows by each appended code's length and is the floor below
        /// which MenuDel_Click will not cut.
        /// </summary>
        public int SelectionStart;
        public int SelectionLength;
        public ZalremexGsView()
        {
            InitializeComponent();
            // Makes XAML bindings resolve against this window's own properties, such as Sjgs.
            this.DataContext = this;
        }

        /// <summary>
        /// Handles only the "BLB" key and returns true only then; null arguments or other keys
        /// return false. Clearing ItemsSource and the rows before rebinding makes fgFy rebuild from
        /// the new list. Item2 must be a List&lt;MyBlb&gt;, or the cast throws.
        /// </summary>
        public bool ReceiveMessage(System.Tuple<string, object> args)
        {
            if (args == null)
                return false;

            switch (args.Item1)
            {
                case "BLB":
                    this.lstBlb = ((List<MyBlb>)args.Item2);
                    fgFy.ItemsSource = null;
                    fgFy.Rows.Clear();
                    fgFy.ItemsSource = this.lstBlb;

                    return true;
                default:
                    break;
            }
            return false;
        }
        public void LoadData(int _Lb, List<ZaoJia_GC_Zalremex> _zalremex)
        {
            this.Lb = _Lb;
            this.DicZalremex = _zalremex;
        }
        /// <summary>
        /// Binding errors are swallowed, so a failure leaves the grids with whatever source they
        /// had.
        /// </summary>
        public void LoadBlb()
        {
            try
            {
                fgGs.ItemsSource = lstGs;
                fgFy.ItemsSource = lstBlb;
            }
            catch
            {
            }
        }
        private void txtGS_LostFocus(object sender, RoutedEventArgs e)
        {
            // Runs the save checks when the box loses focus so their message boxes appear early;
            // the result changes nothing here.
            if (this.CheckSolsatia(txtGS.Text))
            {
            }
        }

        /// <summary>
        /// Both the Lb 3 and Lb 2 branches do the same work; any other Lb does nothing. For
        /// example, with SelectionStart 0 and code "A1", Sjgs gains "A1", the caret goes to 0 and
        /// SelectionStart becomes 2. The bounds check skips a missing selection, where TopRow is
        /// -1.
        /// </summary>
        private void fgFy_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            int intColIndex = fgFy.Columns["FY"].Index;
            int Index = fgFy.Selection.TopRow;
            if (3 == this.Lb)
            {
                if (Index < this.lstBlb.Count && Index >= 0)
                {
                    MyBlb oBlb = this.lstBlb[Index];
                    int ColIndex = fgGs.Columns["BLB"].Index;
                    int RowIndex = fgGs.Selection.Row;
                    if (RowIndex >= 0)
                        fgGs[RowIndex, ColIndex] = oBlb.Bm;
                    this.Sjgs += oBlb.Bm;
                    // The caret is placed with the old SelectionStart before the code's length is
                    // added.
                    txtGS.Select(SelectionStart, 0);
                    txtGS.Focus();
                    SelectionStart += oBlb.Bm.Length;
                }
            }
            else if (2 == this.Lb)
            {
                if (Index < this.lstBlb.Count && Index >= 0)
                {
                    MyBlb oBlb = this.lstBlb[Index];
                    int ColIndex = fgGs.Columns["BLB"].Index;
                    int RowIndex = fgGs.Selection.Row;
                    if (RowIndex >= 0)
                        fgGs[RowIndex, ColIndex] = oBlb.Bm;
                    this.Sjgs += oBlb.Bm;
                    txtGS.Select(SelectionStart, 0);
                    txtGS.Focus();
                    SelectionStart += oBlb.Bm.Length;
                }
            }

        }

        private void fgGs_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            int ColIndex = fgGs.Columns["BLB"].Index;
            int RowIndex = fgGs.Selection.Row;
            // Requires a valid BLB column and a selected row inside the grid; the handler then
            // only moves the caret to the end of txtGS and focuses it.
            if (ColIndex >= 0 && RowIndex >= 0 && fgGs.Rows.Count > RowIndex)
            {
                string msg = fgGs[RowIndex, ColIndex] as string;
                txtGS.SelectionStart = txtGS.Text.Length;
                txtGS.Focus();
            }
        }
        private void MenuDel_Click(object sender, RoutedEventArgs args)
        {
            int ColIndex = fgGs.Columns["BLB"].Index;
            int RowIndex = fgGs.Selection.Row;
            // Treats the selected row's BLB text as the last code appended and trims that many
            // characters from the end of both txtGS.Text and Sjgs.
            if (ColIndex >= 0 && RowIndex >= 0 && fgGs.Rows.Count > RowIndex)
            {
                string msg = fgGs[RowIndex, ColIndex] as string;
                if (msg != null)
                {
                    // For example, with text "A1+B22", code "B22" and SelectionStart 2, 6-3=3 is
                    // not below 2, so the text becomes "A1+". With SelectionStart 5 the method
                    // returns unchanged.
                    if (txtGS.Text.Length - msg.Length < SelectionStart)
                        return;
                    txtGS.Text = txtGS.Text.Substring(0, txtGS.Text.Length - msg.Length);
                    this.Sjgs = this.Sjgs.Substring(0, this.Sjgs.Length - msg.Length);
                    txtGS.Select(SelectionStart, 0);
                    txtGS.Focus();
                }
            }
        }

        /// <summary>
        /// An empty formula is saved at once with no checks. The other paths save only after
        /// CheckSolsatia passes.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // These are loaded only when the project type code is 4, and written only when the
            // indicator code is "4".
            Jssh_DhyGcParam dhygc_DJ = null;
            Jssh_DhyGcParam dhygc_YD = null;

            if (string.IsNullOrEmpty(txtGS.Text))
            {
                Zalremex.SOLSATIA = txtGS.Text;
                Zalremex.Js_GSZHMS = this.Sjgs;
                this.DialogResult = true;

                this.Close();
                return;
            }
            // When the type code is 4, a fixed tail built from the ELEC_SYSV_DJ and ELEC_SYSV_YD
            // values is appended before checking. That tail contains "/", so the operator warning
            // in CheckSolsatia never fires on this path.
            if (CurGcFormInfo.Current.GcSZDLX_BM == 4)
            {
                dhygc_DJ = Jssh_DhyGcParam.DtltAnPara(CurGcFormInfo.Current.Gcjbxx.GUID, "DJ");
                dhygc_YD = Jssh_DhyGcParam.DtltAnPara(CurGcFormInfo.Current.Gcjbxx.GUID, "YD");
                // For example, ELEC_SYSV_DJ 10 and ELEC_SYSV_YD 0.4 give
                // "1000/10/1000/0.4/1000/0.4". The tail is used only for the check; what is stored
                // is txtGS.Text or Sjgs.
                string lcgs = "1000/" + CurGcFormInfo.Current.Gcdljbxx.ELEC_SYSV_DJ + "/1000/" + CurGcFormInfo.Current.Gcdljbxx.ELEC_SYSV_YD + "/1000/" + CurGcFormInfo.Current.Gcdljbxx.ELEC_SYSV_YD;
                if (CheckSolsatia(txtGS.Text + lcgs))
                {
                    // For indicator "4", the formula goes into both the DJ and the YD parameter
                    // objects instead of into Zalremex.
                    if (this.Zalremex.JS_BM == "4")
                    {
                        // Both fields of both objects receive Sjgs, not the raw text box contents.
                        dhygc_DJ.LL3_SBCLR_GS = Sjgs;
                        dhygc_DJ.LL3_SBCLR_GSZHMS = Sjgs;
                        dhygc_YD.LL3_SBCLR_GS = Sjgs;
                        dhygc_YD.LL3_SBCLR_GSZHMS = Sjgs;
                    }
                    else
                    {
                        Zalremex.SOLSATIA = txtGS.Text;
                        Zalremex.Js_GSZHMS = this.Sjgs;
                    }
                    this.DialogResult = true;

                    // If the check fails the window stays open for further editing.
                    this.Close();
                }

            }
            else
            {
                if (CheckSolsatia(txtGS.Text))
                {
                    if (this.Zalremex.JS_BM == "4")
                    {

                        // For indicator "4" with any other type code, nothing is written and no
                        // DialogResult is set, yet the window still closes, so the caller gets no
                        // true result.
                        if (CurGcFormInfo.Current.GcSZDLX_BM == 3) //SFMC=="机械"
                        {
                            CurGcFormInfo.Current.Gcjbxx.LL3_SBCLR_GS = Sjgs;
                            CurGcFormInfo.Current.Gcjbxx.LL3_SBCLR_GSZHMS = Sjgs;
                            this.DialogResult = true;
                        }
                        else if (CurGcFormInfo.Current.GcSZDLX_BM == 2)  //SFMC=="扭矩"
                        {
                            CurGcFormInfo.Current.Gcjbxx.LL2_SBCLR_GS = Sjgs;
                            CurGcFormInfo.Current.Gcjbxx.LL2_SBCLR_GSZHMS = Sjgs;
                            this.DialogResult = true;
                        }
                    }
                    else
                    {
                        Zalremex.SOLSATIA = txtGS.Text;
                        Zalremex.Js_GSZHMS = this.Sjgs;
                        this.DialogResult = true;
                    }

                    this.Close();

                }
            }
        }
        /// <summary>
        /// Runs in two stages. First, an optional operator warning the user can cancel, which
        /// returns false. Second, when the project is under audit, a lock that rejects indicators
        /// whose stored formula uses a key variable.
        /// </summary>
        public bool CheckSolsatia(string Solsatia)
        {
            // The operator warning applies only if the current indicator is "01" and that code
            // exists in DicZalremex.
            if (DicZalremex.Exists(delegate (ZaoJia_GC_Zalremex o) { return o.JS_BM == "01" && o.JS_BM == Zalremex.JS_BM; }))
            {
                // For example, "[GCSL]" contains none of * / + - and triggers the warning, while
                // "[GCSL]*1.1" passes silently.
                if ((Solsatia.Contains("*") || Solsatia.Contains("/") || Solsatia.Contains("+") || Solsatia.Contains("-")) == false)
                {
                    if (MessageBox.Show("公式验证有误，可能影响计算结果，确定保存?", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            // The audit lock applies only when DicJC is loaded, gcgsfs is not "1" and the project
            // is flagged as checked; otherwise the method returns true.
            if (Model.ViewHelper.CurGcFormInfo.Current.DicJC != null &&
                Model.ViewHelper.CurGcFormInfo.Current.gcgsfs != "1" &&           //给票函包括暂存时可对计价工公式进行修改   
                Model.ViewHelper.CurGcFormInfo.Current.Jssh_gc.ProjectIsCheck)
            {
                // Indicator "01" is exempt from the lock once it has passed the operator warning.
                if (DicZalremex.Any(o => o.JS_BM == "01" && o.JS_BM == Zalremex.JS_BM))
                {
                    return true;
                }
                // The test looks at the stored Zalremex.SOLSATIA, not the new Solsatia, so the lock depends on
                // whether the existing formula already uses a key variable.
                if (DicZalremex.Any(o => o.JS_BM != "01" && o.JS_BM == Zalremex.JS_BM &&
                (Zalremex.SOLSATIA.Contains("[GCSL]") || Zalremex.SOLSATIA.Contains("[JGGCSL]") || Zalremex.SOLSATIA.Contains("[JLGCSL]") ||
                Zalremex.SOLSATIA.Contains("[GCDJ]") || Zalremex.SOLSATIA.Contains("[GCDJ_JCZC]") || Zalremex.SOLSATIA.Contains("[HTDJ]")
                || Zalremex.SOLSATIA.Contains("[CLJGJTZ]") || Zalremex.SOLSATIA.Contains("[CLZCJ]")
                || Zalremex.SOLSATIA.Contains("[ZBWJGGGCSL]") || Zalremex.SOLSATIA.Contains("[ZBWJGBL]")))) //以上公式含义作重大变化：工程审核后不允许修改合同工程招标主材用量和工程量
                {
                    // A nonzero count from this query lifts the lock and falls through to true;
                    // zero blocks the save with a message.
                    if (Jssh_GC_Helper.getCheckCount(CurGcFormInfo.Current.Gcjbxx.GUID, "46", "QueryBW") == 0)
                    {
                        MessageBox.Show("[工程招标清指子目用量]、[工程量]、[清单工程量]、[合同工程量]、[工程单价]、[合同工程单价]、[工程基础单价]或者[工程主材基价]为本工程关键指标，无法修改");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Runs the same operator warning as the first part of CheckSolsatia, without the audit lock.
        /// </summary>
        public bool Checkiif(string Solsatia)
        {
            if (DicZalremex.Exists(delegate (ZaoJia_GC_Zalremex o) { return o.JS_BM == "01" && o.JS_BM == Zalremex.JS_BM; }))
            {
                if ((Solsatia.Contains("*") || Solsatia.Contains("/") || Solsatia.Contains("+") || Solsatia.Contains("-")) == false)
                {
                    if (MessageBox.Show("公式验证有误，可能影响计算结果，确定保存?", "提示", MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Blank text or "###" is accepted at once. Spaces are removed and full-width parentheses
        /// become ASCII ones before checking. Without parentheses, at least one of + - * / must
        /// appear.
        /// </summary>
        public bool CheckJcgs(string Jcgs)
        {
            //必须是10*20901*(1+20203)这种格式
            int lastisz = 0;
            if (Jcgs.Trim().Length == 0 || Jcgs.Trim() == "###")
                return true;

            Jcgs = Jcgs.Replace(" ", "").Replace("（", "(").Replace("）", ")");
            if (Jcgs.IndexOf("(") >= 0)
            {
                // Each "(" after the first character must follow *, / or another "(". Each ")"
                // needs an operator in the span scanned since the previous ")". For example, in
                // "10*20901*(1+20203)" the "(" at index 9 follows "*", and the span before the ")"
                // at index 17 contains "+", so the text passes.
                for (int i = 0; (i < Jcgs.Length); i++)
                    if ("(" == Jcgs.Substring(i, 1))
                    {
                        if (i > 0 && false == (Jcgs.Substring(i - 1, 1) == "*" || Jcgs.Substring(i - 1, 1) == "/" || Jcgs.Substring(i - 1, 1) == "("))
                        {
                            MessageBox.Show("()在*/之后\r\n计算公式格式:将需要计算的基础编码用数学运算符号(+-*/)连接起来" + "\r\n" + "格式如: (1010000+20101)*10");
                            return false;
                        }
                    }
                    else if (")" == Jcgs.Substring(i, 1))
                    {
                        // lastisz is two past the previous ")", so lastisz-1 starts the span just
                        // after that ")".
                        if (lastisz != 0)
                        {
                            if (false == (Jcgs.Substring(lastisz - 1, i - lastisz).IndexOf("+") >= 0 ||
                                Jcgs.Substring(lastisz - 1, i - lastisz).IndexOf("-") >= 0 ||
                                Jcgs.Substring(lastisz - 1, i - lastisz).IndexOf("*") >= 0 ||
                                Jcgs.Substring(lastisz - 1, i - lastisz).IndexOf("/") >= 0))
                            {
                                MessageBox.Show("()在*/之后\r\n计算公式格式:将需要计算的基础编码用数学运算符号(+-*/)连接起来" + "\r\n" + "格式如: (1010000+20101)*10");
                                return false;
                            }
                            else
                                lastisz = i + 2;
                        }
                        else
                        {
                            if (false == (Jcgs.Substring(lastisz, i - lastisz).IndexOf("+") >= 0 ||
                                Jcgs.Substring(lastisz, i - lastisz).IndexOf("-") >= 0 ||
                                Jcgs.Substring(lastisz, i - lastisz).IndexOf("*") >= 0 ||
                                Jcgs.Substring(lastisz, i - lastisz).IndexOf("/") >= 0))
                            {
                                MessageBox.Show("()在*/之后\r\n计算公式格式:将需要计算的基础编码用数学运算符号(+-*/)连接起来" + "\r\n" + "格式如: (1010000+20101)*10");
                                return false;
                            }
                            else
                                lastisz = i + 2;
                        }
                    }
            }
            else
            {
                if (Jcgs.IndexOf("+") >= 0)
                    return true;
                if (Jcgs.IndexOf("-") >= 0)
                    return true;
                if (Jcgs.IndexOf("*") >= 0)
                    return true;
                if (Jcgs.IndexOf("/") >= 0)
                    return true;
                MessageBox.Show("计算公式格式:将需要计算的基础编码用数学运算符号(+-*/)连接起来" + "\r\n" + "格式如: 1010000+20101,10*1010000");

                return false;
            }
            return true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes with a false result so the caller discards any edits.
            this.DialogResult = false;
            this.Close();
        }

        #region 属性改变通知
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Raises the event only when something has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
