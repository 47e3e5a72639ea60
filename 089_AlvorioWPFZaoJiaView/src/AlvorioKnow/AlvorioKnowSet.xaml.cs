/*
 * Implements a knowledge-base settings window where several handlers talk to a server through the
 * object held in wsa. IsDL acts as the login gate: while it is false, each notification check box
 * unchecks itself, prompts, and sends nothing. The four request-sending check boxes each build a
 * GETNOTIFYINFO request for UserGuid that differs only in NotifyStrType (4 to 7). If getResoult
 * accepts the reply, they offer to open NewMessage. Whoever shows this window must set UserGuid
 * and wsa before IsDL becomes true, because the handlers read them as soon as the gate passes.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.AlvorioKnow;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View.Extend.ImageMarkup;
using Alvorio.WPF.ZaoJia.View.Home.AlvorioKnow;
using Alvorio.WPF.ZaoJia.View.Home.Picture;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Model.Knowledge;

namespace Alvorio.WPF.ZaoJia.View.AlvorioKnow
{
    /// <summary>
    /// AlvorioKnowSet.xaml 的交互逻辑
    /// </summary>
    public partial class AlvorioKnowSet : Window
    {
        private string loginCode;

        /// <summary>
        /// Read by all five check box handlers as the only login test; nothing in this window sets
        /// it, so it stays false until assigned from outside.
        /// </summary>
        public bool IsDL;

        /// <summary>
        /// epoint系统登录的对象
        /// </summary>
        public ZD4zj wsa;

        /// <summary>
        /// epoint系统登录 所有的关注信息
        /// </summary>
        public List<FocusItem> AllFocus;
        /// <summary>
        /// epoint系统登录 我关注的信息
        /// </summary>
        public List<FocusItem> MyFocus;

        /// <summary>
        /// 当前登录用户的UserGuid
        /// </summary>
        public string UserGuid;
        /// <summary>
        /// 当前登录用户的登录名
        /// </summary>
        public string Login;
        /// <summary>
        /// 当前登录用户的密码
        /// </summary>
        public string Password;
        /// <summary>
        /// 当前登录用户的显示名
        /// </summary>
        public string DisplayName;
        /// <summary>
        /// 当前登录用户的员工号
        /// </summary>
        public string AlvorioID;

        /// <summary>
        /// Field initializer, so the settings are fetched once per window instance, before the
        /// constructor body and InitializeComponent run.
        /// </summary>
        private Settings settings = ZaoJia.Common.CommonHelper.GetSettings();
        public AlvorioKnowSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calls LoginWhenNeed on every left click; this handler does not look at IsDL itself.
        /// </summary>
        private void TxtDL_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //重新登录知识库
            LoginWhenNeed();
        }
        /// <summary>
        /// Shared click handler for the product buttons; because of the as-cast, a sender that is
        /// not a Button does nothing.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                //点击对应按钮 弹出 推荐问题的输入框
                var iw = new InputWindow();
                iw.Title = "推荐问题";
                // Maps the clicked button's Name to a product name and guid for the input window.
                // For example, a button named BtnZjyw gets its own name and guid pair, BtnTbkc
                // gets a name with an empty guid, and any unmatched Name falls into the last
                // branch with an empty guid.
                if (btn.Name == "BtnJjcp") { iw.ProductName = "教具拆谱"; iw.ProductGuid = "8fcf9227-520c-45a1-8c36-9145264fab42"; }
                else if (btn.Name == "BtnZtbwjzz") { iw.ProductName = "直通铂维精装"; iw.ProductGuid = "fc253696-9325-4262-aa6d-c5e26a22741f"; }
                else if (btn.Name == "BtnZtbxt") { iw.ProductName = "直通铂系统"; iw.ProductGuid = "5ef57314-1410-40e6-913b-74144939528d"; }
                else if (btn.Name == "BtnZjyw") { iw.ProductName = "造价云物料"; iw.ProductGuid = "0a884b28-5bf5-45aa-9fa0-8a3087fba19f"; }
                else if (btn.Name == "BtnSlrj") { iw.ProductName = "数量软件"; iw.ProductGuid = "f6133308-7a46-4d2f-bb99-a2b4291da352"; }
                else if (btn.Name == "BtnTbkc") { iw.ProductName = "图标库"; iw.ProductGuid = ""; }
                else { iw.ProductName = "其他"; iw.ProductGuid = ""; }
                // Modal, so this handler blocks until the input window closes; its result is not
                // read here.
                iw.ShowDialog();

            }

        }
        /// <summary>
        /// The check box works as a momentary trigger: every path through this method leaves it
        /// unchecked again.
        /// </summary>
        private void ChkNewAnswer_Click(object sender, RoutedEventArgs e)
        {
            //如果没有登录 现在知识库 就给出警告 并且不进行其他操作
            if (!IsDL)
            {
                (sender as CheckBox).IsChecked = false;
                // The return skips the request entirely, so UserGuid and wsa are never touched
                // while IsDL is false.
                Prompt("您需要先登录知识库");
                return;
            }
            //构造院请求体 请求最新关注的问题的回答信息
            RequestHead rh = new RequestHead
            {
                command = (COMMAND.GETNOTIFYINFO).ToString(),
                COMMAND = ((int)COMMAND.GETNOTIFYINFO).ToString(),
                method = COMMAND.GETNOTIFYINFO.ToString(),
                ParamXml = "<Param>" +
                   "<Param>" +
                  "<Row>" +
               "<UserGuid>" + UserGuid + "</UserGuid>" +
               "<NotifyStrType>4</NotifyStrType>" +
               "<ShowCount>50</ShowCount>" +
               "</Row>" +
               "</Param>" +
               "</Param>",
                RequestID = Guid.NewGuid().ToString()
            };
            // The request differs from its three sibling handlers only in NotifyStrType 4; each
            // asks for at most 50 rows and wraps the row in two nested Param elements. The send
            // runs directly inside the click handler on the UI thread. A null or empty reply skips
            // every prompt, and the box is simply unchecked.
            var newmsg = wsa.SendMsgToServer(rh);
            //如果返回值不为空
            if (!string.IsNullOrEmpty(newmsg))
            {
                //把返回结果在控制台输出
                Console.WriteLine(newmsg.ToString());
                // getResoult alone decides whether the reply counts as new messages; when it
                // returns false, the user sees nothing.
                if (ZaoJia.Common.CommonHelper.getResoult(newmsg))
                {
                    Prompt("您有新的消息");
                    // The short Prompt comes first, then this OK/Cancel box with OK as the
                    // default; only OK leads on to the message window.
                    var nn = MessageBox.Show("您有新的消息，是现在查看？", "知识库", MessageBoxButton.OKCancel, MessageBoxImage.Information, MessageBoxResult.OK);
                    if (nn == MessageBoxResult.OK)
                    {
                        // NewMessage is constructed without the reply text, so it receives nothing
                        // from this request.
                        NewMessage nm = new NewMessage();
                        nm.ShowDialog();
                    }
                }
            }
            (sender as CheckBox).IsChecked = false;
        }

        /// <summary>
        /// Same flow as the new-answer handler, but the request carries NotifyStrType 5.
        /// </summary>
        private void ChkAnswerAccept_Click(object sender, RoutedEventArgs e)
        {
            //如果没有登录 现在知识库 就给出警告 并且不进行其他操作
            if (!IsDL)
            {
                (sender as CheckBox).IsChecked = false;
                Prompt("您需要先登录知识库");
                return;
            }
            //构造院请求体 请求最新关注问题被采纳的信息
            RequestHead rh = new RequestHead
            {
                command = (COMMAND.GETNOTIFYINFO).ToString(),
                COMMAND = ((int)COMMAND.GETNOTIFYINFO).ToString(),
                method = COMMAND.GETNOTIFYINFO.ToString(),
                ParamXml = "<Param>" +
                   "<Param>" +
                  "<Row>" +
               "<UserGuid>" + UserGuid + "</UserGuid>" +
               "<NotifyStrType>5</NotifyStrType>" +
               "<ShowCount>50</ShowCount>" +
               "</Row>" +
               "</Param>" +
               "</Param>",
                RequestID = Guid.NewGuid().ToString()
            };
            // The reply is handled exactly as in the other notification handlers: empty replies
            // are ignored, and getResoult gates the prompt and the dialog.
            var newmsg = wsa.SendMsgToServer(rh);
            //如果返回值不为空
            if (!string.IsNullOrEmpty(newmsg))
            {
                //把返回结果在控制台输出
                Console.WriteLine(newmsg.ToString());
                if (ZaoJia.Common.CommonHelper.getResoult(newmsg))
                {
                    Prompt("您有新的消息");
                    var nn = MessageBox.Show("您有新的消息，是现在查看？", "知识库", MessageBoxButton.OKCancel, MessageBoxImage.Information, MessageBoxResult.OK);
                    if (nn == MessageBoxResult.OK)
                    {
                        NewMessage nm = new NewMessage();
                        nm.ShowDialog();
                    }
                }
            }
            (sender as CheckBox).IsChecked = false;

        }

        /// <summary>
        /// Same flow again, with NotifyStrType 6.
        /// </summary>
        private void ChkAnswerQuestion_Click(object sender, RoutedEventArgs e)
        {
            //如果没有登录 现在知识库 就给出警告 并且不进行其他操作
            if (!IsDL)
            {
                (sender as CheckBox).IsChecked = false;
                Prompt("您需要先登录知识库");
                return;
            }
            //构造院请求体 请求最新问题被回答的信息
            RequestHead rh = new RequestHead
            {
                command = (COMMAND.GETNOTIFYINFO).ToString(),
                COMMAND = ((int)COMMAND.GETNOTIFYINFO).ToString(),
                method = COMMAND.GETNOTIFYINFO.ToString(),
                ParamXml = "<Param>" +
                   "<Param>" +
                  "<Row>" +
               "<UserGuid>" + UserGuid + "</UserGuid>" +
               "<NotifyStrType>6</NotifyStrType>" +
               "<ShowCount>50</ShowCount>" +
               "</Row>" +
               "</Param>" +
               "</Param>",
                RequestID = Guid.NewGuid().ToString()
            };
            // Sent with the same nested-Param shape and ShowCount of 50 as the other handlers.
            var newmsg = wsa.SendMsgToServer(rh);
            //如果返回值不为空
            if (!string.IsNullOrEmpty(newmsg))
            {
                //把返回结果在控制台输出
                Console.WriteLine(newmsg.ToString());
                if (ZaoJia.Common.CommonHelper.getResoult(newmsg))
                {
                    Prompt("您有新的消息");
                    var nn = MessageBox.Show("您有新的消息，是现在查看？", "知识库", MessageBoxButton.OKCancel, MessageBoxImage.Information, MessageBoxResult.OK);
                    if (nn == MessageBoxResult.OK)
                    {
                        NewMessage nm = new NewMessage();
                        nm.ShowDialog();
                    }
                }
            }
            (sender as CheckBox).IsChecked = false;
        }

        /// <summary>
        /// Same flow again, with NotifyStrType 7.
        /// </summary>
        private void ChkNewQuestion_Click(object sender, RoutedEventArgs e)
        {
            //如果没有登录 现在知识库 就给出警告 并且不进行其他操作
            if (!IsDL)
            {
                (sender as CheckBox).IsChecked = false;
                Prompt("您需要先登录知识库");
                return;
            }
            //构造院请求体 请求最新下属问题的提问是否有
            RequestHead rh = new RequestHead
            {
                command = (COMMAND.GETNOTIFYINFO).ToString(),
                COMMAND = ((int)COMMAND.GETNOTIFYINFO).ToString(),
                method = COMMAND.GETNOTIFYINFO.ToString(),
                ParamXml = "<Param>" +
                   "<Param>" +
                  "<Row>" +
               "<UserGuid>" + UserGuid + "</UserGuid>" +
               "<NotifyStrType>7</NotifyStrType>" +
               "<ShowCount>50</ShowCount>" +
               "</Row>" +
               "</Param>" +
               "</Param>",
                RequestID = Guid.NewGuid().ToString()
            };
            // Like the other notification handlers, this does not retry: one send, then the box is
            // unchecked whatever the reply was.
            var newmsg = wsa.SendMsgToServer(rh);
            //如果返回值不为空
            if (!string.IsNullOrEmpty(newmsg))
            {
                //把返回结果在控制台输出
                Console.WriteLine(newmsg.ToString());
                if (ZaoJia.Common.CommonHelper.getResoult(newmsg))
                {
                    Prompt("您有新的消息");
                    var nn = MessageBox.Show("您有新的消息，是现在查看？", "知识库", MessageBoxButton.OKCancel, MessageBoxImage.Information, MessageBoxResult.OK);
                    if (nn == MessageBoxResult.OK)
                    {
                        NewMessage nm = new NewMessage();
                        nm.ShowDialog();
                    }
                }
            }
            (sender as CheckBox).IsChecked = false;
        }

        /// <summary>
        /// Keeps the same login gate as the other check boxes but sends no request; after the gate
        /// it only unchecks the box.
        /// </summary>
        private void ChkNewInformation_Click(object sender, RoutedEventArgs e)
        {
            //如果没有登录 现在知识库 就给出警告 并且不进行其他操作
            if (!IsDL)
            {
                (sender as CheckBox).IsChecked = false;
                Prompt("您需要先登录知识库");
                return;
            }
            (sender as CheckBox).IsChecked = false;

        }


    }
    /// <summary>
    /// Plain holder for the entries in AllFocus and MyFocus; its properties default to null and
    /// nothing here checks them.
    /// </summary>
    public class FocusItem
    {
        /// <summary>
        /// 问题或者 产品的  rowguid
        /// 如果 上级是 PRODUCT-  则是问题的rowguid  如果上级是 TARGET 或者 QUESTION 则三产品的MainKey
        /// </summary>
        public string RowGuid { get; set; }
        /// <summary>
        /// 问题或者产品的名字
        /// 如果 上级是 PRODUCT-  则是问题的rowguid  如果上级是TARGET 或者 QUESTION 则三产品的CodeInfo
        /// </summary>
        public string ProductName { get; set; }
    }
    /// <summary>
    /// Plain data holder with no validation; Num starts at 0 until assigned.
    /// </summary>
    public class QuestionItem
    {
        /// <summary>
        ///问题内容
        /// </summary>
        public string QuestionName { get; set; }
        /// <summary>
        ///问题guid 
        /// </summary>
        public string QuestionGuid { get; set; }
        /// <summary>
        /// 问题的回答个数
        /// </summary>
        public int Num { get; set; }
    }
}
