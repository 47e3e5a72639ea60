/*
 * Shows a borderless popup under the login area with the signed-in user's name, a VIP badge or
 * buy-VIP banner, an optional score row, an optional bid-document view count and a logout row. The
 * form closes itself when it loses focus or when the 3-second timer finds the cursor outside it.
 * On load it starts from a 363-pixel height and subtracts the height of each section it hides, so
 * the window shrinks to fit. Each click handler first unhooks that auto-close, calls back into the
 * login control in ctrLoginTop, then re-arms it.
 */
using TorveRex.Bizlogic.Cache;
using TorveRex.Bizlogic.Cloud;
using TorveRex.Bizlogic.Entity;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.enumpro;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.url;
using TorveRex.Pro.Component;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public partial class frmLoginInfoNewVip : System.Windows.Forms.Form
    {
        /// <summary>
        /// 登录信息
        /// </summary>
        public frmLoginInfoNewVip()
        {
            InitializeComponent();
            // Full height with every section visible; Load and BindPic subtract hidden sections
            // from this before it is applied.
            this.frmHeight = 363;
            // Client settings file next to the executable; logout rewrites the user entries here.
            path = AppDomain.CurrentDomain.BaseDirectory + "\\Config\\TorveRex.Client.ini";
        }
        public string path;

        /// <summary>
        /// 失去焦点关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void frmLoginInfoNewVip_Deactivate(object sender, EventArgs e)
        {
            // Dispose follows Close so the popup does not linger once focus moves away.
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// 鼠标不在窗口内，关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerClose_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs every 3000 ms; the client rectangle is converted to screen coordinates
                // because Cursor.Position is in screen coordinates.
                if (!this.RectangleToScreen(this.ClientRectangle)
                 .Contains(System.Windows.Forms.Cursor.Position))
                {
                    frmLoginInfoNewVip_Deactivate(sender, e);
                }
            }
            catch
            {
                // Any failure stops the timer so the check does not keep firing.
                this.timerClose.Stop();
                this.timerClose.Enabled = false;
            }
        }

        private void frmLoginInfoNewVip_Load(object sender, EventArgs e)
        {
            user = AdvanceTBGlobalInfo.gUser;
            // Certificate logins show the company name and fall back to the certificate unit name;
            // other logins show the user name and fall back to the phone.
            if (user.LoginType.Equals("ca"))
            {
                lblName.Text = string.IsNullOrEmpty(user.BQCompanyName) ? user.CertDanweiName : user.BQCompanyName;
            }
            else
            {
                lblName.Text = string.IsNullOrEmpty(user.UserName) ? user.Phone : user.UserName;
            }
            lblName.Refresh();
            // Places the VIP badge 5 pixels past the end of the name label, read after the
            // Refresh; with the label at X 5 and 44 wide, the badge lands at X 54.
            picVip.Location = new Point(lblName.Width + (lblName.Location.X) + 5, picVip.Location.Y);
            // Must run before the height is applied below, because it may also subtract from
            // frmHeight.
            BindPic();
            // 隐藏积分
            if (!BasicDB.Instance.IsShowIntegral)
            {
                // 36 is the score row's designed height.
                frmHeight -= 36;
                PanelIntegral.Visible = false;

            }
            // 标书查看次数
            if (BasicDB.Instance.IsShowPayPerView)
            {
                //显示标书次数
                var result = "";
                var count = new Service_Unity().gettimesbiaoshufeioverview(user.UserGuid, ref result);
                // The count comes back from the service and is shown over a fixed total of 200.
                LblPayPerNum.Text = count + "/200次";
            }
            else
            {
                // 52 is the view-count row's designed height.
                frmHeight -= 52;
                PanelPayPerView.Visible = false;
            }
            // Example: an active VIP with the score row hidden and view counts shown gets 363 -
            // 127 - 36 = 200.
            this.Height = this.frmHeight;
        }


        /// <summary>
        /// 绑定图片
        /// </summary>
        private void BindPic()
        {
            DateTime nowTime = new SystemHelper().NowTime();
            // Counts as VIP only if the flag is set and the expiry is still ahead of the current
            // time from SystemHelper; otherwise the badge hides and the 127-pixel buy banner
            // stays.
            if (user.IsVip && user.ExpireDate > nowTime)
            {
                PanelBuyNewVip.Visible = false;
                frmHeight -= 127;
            }
            else
            {
                picVip.Visible = false;
            }

        }
        private void PanelBuyNewVip_Click(object sender, EventArgs e)
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method; this keeps the window opened next from closing this popup when it takes
            // focus.
            this.Deactivate -= new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Stop();
            ((HomeLoginBase)ctrLoginTop).ShowVipForm(AdvanceTBGlobalInfo.gUser.UserGuid, "", "");
            this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Start();
        }
        private void PanelUserInfo_Click(object sender, EventArgs e)
        {
            this.Deactivate -= new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Stop();
            ((HomeLoginBase)ctrLoginTop).ShowUserEdit();
            this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Start();
        }

        private void PanelPayPerView_Click(object sender, EventArgs e)
        {
            this.Deactivate -= new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Stop();
            ((HomeLoginBase)ctrLoginTop).ShowPayPerView();
            this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Start();
        }
       
        /// <summary>
        /// 退出登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblLogout_Click(object sender, EventArgs e)
        {
            this.Deactivate -= new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
            this.timerClose.Stop();
            // The auto-close stays off while the confirmation box holds focus.
            if (MsgBox.ShowQuestionYesNo("是否退出！"))
            {
                var phone = AdvanceTBGlobalInfo.gUser.Phone;

                string userGuid = AdvanceTBGlobalInfo.gUser.UserGuid;
                string msg = "";
                if (ProLoginHelper.UserLogout(userGuid, ref msg))
                {
                    try
                    {
                        ((HomeLoginBase)ctrLoginTop).InitLogin();
                        ((HomeLoginBase)ctrLoginTop).AfterLogout();

                        //重置Ini文件的记录。
                        RWIniHelper.WriteValue("UserInfo", "Phone", phone, path);
                        RWIniHelper.WriteValue("UserInfo", "guid", "", path);
                        RWIniHelper.WriteValue("UserInfo", "LoginType", "null", path);
                        RWIniHelper.WriteValue("UserInfo", "IsVip", "null", path);
                        CacheUserHelper.ClearCacheUser();

                        RWIniHelper.WriteValue("ZhiBiao", "UserIm", "", path);
                        this.Close();
                        this.Dispose();

                    }
                    catch (Exception)
                    {
                        // If the post-logout steps throw, the popup stays open and auto-close is
                        // re-armed.
                        this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
                        this.timerClose.Start();
                    }
                }
                else
                {
                    // Logout was rejected or the user declined, so the popup goes back to closing
                    // on focus loss or timeout.
                    this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
                    this.timerClose.Start();
                }
            }
            else
            {
                this.Deactivate += new System.EventHandler(this.frmLoginInfoNewVip_Deactivate);
                this.timerClose.Start();
            }
        }

        /// <summary>
        /// The hover handlers tint a row light grey on enter and return it to transparent on leave;
        /// the labels and arrows inside are wired to the same handlers so the tint holds while the
        /// cursor is over them.
        /// </summary>
        private void PanelPayPerView_MouseEnter(object sender, EventArgs e)
        {
            this.PanelPayPerView.BackColor = Color.FromArgb(243, 244, 244);
        }

        private void PanelPayPerView_MouseLeave(object sender, EventArgs e)
        {
            this.PanelPayPerView.BackColor = Color.Transparent;

        }

        private void PanelUserInfo_MouseEnter(object sender, EventArgs e)
        {
            this.PanelUserInfo.BackColor = Color.FromArgb(243, 244, 244);
        }

        private void PanelUserInfo_MouseLeave(object sender, EventArgs e)
        {
            this.PanelUserInfo.BackColor = Color.Transparent;
        }

        private void pnlLogout_MouseEnter(object sender, EventArgs e)
        {
            this.pnlLogout.BackColor = Color.FromArgb(243, 244, 244);
        }

        private void pnlLogout_MouseLeave(object sender, EventArgs e)
        {
            this.pnlLogout.BackColor = Color.Transparent;
        }

        private void PanelBuyNewVip_MouseEnter(object sender, EventArgs e)
        {
            // The buy banner swaps its background image instead of its color, because it is drawn
            // from an image.
            this.PanelBuyNewVip.BackgroundImage = Resources.NewVipBtnBGMouseEnter;
        }

        private void PanelBuyNewVip_MouseLeave(object sender, EventArgs e)
        {
            this.PanelBuyNewVip.BackgroundImage = Resources.NewVipBtnBG;
        }
    }
}
