/*
 * Runs a calculator window with two panels: a display-driven calculator over txtGsXs, and a
 * formula editor GtxtAnswer next to a grid fg_GsShow whose rows hold formulas. The calculator
 * keeps its pending left operand, operator and memory in fields, and applies the pending operator
 * whenever another operator or = is pressed, so input is evaluated strictly left to right. Error
 * words in the display are replaced by the next digit and read as 0 wherever they are parsed. The
 * formula side inserts button captions at the caret and, on request, passes each grid row's QDZGS
 * text to CalculateFormula and writes the result into JSJG. CalculateFormula also reads the same
 * grid to map BHZS keys to GSSJ values. GButtonM_Cilck loads the grid from a workbook file and
 * ButtonCE_Click removes it; GButtonCal_Click evaluates only while a source is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools.Jsq
{
    /// <summary>
    /// Jsq.xaml 的交互逻辑
    /// </summary>
    public partial class Jsq :Window,Alvorio.WPF.ZaoJia.ExtensionCore.IWindow
    {
        /// <summary>
        /// Checked by GButtonCal_Click, which evaluates nothing while it is true.
        /// </summary>
        private bool isClose = false;//窗体是否已关闭
        /// <summary>
        /// Holds the left side waiting for an operator; ButtonCal_Click reloads it from the display
        /// after folding in each pending operation.
        /// </summary>
        private double dblOperand1; //操作数1
        /// <summary>
        /// The right side, read from the display when an operator or = is pressed.
        /// </summary>
        private double dblOperand2; //操作数2
        /// <summary>
        /// Starts as null, not "", so the first operator press takes the else branch, where
        /// txtGsXs.Text is read as the second operand.
        /// </summary>
        private string strCalc; //运算符
        /// <summary>
        /// Memory register for MC, MR, M+ and M-; it starts at 0 and ButtonCE_Click does not reset
        /// it.
        /// </summary>
        private double num;   //记忆数
        /// <summary>
        /// Counts decimal points typed into the current operand; reset when an operator or clear is
        /// pressed, so a second "." is ignored until then.
        /// </summary>
        private int eDot;   //小数点只添加一次

        public Jsq()
        {
            InitializeComponent();
          }
        #region 公式标签部分单击
        /// <summary>
        /// 公式标签单击隐藏可行性标签部分
        /// </summary>
        private void barbtnGs_Click(object sender, RoutedEventArgs e)
        {
            // PanelGs and PanelKx are switched so only one shows; barbtnKx_Click does the reverse.
            this.PanelKx.Visibility = Visibility.Collapsed;
            this.PanelGs.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 可行性标签单击隐藏公式标签部分
        /// </summary>
        private void barbtnKx_Click(object sender, RoutedEventArgs e)
        {
            this.PanelGs.Visibility = Visibility.Collapsed;
            this.PanelKx.Visibility = Visibility.Visible;
        }

       /// <summary>
       /// 公式按钮数字按键
       /// </summary>
        private void ButtonNum_Click(object sender, RoutedEventArgs e)
        {
            // The button caption is the digit to enter, so one handler serves every digit key.
            string btnContent = ((Button)sender).Content.ToString();
            TextBox result = txtGsXs;

            // A display of "0" or one of the three error words counts as empty, so the digit
            // replaces it: "0" then 5 gives "5", while "12" then 5 gives "125".
            if (result.Text == "0" || result.Text == "错误" || result.Text == "非法" || result.Text == "无限")
            {
                result.Text = btnContent;
            }
            else
            {
                result.Text += btnContent;
            }
        }
        /// <summary>
        /// 清除全部
        /// </summary>
        private void ButtonCE_Click(object sender, RoutedEventArgs e)
        {
            txtGsXs.Text = null;
            // Dropping the grid source means GButtonCal_Click does nothing until GButtonM_Cilck
            // sets a source again.
            fg_GsShow.ItemsSource = null;
            // Using "" rather than the initial null sends the next operator press down the first
            // branch of ButtonCal_Click, which stores the display as dblOperand1 without computing
            // anything.
            strCalc = "";
            // Allows one decimal point again in the fresh operand.
            eDot = 0;
           
        }
        /// <summary>
        /// 正切余切正弦余弦
        /// </summary>
        private void ButtonTsCal_Click(object sender, RoutedEventArgs e)
        {
            // d is entered in degrees and turned into radians before the trigonometric call.
            TextBox result = txtGsXs;
            // An empty box or an error word is read as 0.
            double d = ParseOrZero(result.Text);
            // Worked case: 90 becomes π/2, and sin then shows 1.
            d = d * Math.PI / 180.0;
                        // Only the four captions below change the display; any other caption
                        // leaves it as it is.
                        switch (((Button)sender).Content.ToString())
            {
                case "sin":
                    result.Text = (Math.Sin(d)).ToString();
                    break;
                case "cos":
                    result.Text = (Math.Cos(d)).ToString();
                    break;
                case "tan":
                    result.Text = (Math.Tan(d)).ToString();
                    break;
                case "cot":
                    // At 0° the tangent is 0, so 1/0 gives positive infinity, which is written
                    // through ToString rather than as 无限.
                    result.Text = (1/Math.Tan(d)).ToString();
                    break;
            }
        }
        /// <summary>
        /// 公式按钮小数点
        /// </summary>
        private void ButtonDot_Click(object sender, RoutedEventArgs e)
        {
            // eDot is reset only by ButtonCal_Click and ButtonCE_Click. A dot typed on the display
            // "0" gives "0.", after which digits append because the text is no longer "0".
            if (eDot < 1)
            {
                txtGsXs.Text += ((Button)sender).Content.ToString();
                eDot++;
            }
        }

        /// <summary>
        /// double.TryParse leaves v at 0 when parsing fails, so null, "", an error word or text
        /// such as "1.2.3" all give 0; the current culture decides the decimal separator.
        /// </summary>
        private static double ParseOrZero(string s)
        {
            double v;
            double.TryParse(s, out v);
            return v;
        }
       /// <summary>
       /// 公式按钮运算符
       /// </summary>
        private void ButtonCal_Click(object sender, RoutedEventArgs e)
        {
            // Reached after ButtonCE_Click or ButtonAnswer_Click has set strCalc to "": the
            // display becomes the left operand and is reset to "0" for the right one.
            if (strCalc == "")
            {
                strCalc = ((Button)sender).Content.ToString();
                dblOperand1 = ParseOrZero(txtGsXs.Text);
                txtGsXs.Text = "0";
            }
            else
            {
                // The pending operator is applied before the new one is stored, so operators run
                // strictly left to right with no precedence: 2 + 3 * 4 = folds 2+3 into
                // dblOperand1 when * is pressed and ends at 20.
                dblOperand2 = ParseOrZero(txtGsXs.Text);
                // While strCalc is still null no case matches, so the display is kept and becomes
                // dblOperand1 further down.
                switch (strCalc)
                {
                    case "+":
                        txtGsXs.Text = ((dblOperand1 + dblOperand2).ToString()).ToString();
                        break;
                    case "-":
                        txtGsXs.Text = ((dblOperand1 - dblOperand2).ToString()).ToString();
                        break;
                    case "*":
                        txtGsXs.Text = ((dblOperand1 * dblOperand2).ToString()).ToString();
                        break;
                    case "/":
                        // Division by zero leaves 错误 in the display and shows a message; the
                        // operator just pressed still becomes the pending one.
                        if (dblOperand2 == 0)
                        {
                            MessageBox.Show("非法数据，除数为0！");
                            txtGsXs.Text = "错误";
                        }
                        else
                        {
                            txtGsXs.Text = ((dblOperand1 / dblOperand2).ToString()).ToString();
                        }
                        break;
                }
                strCalc = ((Button)sender).Content.ToString();
                // TryParse sets dblOperand1 to 0 when the display holds 错误 or other text it cannot
                // parse, so after a division by zero the chain continues from 0. The display is
                // reset to "0", so the running result is not shown until = is pressed.
                double.TryParse(txtGsXs.Text, out dblOperand1);
                txtGsXs.Text = "0";
            }
            // Both branches end here, so the next operand may take its own decimal point.
            eDot = 0;
        }
        /// <summary>
        /// 公式按钮回退
        /// </summary>
        private void Buttonback_Click(object sender, RoutedEventArgs e)
        {
            string result = txtGsXs.Text;
            // Empty text and the error words are left unchanged; an error word goes away only when
            // a digit replaces it or the display is cleared.
            if (result != "" && result != "错误" && result != "非法" && result != "无限")
            {
                txtGsXs.Text = result.Substring(0, result.Length - 1);
                // Deleting the last remaining character leaves "0", which the next digit replaces
                // rather than extends.
                if (txtGsXs.Text == "")
                {
                    txtGsXs.Text = "0";
                }
            }
        }
        /// <summary>
        /// 公式按钮记忆
        /// </summary>
        private void ButtonM_Click(object sender, RoutedEventArgs e)
        {
            // The caption picks the memory action; only MR changes the display.
            switch (((Button)sender).Content.ToString())
            {
                case "MC":
                    num = 0;
                    break;
                case "MR":
                    // Worked case from a cleared memory: M+ on 5 and then M- on 2 leave num at 3,
                    // which MR shows.
                    txtGsXs.Text = num.ToString();
                    break;
                case "M-":
                    // M- and M+ read an error word or an empty box as 0.
                    num = num - ParseOrZero(txtGsXs.Text);
                    break;
                case "M+":
                    num = num + ParseOrZero(txtGsXs.Text);
                    break;
            }
        }
        /// <summary>
        /// 公式按钮开方
        /// </summary>
        private void ButtonKh_Click(object sender, RoutedEventArgs e)
        {
            // The 1/x caption takes the reciprocal; any other caption on this handler takes the
            // square root.
            if (((Button)sender).Content.ToString() == "1/x")
            {
                // Worked case: 4 gives 0.25, and 0 (including empty or error text) gives 无限
                // instead of dividing.
                double d = ParseOrZero(txtGsXs.Text);
                if (d != 0)
                {
                    txtGsXs.Text = (1 / d).ToString();
                }
                else
                {
                    txtGsXs.Text = "无限";
                }
            }
            else
            {
                double d = ParseOrZero(txtGsXs.Text);
                // 9 gives 3, while negative input such as -9 shows 非法; ButtonAnswer_Click turns 非法
                // back into "0" with a message when no operator is pending.
                if (d >= 0)
                   txtGsXs.Text = ((double)Math.Sqrt(d)).ToString();
                else
                    txtGsXs.Text = "非法";
            }
        }
        /// <summary>
        /// 公式按钮等号
        /// </summary>
        private void ButtonAnswer_Click(object sender, RoutedEventArgs e)
        {
            // dblOperand2 becomes 0 when the display does not parse, so text that cannot be parsed
            // acts as a zero operand and, for /, ends in the zero-divisor message.
            double.TryParse(txtGsXs.Text, out dblOperand2);
            // With no pending operator (null at start, or "" after = or clear), = does no
            // arithmetic and only handles a 非法 display; pressing = twice does not repeat the last
            // operation.
            if (string.IsNullOrEmpty(strCalc))
            {
                if (txtGsXs.Text == "非法")
                {
                    System.Windows.Clipboard.Clear();
                    txtGsXs.Text = "0";
                    MessageBox.Show("非法数据，负数不能开方！");
                }
                return;
            }
            switch (strCalc)
            {
                case "+":
                    txtGsXs.Text = ((dblOperand1 + dblOperand2).ToString()).ToString();
                    break;
                case "-":
                    txtGsXs.Text = ((dblOperand1 - dblOperand2).ToString()).ToString();
                    break;
                case "*":
                    txtGsXs.Text = ((dblOperand1 * dblOperand2).ToString()).ToString();
                    break;
                case "/":
                    if (dblOperand2 == 0)
                    {
                        MessageBox.Show("非法数据，除数为0！");
                        txtGsXs.Text = "错误";
                    }
                    else
                    {
                        txtGsXs.Text = ((dblOperand1 / dblOperand2).ToString()).ToString();
                    }
                    break;
            }
            // Clearing strCalc makes the next operator press take the result as dblOperand1, so 2
            // + 3 = * 4 = gives 20.
            strCalc = "";
        }
        #region GTE
        /// <summary>
        /// 公式按钮单机事件
        /// </summary>
        private void InsertFormulaText(string x)
        {
            // Text is inserted only when CellCount(x) returns 0 or 1; any other count makes the
            // click do nothing. CellCount is called twice for the same x.
            if (CellCount(x) == 0 || CellCount(x) == 1)
            {
                if (x != "行")
                    x = x.ToUpper();
                // Insertion happens at the caret, not at the end: with the caret at 2 in "A+B",
                // inserting "c" gives "A+CB".
                var CurPos = GtxtAnswer.CaretIndex;//获取光标索引
                GtxtAnswer.Text = GtxtAnswer.Text.Insert(CurPos, x);
                GtxtAnswer.Focus();
                // After insertion the caret sits one past the start for single characters and for
                // text containing "(". It stays at the start for text containing ")" but no "(",
                // and lands after the whole text otherwise. For example, "SUM(" inserted at 3
                // leaves the caret at 4, and "AB" at 3 leaves it at 5.
                if (x.Length == 1 || x.Contains("("))
                    GtxtAnswer.CaretIndex = CurPos + 1;
                else if (x.Contains(")"))
                    GtxtAnswer.CaretIndex = CurPos;
                else
                    GtxtAnswer.CaretIndex = CurPos + x.Length;
            }
        }
        /// <summary>
        /// 公式按钮清空
        /// </summary>
        private void GButtonDE_Click(object sender, RoutedEventArgs e)
        {
            // Only the formula box is emptied; the grid and its JSJG results stay.
            GtxtAnswer.Text = null;
       }
        /// <summary>
        /// 公式按钮回退
        /// </summary>
        private void GButtonback_Click(object sender, RoutedEventArgs e)
        {
            if (GtxtAnswer.Text.Length == 0)
                return;
            // Always removes the last character, wherever the caret is; replacing Text moves the
            // caret, so the caret index is read before the change.
            var CurPos = GtxtAnswer.CaretIndex;
            GtxtAnswer.Text = GtxtAnswer.Text.Substring(0, GtxtAnswer.Text.Length - 1);
            // Math.Max keeps the caret at 0 when it was already at the start.
            GtxtAnswer.CaretIndex = Math.Max(0, CurPos - 1);
        }
        /// <summary>
        /// 公式按钮所有按键
        /// </summary>
        private void GButton_Click(object sender, RoutedEventArgs e)
        {
            // Each formula key passes its own caption, so the caption is exactly the text that
            // gets inserted.
            InsertFormulaText(((Button)sender).Content.ToString());
        }
        /// <summary>
        /// 数值计算
        /// </summary>
        private void GButtonCal_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens while the grid has no source, for example after ButtonCE_Click.
            if (fg_GsShow.ItemsSource != null)
            {
                if (!isClose)
                {
                    // The grid source must be a DataView; results go into its underlying
                    // DataTable, so the grid shows them through the view.
                    var dt = (fg_GsShow.ItemsSource as System.Data.DataView).Table;

                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        // Rows whose trimmed QDZGS is empty keep their existing JSJG. Every other
                        // row gets CalculateFormula's string, which is empty when evaluation
                        // throws.
                        var Field = dr["QDZGS"]?.ToString()?.Trim();
                        if (Field.Length > 0)
                        {
                            dr["JSJG"] = CalculateFormula(Field);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 输入运算符计算
        /// </summary>
        private string CalculateFormula(string formula)
        {
            string strResult = null;
            string strGs = formula;
            // Any exception thrown below is caught and ends in the empty-string return at the
            // bottom, so callers receive "" rather than an error.
            try
            {
                #region 栈的结构特点
                Stack<string> _OperatorText = new Stack<string>(); //运算符堆栈

                Stack<string> _TextBeforeK = new Stack<string>();//括号前的值
                Stack<string> _OperatorTextBeforeK = new Stack<string>();//括号前的运算符
                Stack<string> _IsK = new Stack<string>();//判断是不是括号
                int KNum = 0; //当前括号数量
                int AllKNum = 0; //总的括号数量
                #endregion

                #region 算式拼接
                strResult = "";
                // The appended "=" is not a number character, so it is the last entry the scan
                // pushes onto _OperatorText.
                strGs = strGs + "="; //拼接算式
                for (int i = 0; i < strGs.Length; i++)
                {
                    #region 获得运算符左右运算数
                    // Each character is lower-cased so that letters can match the lower-case
                    // character class.
                    string ocValue = strGs.Substring(i, 1).ToLower();//符号
                    var tetMb = new System.Text.RegularExpressions.Regex("^[gsigf0-9.]+$");//判断是数字，或者欧除了g以外

                    // Characters in the class (digits, '.', g, s, i, f) accumulate in strResult.
                    // '(' and ')' push strResult onto _TextBeforeK, record the bracket in
                    // _OperatorTextBeforeK and restart strResult. Every other character goes alone
                    // onto _OperatorText. For 2*(3+4) this leaves "*", "+" and "=" on
                    // _OperatorText, and "2" then "34" on _TextBeforeK, because operators do not
                    // restart strResult.
                    if (!tetMb.IsMatch(ocValue))
                    {
                        if (ocValue == "(")
                        {
                            _TextBeforeK.Push(strResult);
                            _IsK.Push(strResult);
                            _OperatorTextBeforeK.Push(ocValue);
                            strResult = "";
                            continue;
                        }
                        else if (ocValue == ")")
                        {
                            _OperatorTextBeforeK.Push(ocValue);
                            _TextBeforeK.Push(strResult);
                            strResult = "";
                            continue;
                        }
                        _OperatorText.Push(ocValue);
                        continue;
                    }

                    strResult = strResult + ocValue;
                    continue;
                    #endregion
                }
                #endregion
                // Builds a lookup from the grid, mapping lower-cased BHZS to GSSJ for every row.
                // Two rows whose BHZS repeat or differ only by case make Add throw, and the
                // formula then evaluates to "".
                System.Collections.Generic.Dictionary<string, string> _gs = new Dictionary<string, string>();
                foreach (System.Data.DataRow item in (fg_GsShow.ItemsSource as System.Data.DataView).Table.Rows)
                {
                    _gs.Add(item["BHZS"].ToString().ToLower(), item["GSSJ"].ToString());
                }
                // key numbers the rewritten groups; each ")" and each rewritten "(" group pushes
                // the current value onto _stackValue.
                int key = 0;//存算式的key值
                Stack<string> _stackValue = new Stack<string>(); //数字堆栈
                Stack<string> _stackFocus = new Stack<string>(); //关键字🏆栈
                Stack<string> _stackCal = new Stack<string>(); //符号堆栈
                // Unlike tetMb this pattern is unanchored, so it matches any string containing one
                // of the characters; on one-character tokens the two tests agree.
                var tet = new System.Text.RegularExpressions.Regex("[gsigf.0-9]");
                #region 替换zs
                do
                {
                    // Pop throws on an empty stack, so a formula with no brackets at all ends in
                    // the catch here.
                    var zs = _OperatorTextBeforeK.Pop();
                    string strzs = "";
                    if (zs != "(" && zs != ")")
                    {
                        // Pops _OperatorText tokens into strzs until it ends with ')'. Number
                        // characters are appended bare, as are multi-character tokens in neither
                        // OperatorList nor TrueFalse. Other single characters and multi-character
                        // tokens in either list are padded with spaces.
                        do
                        {
                            var ee = _OperatorText.Pop(); //取出zs符号，然后先计算zs的提运算，存储到tmp参数
                            if (ee.Length == 1)
                            {
                                if (tet.IsMatch(ee))
                                {
                                    strzs = strzs + ee;
                                }
                                else
                                {
                                    strzs = strzs + " " + ee + " ";
                                }
                            }
                            else
                            {
                                if (OperatorList.Contains(ee))
                                    strzs = strzs + " " + ee + " ";
                                else
                                    if (!TrueFalse.Contains(ee.Trim()))
                                    strzs = strzs + ee;
                                else
                                    strzs = strzs + " " + ee + " ";
                            }
                        } while (strzs[strzs.Length - 1] != ')');
                        // Two ")" tokens are pushed back onto _OperatorText once the group has
                        // been read.
                        _OperatorText.Push(")");
                        _OperatorText.Push(")");
                    }
                    // The trailing ')' is replaced by the wrapping one: strzs "1 + 2)" gives "(1 +
                    // 2)".
                    var tmp = "(" + strzs.Substring(0, strzs.Length - 1) + ")";
                    KNum++;
                    // KNum is incremented before the test, so tmp is pushed back for another pass
                    // only while the count stays below AllKNum; otherwise the loop ends.
                    if (KNum < AllKNum)
                    {
                        _OperatorText.Push(tmp);
                        continue;
                    }
                    break;
                }
                while (true);

                #endregion

                #region 替换关键字
                // Moves the remaining _OperatorText tokens onto _stackValue until the stack is
                // empty or a break below ends the pass.
                do
                {
                    if (_OperatorText.Count == 0) break; ;

                    var item = _OperatorText.Pop();  //取元素
                    // For one-character tokens, number characters go straight to _stackValue, and
                    // ")" pushes a new key and ends the pass. "(" collapses a group. Any other
                    // character is pushed onto _stackFocus and ends the pass.
                    if (item.Length == 1)
                    {
                        if (tet.IsMatch(item))
                        {
                            _stackValue.Push(item);
                        }
                        else
                        {
                            if (item == ")")
                            {
                                key++;
                                _stackValue.Push(key.ValObjToStr());//添加key值，然后替换堆栈内各个符号中的值
                            }
                            else
                                if (item == "(")
                            {
                                // The "$" marker bounds the group: entries moved from _stackFocus
                                // (skipping "[" and stopping at "]") land above it.
                                _stackValue.Push("$");
                                var n = _stackValue.Count;
                                do
                                {
                                    var tmp = _stackFocus.Pop();
                                    if (tmp == "[") continue;
                                    if (tmp == "]") break;
                                    if (tmp == null) break;
                                    _stackValue.Push(tmp);
                                } while (true);
                                n = _stackValue.Count;
                                n = n - 1;
                                string tmp1 = "";
                                // Pops the entries above the "$" marker, replacing values found in
                                // trueFalsePy through _gs. Values are joined with "*" while n, the
                                // count still left, exceeds 1; for example "a" then "b" with n at
                                // 2 and 1 give "a*b".
                                while (n > 0)
                                {
                                    var vValue = _stackValue.Pop();
                                    if (vValue != "$")
                                    {
                                        if (trueFalsePy.Contains(vValue))
                                        {
                                            vValue = _gs[vValue];
                                        }

                                        if (n > 1)
                                            tmp1 += vValue + "*";
                                        else
                                            tmp1 += vValue;
                                        n = n - 1;
                                        continue;
                                    }
                                    if (vValue == "$") break;
                                    _stackValue.Push(vValue);
                                    n = n - 1;
                                }
                                _stackValue.Pop();
                                if (tmp1.ToString() == "")
                                {
                                    continue;
                                }
                                // An empty joined text pushes nothing; otherwise the current key
                                // and the joined text, opened with "(", are pushed as a pair.
                                _stackValue.Push(key.ValObjToStr());//添加key值，然后替换堆栈内各个符号中的值
                                _stackValue.Push("(" + tmp1.ToString());
                                continue;
                            }
                            else { _stackFocus.Push(item); }
                            break;
                        }
                    }
                    else
                    {
                        // Multi-character tokens other than "(" are popped and dropped.
                        if (item == "(")
                        {
                            key++;
                            // Mirrors the "$" branch, but increments key first, joins values with
                            // no separator, and closes the text with ")" unless it already ends in
                            // one.
                            _stackValue.Push("$$");
                            var n = _stackValue.Count;
                            do
                            {
                                var tmp = _stackFocus.Pop();
                                if (tmp == "[") continue;
                                if (tmp == "]") break;
                                if (tmp == null) break;
                                _stackValue.Push(tmp);

                            } while (true);
                            n = _stackValue.Count;
                            n = n - 1;
                            string tmp1 = "";
                            while (n > 0)
                            {
                                var vValue = _stackValue.Pop();
                                if (vValue != "$$")
                                {
                                    if (trueFalsePy.Contains(vValue))
                                    {
                                        vValue = _gs[vValue];
                                    }

                                    tmp1 += vValue;
                                    n = n - 1;
                                    continue;
                                }
                                if (vValue == "$$") break;
                                _stackValue.Push(vValue);
                                n = n - 1;

                            }
                            _stackValue.Pop();
                            if (tmp1.ToString() == "")
                            {
                                continue;
                            }

                            tmp1 = tmp1.TrimEnd();
                            _stackValue.Push(key.ValObjToStr());//添加key值，然后替换堆栈内各个符号中的值
                            if (tmp1[tmp1.Length - 1] == ')')
                            {
                                _stackValue.Push(("(" + tmp1.ToString() + "").Trim());
                                continue;
                            }
                            _stackValue.Push(("(" + tmp1.ToString() + ")").Trim());
                            continue;
                        }
                    }

                } while (true);

                #endregion

                // m counts complete pairs on _stackValue; an odd leftover entry stays there.
                int m = _stackValue.Count / 2;//替换堆栈一个由key+,替换值

                if (_stackValue.Count > 0)
                {


                    Stack<string> _strKey = new Stack<string>();  //化简堆栈
                                                                  //遍历有顺序，按顺序赋值给新的替代赋值过的参数，_长度只有改变
                    for (int i = 0; i < m; i++)
                    {
                        // Within each pair the first entry popped goes to _strKey and the second
                        // goes to _OperatorText.
                        var _keyCur = _stackValue.Pop();
                        var _itemCur = _stackValue.Pop();
                        _strKey.Push(_keyCur);
                        _OperatorText.Push(_itemCur);
                    }

                    var count_OperatorText = _OperatorText.Count;
                    string strHj = "";
                    for (int i = 0; i < count_OperatorText; i++)
                    {
                        var tmp = _strKey.Pop();
                        strHj = strHj + _OperatorText.Pop();
                        if (m > 0)
                        {
                            // Each of the first m pieces wraps what has been joined so far in
                            // brackets with its key, so key "k" and "abc" give "[ k abc]"; pieces
                            // beyond m are appended without a wrapper.
                            strHj = "[" + " " + tmp + " " + strHj + "]";
                        }
                        m--;
                    }

                    #region 计算结果

                    // The nested text becomes the single entry evaluated below.
                    _OperatorText.Push(strHj);
                    Stack<string> _Stack = new Stack<string>();

                    do
                    {
                        var RObj = _OperatorText.Pop();
                        // Each item starts by pushing "1" onto _stackCal as the starting factor
                        // for its term.
                        double cc = 1;
                        _stackCal.Push(cc.ValObjToStr());

                        var tet1 = new System.Text.RegularExpressions.Regex("^[0-9.]+$"); // 只有数值
                        // A bare number pushes "*", "*" and itself above the starting "1", and no
                        // bracket is scanned.
                        if (tet1.IsMatch(RObj.Trim()))
                        {
                            _stackCal.Push("*");
                            _stackCal.Push("*");
                            _stackCal.Push(RObj);
                        }
                        else
                        {

                            #region 循环计算填补
                            do
                            {
                                //切割可计算的表达式
                                var _0 = RObj.IndexOf("["); // 第一个括号匹配出到这里
                                // Each pass takes the text between the first "[" and the first
                                // "]", evaluates it, and then continues with the text after that
                                // "]"; the loop ends when no "[" remains.
                                var _1 = RObj.IndexOf("]"); // 匹配出右括号到这里
                                if (_0 > -1)
                                {

                                    var str = RObj.Substring(_0 + 1, _1 - _0 - 1);

                                    string nStr = "";
                                    for (int j = 0; j < str.Length; j++)
                                    {
                                        var it = str.Substring(j, 1);
                                        // Number characters extend nStr. A "-" at the start, or
                                        // after a non-number character, is a sign and also joins
                                        // nStr.
                                        if (tet.IsMatch(it))
                                        {
                                            nStr += it;
                                            continue;
                                        }
                                        if ((j == 0 && it == "-") || (j > 0 && it == "-" && !tet.IsMatch(str.Substring(j - 1, 1))))
                                        {
                                            nStr += "-";
                                            continue;
                                        }
                                        else
                                        {
                                            // Any other character pops four _stackCal entries and
                                            // folds nStr into them, using that character as the
                                            // operator. It then pushes three back (efFront, bCur,
                                            // bFront), so efCur is discarded.
                                            var bCur = _stackCal.Pop();
                                            var bFront = _stackCal.Pop();
                                            var efCur = _stackCal.Pop();
                                            var efFront = _stackCal.Pop();

                                            if (nStr.Length > 0)
                                            {
                                                var Num = nStr.ValObjToDouble();
                                                var _bNum = bFront.ValObjToDouble();
                                                var _efNum = efFront.ValObjToDouble();
                                                if (it == "*")
                                                {
                                                    // For "*", an operand other than 1 multiplies
                                                    // bFront, while an operand of exactly 1 multiplies
                                                    // efFront instead.
                                                    if (Num != 1)
                                                        _bNum = Math.Round(_bNum * Num, 10);
                                                    else
                                                        _efNum = Math.Round(_efNum * Num, 10);
                                                    bFront = _bNum.ValObjToStr();
                                                    efFront = _efNum.ValObjToStr();
                                                }
                                                if (it == "+")
                                                {
                                                    // For + and -, a nonzero efFront scales the operand:
                                                    // bFront 2, nStr 3 and efFront 4 give 2 + 3*4 = 14,
                                                    // while efFront 0 gives 2 + 3 = 5. Each result is
                                                    // rounded to 10 decimals.
                                                    if (_efNum != 0)
                                                        _bNum = Math.Round(_bNum + Num * _efNum, 10);
                                                    else
                                                        _bNum = Math.Round(_bNum + Num, 10);
                                                    bFront = _bNum.ValObjToStr();
                                                }
                                                if (it == "-")
                                                {
                                                    if (_efNum != 0)
                                                        _bNum = Math.Round(_bNum - Num * _efNum, 10);
                                                    else
                                                        _bNum = Math.Round(_bNum - Num, 10);
                                                    bFront = _bNum.ValObjToStr();
                                                }
                                                if (it == "/")
                                                {
                                                    // Division uses the operand times a nonzero efFront
                                                    // as divisor: 12 / (3*2) = 2.
                                                    if (_efNum != 0)
                                                        _bNum = Math.Round(_bNum / (Num * _efNum), 10);
                                                    else
                                                        _bNum = Math.Round(_bNum / Num, 10);
                                                    bFront = _bNum.ValObjToStr();
                                                }
                                            }
                                            _stackCal.Push(efFront);
                                            _stackCal.Push(bCur);
                                            _stackCal.Push(bFront);
                                            // nStr restarts with the operator character, so the
                                            // next number is read with that character in front.
                                            nStr = "";
                                            nStr += it;
                                        }


                                    }
                                    // After the scan, the top two _stackCal entries are replaced
                                    // through _gs when they appear in trueFalsePy.
                                    var bCur2 = _stackCal.Pop();
                                    if (trueFalsePy.Contains(bCur2))
                                        bCur2 = _gs[bCur2];
                                    _stackCal.Push(bCur2);
                                    var bFront2 = _stackCal.Pop();
                                    if (trueFalsePy.Contains(bFront2))
                                        bFront2 = _gs[bFront2];
                                    _stackCal.Push(bFront2);
                                    var efCur2 = _stackCal.Pop();
                                    var efFront2 = _stackCal.Pop();
                                    var _bNum2 = bFront2.ValObjToDouble();
                                    var _efNum2 = efFront2.ValObjToDouble();
                                    var Num2 = nStr.ValObjToDouble();
                                    // The leftover nStr is applied only when it is exactly "*",
                                    // "+", "-" or "/"; for "*" the test is whether bFront is 1.
                                    if (nStr.Length > 0)
                                    {
                                        if (nStr == "*")
                                        {
                                            if (_bNum2 != 1)
                                                _bNum2 = Math.Round(_bNum2 * Num2, 10);
                                            else
                                                _efNum2 = Math.Round(_efNum2 * Num2, 10);

                                        }
                                        if (nStr == "+")
                                        {
                                            if (_efNum2 != 0)
                                                _bNum2 = Math.Round(_bNum2 + Num2 * _efNum2, 10);
                                            else
                                                _bNum2 = Math.Round(_bNum2 + Num2, 10);
                                        }
                                        if (nStr == "-")
                                        {
                                            if (_efNum2 != 0)
                                                _bNum2 = Math.Round(_bNum2 - Num2 * _efNum2, 10);
                                            else
                                                _bNum2 = Math.Round(_bNum2 - Num2, 10);
                                        }
                                        if (nStr == "/")
                                        {
                                            if (_efNum2 != 0)
                                                _bNum2 = Math.Round(_bNum2 / (Num2 * _efNum2), 10);
                                            else
                                                _bNum2 = Math.Round(_bNum2 / Num2, 10);
                                        }
                                    }

                                    // bFront2 is not pushed back; its updated value goes onto
                                    // _Stack as the result of this segment.
                                    _stackCal.Push(efFront2);
                                    _stackCal.Push(efCur2);
                                    _stackCal.Push(bCur2);
                                    _Stack.Push(_bNum2.ValObjToStr());
                                    // Drops the processed segment and its "]" from RObj.
                                    RObj = RObj.Substring(_1 + 1, RObj.Length - _1 - 1);
                                    continue;
                                }
                                break;
                            }
                            while (true);
                            #endregion
                        }
                    }
                    while (_OperatorText.Count > 0);

                    #endregion

                    // Sums the segment results. For each _Stack entry, the first _stackCal entry
                    // popped is the sign and the second is a factor; for example, entry 3 with
                    // sign 1 and factor 2 adds 6 to Tmp.
                    double Tmp = 0;
                    int CountS = _Stack.Count;
                    if (CountS > 0)
                    {
                        for (int i = 0; i < CountS; ++i)
                        {
                            if (tet.IsMatch(_Stack.Peek()))
                            {
                                var sim = 1;
                                var Snum = _Stack.Pop();
                                double Sign = _stackCal.Pop().ValObjToDouble();
                                double Cur = _stackCal.Pop().ValObjToDouble() * (Snum.ValObjToDouble());
                                Sign = sim * Sign;
                                Tmp = Tmp + Cur * Sign;
                            }
                            else
                            {
                                // An entry with no number character is discarded. The first
                                // _stackCal entry popped stands in as its value, followed by sign
                                // and factor.
                                _Stack.Pop();
                                var sim = 1;
                                var EE = _stackCal.Pop();
                                double Sign = _stackCal.Pop().ValObjToDouble();
                                double Cur = _stackCal.Pop().ValObjToDouble() * (EE.ValObjToDouble());
                                Sign = sim * Sign;
                                Tmp = Tmp + Cur * Sign;
                            }


                        }
                        // Reached only when _stackValue had entries and _Stack is not empty; every
                        // other path ends in the "" below.
                        return Tmp.ValObjToStr();
                    }
                }

            }
            catch (Exception EX)
            {        }

            return "";
        }
        #endregion
        #region 石方比例法
        /// <summary>
        /// 石方比例法双击数值框事件
        /// </summary>
        private void GButtonM_Cilck(object sender, RoutedEventArgs e)
        {
            // The grid gets an empty view first, then the view of the table CallxtReadExcel reads
            // from ZB_CJ_CSFB_F.xlsx under windowResourcesName. That table feeds GButtonCal_Click
            // and the _gs lookup.
            fg_GsShow.ItemsSource = new System.Data.DataTable().DefaultView;
            fg_GsShow.ItemsSource = CallxtReadExcel(this.windowResourcesName + "/ZB_CJ_CSFB_F.xlsx").DefaultView;
        }           
        #endregion 
        #endregion

        #region IWindow 成员

        public Alvorio.WPF.ZaoJia.ExtensionCore.WindowType windowType
        {
            // IWindow is satisfied with default(WindowType).
            get { return default(Alvorio.WPF.ZaoJia.ExtensionCore.WindowType); }
        }
        #endregion
    }
}
