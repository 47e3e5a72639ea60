/*
 * Collects a help question from the user and sends it through the help service: name, phone,
 * optional QQ, category, title, a rich-text description and at most one picture. The constructor
 * fills the category combo from the BZ_WTWTFL table. The browse and clear handlers keep the chosen
 * picture's name, path and size in Tb_Sctp and fileLength. The submit handler validates these
 * values, wraps the picture in a Picture list and, in client mode only, calls HelpApp and reacts
 * to its result code.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Interface;
using Alvorio.WPF.ZaoJia.Core.CoreFunctions;
using Alvorio.WPF.ZaoJia.Ribbon.Common;
using EntAlvorio.WPF.ZaoJia.Ribbon.Com;
using System.Data;
using Alvorio.WPF.ZaoJia.Print.PrintBns;
using System.Linq;
using System.IO.Compression;

namespace Alvorio.WPF.ZaoJia.Ribbon.Help.View
{
    /// <summary>
    /// Question.xaml 的交互逻辑
    /// </summary>
    public partial class Question
    {
        /// <summary>
        /// Byte size of the selected picture, where 0 means no picture is chosen; BtnTj uses it
        /// both for the 2 MB limit and to decide whether to attach anything.
        /// </summary>
        private long fileLength = 0;
        protected string SettingsPath;//定义第三方插件的根路径
        /// <summary>
        /// Rebuilt on every submit, so it holds at most the one picture of the current attempt.
        /// </summary>
        private List<Picture> typePictureList = new List<Picture>();
         
        public Question()
        {
            InitializeComponent();

            string temp_sql = "select DM,MC from BZ_WTWTFL ";
            DataTable temp_dataTable = DbHelperOra.GetDataTable(temp_sql);
            if(temp_dataTable!=null)
            {
                for (int i = 0; i < temp_dataTable.Rows.Count;i++ )
                {
                    ComboBoxItem temp_Item = new ComboBoxItem();
                    // Each item shows MC and carries DM in Tag; BtnTj sends the Tag of the
                    // selected item as the category code.
                    temp_Item.Content = temp_dataTable.Rows[i]["MC"] + "";
                    temp_Item.Tag = temp_dataTable.Rows[i]["DM"] + "";
                    temp_Item.IsSelected = true;
                    Cb_Wtlx.Items.Add(temp_Item);
                    if (i == 0)
                    {
                        Cb_Wtlx.SelectedIndex = i;
                    }
                }
            }
        }

        private void btnClose(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void Btn_Add_Picture_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Btn_LiuLan_Click(object sender, RoutedEventArgs e)
        {
            //浏览图片
            System.Windows.Forms.OpenFileDialog file = new System.Windows.Forms.OpenFileDialog();
            file.Filter = "图片文件(*.jpg,*.png,*.bmp,*.jpeg)|*.jpg;*.png;*.bmp;*.jpeg";
            file.RestoreDirectory = true;
            file.InitialDirectory = SettingsPath;  //运行目录
            file.CheckFileExists = true;            //文件必须存在
            file.CheckPathExists = true;            //路径必须存在
            if (file.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileName = file.FileName;

                // Text keeps the bare file name for display and for PictureName, while Tag keeps
                // the full path that BtnTj reopens when submitting.
                Tb_Sctp.Text = file.SafeFileName;
                Tb_Sctp.Tag = fileName;
                using (Stream fileStream = file.OpenFile())
                {
                    fileLength = fileStream.Length;
                }
            }
        }

        private void Btn_QingKong_Click(object sender, RoutedEventArgs e)
        {
            Tb_Sctp.Text = "";
            Tb_Sctp.Tag = null;
            // Resetting to 0 makes the next submit send an empty picture list.
            fileLength = 0;
        }

        private void BtnTj_Click(object sender, RoutedEventArgs e)
        {
            #region 信息验证
            if (TbName.Text == "")
            {
                ComTck.Alert("姓名不能为空，请输入！");
                return;
            }
            if (TbTele.Text == "")
            {
                ComTck.Alert("手机号码不能为空，请输入！");
                return;
            }
            if (string.IsNullOrWhiteSpace(getText(RTbWtms)))
            {
                ComTck.Alert("问题描述不能为空，请输入！");
                return;
            }
            // 2048*1024 is 2,097,152 bytes; for example, a 3,145,728-byte file is rejected and
            // reported as 3M.
            if(2048*1024<=fileLength)
            {
                ComTck.Alert(string.Format("图片大小不能超过2M!{0}M", Math.Round(fileLength / 1024.0 / 1024.0, 2)));
                return;
            }

            #endregion

            #region 上传图片
            // A picture is attached only when one was chosen and it is under the limit; the stream
            // opened here is handed over in Picture.tpTemp for the service to read.
            if (0 < fileLength && fileLength < 2048 * 1024)
            {
                Picture Picture1 = new Picture();
                Picture1.IsDeleted = false;
                Picture1.PictureName = Tb_Sctp.Text;
                Stream temp = Stream.Null;
                temp = new FileStream(Tb_Sctp.Tag + "", FileMode.Open, FileAccess.Read);
                Picture1.tpTemp = temp;
                typePictureList = new List<Picture>();
                typePictureList.Add(Picture1);
            }
            else if (0 == fileLength)
            {
                typePictureList = new List<Picture>();
            }

            #endregion

            #region 上传方法   
            // Outside client mode nothing is sent and the window stays open.
            if (ZaoJiaContext.Current.CurrentSoftInitParam.IsClient)
            {
                #region 客户端
                IHelpSrv iHelpSrv = new IHelpSrvImpl();

                PassResult result = null;

                    // Category is the DM code in the selected item's Tag, and the description is
                    // sent both as plain text and as the RichTextBox itself.
                    result = iHelpSrv.HelpApp(TbName.Text, TbTele.Text, TbQQ.Text, ((ComboBoxItem)Cb_Wtlx.SelectedItem).Tag + "", TbTitle.Text, getText(RTbWtms), typePictureList, RTbWtms);

                if (result != null)
                {
                    // "-1" leaves the window open so the user can correct and resend. "1" closes
                    // the window and shows the service message as a warning, and any other code
                    // closes it and shows the message as information. A null result does nothing.
                    if ("-1" == result.ResultCode)
                    {
                        return;
                    }
                    else if ("1" == result.ResultCode)
                    {

                        this.Close();
                        MessageBox.Show(result.ResultName, "帮助", MessageBoxButton.OK, MessageBoxImage.Warning);

                        return;
                    }
                    else
                    {
                        this.Close();
                        MessageBox.Show(result.ResultName, "帮助", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                }
                #endregion

            }    
            #endregion

        }

        /// <summary>
        /// Maps each char to one byte, so "AB" gives {65, 66}; Convert.ToByte throws
        /// OverflowException for any char above 255, and null input returns null.
        /// </summary>
        private byte[] longTobyte(string content)
        {
            byte[] byteArray = null;
            if (null != content)
            {
                char[] tempChar = content.ToCharArray();
                byteArray = new byte[tempChar.Length];
                for (int i = 0; i < tempChar.Length; i++)
                {
                    byteArray[i] = Convert.ToByte(tempChar[i]);
                }
            }
            return byteArray;
        }

        private void btnMax(object sender, RoutedEventArgs e)
        {
            this.MaximizeEx();
        }
        
        private string getText(RichTextBox obj)
        {
            // Only '\n' characters are trimmed, so a trailing '\r' may remain; the
            // IsNullOrWhiteSpace check in BtnTj still counts such text as empty.
            string mone = new TextRange(obj.Document.ContentStart, obj.Document.ContentEnd).Text.ToString().TrimEnd('\n');
            return mone;
        }

    }
}
