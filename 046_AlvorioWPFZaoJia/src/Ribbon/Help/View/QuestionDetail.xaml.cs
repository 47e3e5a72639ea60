/*
 * Shows one help question read-only, together with its reply text, reply pictures and like state,
 * and lets the user toggle a like. The constructor stores the ids and flags and calls
 * ParseQuestion. In client mode, ParseQuestion reads the question rows from the database, unpacks
 * compressed HTML through UnZipStreamHandler and HtmlReader into FlowDocuments, and hands
 * attachment rows to showPics. Ordinary questions and suggestions (isJianYi) read different
 * tables, and only ordinary questions get a date, a reply, pictures and the like display. The like
 * handler calls the help service and, unless it reports failure, flips isGiveLike and moves
 * likeCount by one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Interface;
using Alvorio.WPF.ZaoJia.Ribbon.Common;
using EntAlvorio.WPF.ZaoJia.Ribbon.Com;
using System.Data;
using System.Windows.Media.Imaging;
using System.Linq;
using System.IO.Compression;


namespace Alvorio.WPF.ZaoJia.Ribbon.Help.View
{
    /// <summary>
    /// QuestionDetail.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionDetail
    {
        /// <summary>
        /// 点赞数
        /// </summary>
        public int likeCount;
        /// <summary>
        /// 是否点赞
        /// </summary>
        public bool isGiveLike;
        /// <summary>
        /// 是否为建议问题
        /// </summary>
        public bool isJianYi;
        /// <summary>
        /// 问题ID
        /// </summary>
        public string Question_guid;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string User_guid;

        /// <summary>
        /// The parameters are stored before ParseQuestion runs because it reads isJianYi,
        /// Question_guid, isGiveLike and likeCount.
        /// </summary>
        public QuestionDetail(int likeNum, bool isGiveL, bool isjianyi, string questionguid, string userguid)
        {
            InitializeComponent();
            isGiveLike = isGiveL;
            likeCount = likeNum;
            isJianYi = isjianyi;
            User_guid = userguid;
            Question_guid = questionguid;

            //解析问题信息
            ParseQuestion();
        }
              
        private void btnClose(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// 解析问题的详细信息
        /// </summary>
        private void ParseQuestion()
        {
            // Ordinary questions come from BZ_WTXXB with replies in BZ_WTXXB_KHDA; the else branch
            // handles suggestions.
            if(!isJianYi)
            {
                DataTable dt = null;
                DataTable dt1 = null;

                if (ZaoJiaContext.Current.CurrentSoftInitParam.IsClient)
                {
                    DbBlcokOp dbService = new DbBlcokOp();
                    // Single quotes in the id are doubled so the value stays inside the SQL string
                    // literal.
                    string temp_Sql = "SELECT BZ_WTMC,BZ_WTLX,BZ_WFMS,BZ_SJ FROM BZ_WTXXB WHERE ZDBS='" + (Question_guid + "").Replace("'", "''") + "' ";
                    dt = dbService.GetDataTable(temp_Sql);

                    // Reply rows come back in XH order; the first row supplies the reply text, and
                    // every row supplies one picture slot in showPics.
                    string temp_Sql1 = "SELECT NR,FILE_NAME,FILE_BODY FROM BZ_WTXXB_KHDA WHERE YZDBS='" + (Question_guid + "").Replace("'", "''") + "' ORDER BY XH ASC";
                    dt1 = dbService.GetDataTable(temp_Sql1);                   
                }

                // Outside client mode dt and dt1 stay null, so the text fields stay empty but the
                // like display below is still set up.
                if(dt!=null&&dt.Rows.Count>0)
                {
                    this.Tb_Title.Text = dt.Rows[0]["BZ_WTMC"] + "";
                    this.Tb_Wtlx.Text = dt.Rows[0]["BZ_WTLX"] + "";
                    this.Tb_Date.Text = dt.Rows[0]["BZ_SJ"] + "";
                    if (ZaoJiaContext.Current.CurrentSoftInitParam.IsClient)
                    {
                        if (!string.IsNullOrEmpty(dt.Rows[0]["BZ_WFMS"] + ""))
                        {
                            // BZ_WFMS holds the description as a compressed string; the unpacked
                            // bytes are read as UTF-8 HTML and converted into a FlowDocument for
                            // RTbWtms.
                            Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler unzip = new Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler(dt.Rows[0]["BZ_WFMS"] + "");
                            System.IO.MemoryStream ms = unzip.ReturnMemoryStream();
                            try
                            {

                                string fromHTML = System.Text.UnicodeEncoding.UTF8.GetString(ms.ToArray());

                                BGZL.WPF.Common.Helpers.HtmlReader hr = new BGZL.WPF.Common.Helpers.HtmlReader();

                                FlowDocument fd = hr.XmlToDoc(fromHTML);
                                FlowDocument temp_FlowDocument = fd;

                                RTbWtms.Document = temp_FlowDocument;
                            }
                            catch (Exception a)
                            {
                          
                                // A failure here returns from ParseQuestion, so the reply,
                                // pictures and like display are skipped and only the title, type
                                // and date are shown.
                                ComTck.Alert("在测试数据库连接时发生错误，错误信息：" + a.Message);
                                return;
                            }
                        }
                       
                    }
                }               

                if(dt1!=null&&dt1.Rows.Count>0)
                {
                    //问题反馈
                    string temp_NR = dt1.Rows[0]["NR"] + "";

                    // The reply text goes through the same unpack-and-convert path as the
                    // description, but into RTbHdnr.
                    Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler unzip_WTFK = new Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler(temp_NR);
                    System.IO.MemoryStream ms_WTFK = unzip_WTFK.ReturnMemoryStream();
                    try
                    {

                        string fromHTML = System.Text.UnicodeEncoding.UTF8.GetString(ms_WTFK.ToArray());

                        BGZL.WPF.Common.Helpers.HtmlReader hr = new BGZL.WPF.Common.Helpers.HtmlReader();

                        FlowDocument fd = hr.XmlToDoc(fromHTML);
                        FlowDocument temp_FlowDocument = fd;

                        RTbHdnr.Document = temp_FlowDocument;
                    }
                    catch (Exception a)
                    {

                        ComTck.Alert("在测试数据库连接时发生错误，错误信息：" + a.Message);
                        // Returning here also skips showPics and the like display.
                        return;
                    }
                    //布放附件
                    if (ZaoJiaContext.Current.CurrentSoftInitParam.IsClient || ZaoJiaContext.Current.CurrentSoftInitParam.IsCs)
                    {

                        showPics(dt1);
                    }
                }

                // imglike1 is the like icon and imglike2 the cancel-like icon; the icon that does
                // not match the current state is hidden.
                if (isGiveLike)
                {
                    imglike1.Visibility = Visibility.Hidden;
                    imglike2.ToolTip = "取消点赞";
                }
                else
                {
                    imglike2.Visibility = Visibility.Hidden;
                    imglike1.ToolTip = "点赞";
                }
                //获取点赞数
                CountTxt.Text = likeCount.ToString();

                ComTck.SetToolTip(CountTxt, "已有" + likeCount.ToString() + "个人觉得此回答有帮助");
            }
            else
            {
                // Suggestions read DGN_WTJYXXB instead, and no date, reply, pictures or like count
                // are shown for them.
                DataTable dt = null;
                if (ZaoJiaContext.Current.CurrentSoftInitParam.IsClient)
                {
                    DbBlcokOp dbService = new DbBlcokOp();
                    string temp_Sql = "SELECT JY_WTMC,JY_WTLX,JY_WFMSB,FILE_BODY,FILE_NAME FROM DGN_WTJYXXB WHERE ZDBS='" + (Question_guid + "").Replace("'", "''") + "' ";
                    dt = dbService.GetDataTable(temp_Sql);                                           
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    this.Tb_Title.Text = dt.Rows[0]["JY_WTMC"] + "";
                    this.Tb_Wtlx.Text = dt.Rows[0]["JY_WTLX"] + "";
                    if (ZaoJiaContext.Current.CurrentSoftInitParam.IsClient)
                    {
                        // Same unpacking as for ordinary questions, but from the JY_WFMSB column.
                        if (!string.IsNullOrEmpty(dt.Rows[0]["JY_WFMSB"] + ""))
                        {
                            Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler unzip = new Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler(dt.Rows[0]["JY_WFMSB"] + "");
                            System.IO.MemoryStream ms = unzip.ReturnMemoryStream();
                            try
                            {

                                string fromHTML = System.Text.UnicodeEncoding.UTF8.GetString(ms.ToArray());

                                BGZL.WPF.Common.Helpers.HtmlReader hr = new BGZL.WPF.Common.Helpers.HtmlReader();

                                FlowDocument fd = hr.XmlToDoc(fromHTML);
                                FlowDocument temp_FlowDocument = fd;

                                RTbWtms.Document = temp_FlowDocument;
                            }
                            catch (Exception a)
                            {
                                ComTck.Alert("在测试数据库连接时发生错误，错误信息：" + a.Message);
                                return;
                            }
                        }
                    }
                }                
            }



        }

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="dt"></param>
        private void showPics(DataTable dt)
        {
            if (dt.Rows.Count > 0)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string file_Body = dt.Rows[i]["FILE_BODY"].ToString();
                    // The cell is tested through ToString: a DBNull cell gives "" and a byte[]
                    // gives "System.Byte[]", so any binary value passes and an empty cell falls to
                    // the placeholder branch.
                    if (3 < file_Body.Length)
                    {
                        // The bytes are Base64-encoded because UnZipStreamHandler takes a string,
                        // the same form used for the BZ_WFMS text.
                        Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler unZipStreamHandler = new Alvorio.WPF.ZaoJia.Ribbon.Help._WebService.GetUnZipStream.UnZipStreamHandler(Convert.ToBase64String((byte[])dt.Rows[i]["FILE_BODY"]));

                        var se = unZipStreamHandler.ReturnMemoryStream();
                        // The decompressed stream becomes the image source; each picture is drawn
                        // at 100x100 in its own Paragraph appended to RTbHdfj.
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        img.StreamSource = se;
                        img.EndInit();
                        Image buttonImage2 = new Image();
                        buttonImage2.Stretch = System.Windows.Media.Stretch.Fill;
                        buttonImage2.Width = 100;
                        buttonImage2.Height = 100;
                        buttonImage2.Margin = new Thickness(5, 5, 5, 5);
                        buttonImage2.Source = img;
                        InlineUIContainer buttonContainer2 = new InlineUIContainer(buttonImage2);
                        RTbHdfj.BeginInit();
                        RTbHdfj.Document.Blocks.Add(new Paragraph(buttonContainer2));
                        RTbHdfj.EndInit();

                    }
                    else
                    {
                        // A blank 100x100 image keeps one slot per reply row, so the positions
                        // still follow XH order.
                        Image buttonImage2 = new Image();
                        buttonImage2.Stretch = System.Windows.Media.Stretch.Fill;
                        buttonImage2.Width = 100;
                        buttonImage2.Height = 100;
                        buttonImage2.Margin = new Thickness(5, 5, 5, 5);
                        buttonImage2.Source = null;
                        InlineUIContainer buttonContainer2 = new InlineUIContainer(buttonImage2);
                        RTbHdfj.BeginInit();
                        RTbHdfj.Document.Blocks.Add(new Paragraph(buttonContainer2));
                        RTbHdfj.EndInit();
                    }

                }
            }
        }

        private void imglike_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IHelpSrv iHelpSrv = new IHelpSrvImpl();
            // The current isGiveLike is sent so the service knows whether to add or withdraw the
            // like.
            string message = iHelpSrv.helpFefult_GiveLike(isGiveLike,User_guid,Question_guid);
            MessageBox.Show(message);

            // Only the exact message "操作失败！" counts as failure; any other message updates the
            // local state. For example, likeCount 5 with isGiveLike false becomes 6 with
            // isGiveLike true.
            if(!message.Equals("操作失败！"))
            {
                // Withdrawing a like swaps the icons back, lowers the count by one and refreshes
                // the count tooltip.
                if (isGiveLike)
                {
                    imglike1.Visibility = Visibility.Visible;
                    imglike1.ToolTip = "点赞";
                    imglike2.Visibility = Visibility.Hidden;
                    isGiveLike = false;
                    likeCount--;
                    CountTxt.Text = likeCount.ToString();
                    ComTck.SetToolTip(CountTxt, "已有" + likeCount.ToString() + "个人觉得此回答有帮助");
                }
                else
                {
                    imglike1.Visibility = Visibility.Hidden;
                    imglike2.Visibility = Visibility.Visible;
                    imglike2.ToolTip = "取消点赞";
                    isGiveLike = true;
                    likeCount++;
                    CountTxt.Text = likeCount.ToString();
                    ComTck.SetToolTip(CountTxt, "已有"+likeCount.ToString() + "个人觉得此回答有帮助");
                }
            }
        }
    }
}
