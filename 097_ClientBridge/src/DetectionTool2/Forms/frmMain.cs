/*
 * Runs the main window's help ticker, its detection entry paths, the carousel of region views, the
 * software update dispatch and certificate uninstall for the frmMain partial class. A timer moves
 * the shared index DVPNCNLo2T through zXkNwBuKCO to change the caption on qEnBWSiW0E, and the
 * hover and click handlers use that same index into faqList.faqhelp for the tooltip and the
 * article they open. Runqianzhang, Quthejiance and Dygm_Click pass control through modal dialogs
 * and shared fields such as keyState, detectText, fromBusinessButton, pinTaken and nfBNGWetpm
 * before calling StartDetect. hfBNc5Z2Fn holds the carousel position, which click handlers cycle
 * or set and sethandle draws. Updateme moves itself onto the UI thread before it runs the software
 * update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DetectionTool2.Forms
{
    public partial class frmMain : BaseForm
    {
        /// <summary>
        /// 设置faqTips总是显示出来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlFAQAndGongGao_MouseMove(object sender, EventArgs e)
        {
            // The same DVPNCNLo2T indexes faqList.faqhelp here and zXkNwBuKCO in the timer, so
            // the two lists must stay the same length and in the same order. The tooltip appears
            // only when the title is longer than tipTitleLength, and passing null clears it.
            String tipContent = faqList.faqhelp[DVPNCNLo2T].faqtitle;
            toolTip.SetToolTip(qEnBWSiW0E, tipContent.Length > tipTitleLength ? tipContent : null);
        }

        /// <summary>
        /// 定时刷新文章提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerFAQ_Tick(object sender, EventArgs e)
        {
            // The index wraps by modulo over the list's count. With three entries, index 2 becomes
            // (2 + 1) % 3 = 0 and returns to the first entry. An empty zXkNwBuKCO makes the modulo
            // throw DivideByZeroException.
            DVPNCNLo2T = (DVPNCNLo2T + 1) % zXkNwBuKCO.Count;
            // Each entry holds the caption text at [0] and a type flag at [1].
            System.Collections.Generic.List<string> tmplist = zXkNwBuKCO[DVPNCNLo2T];
            // Only the exact string "1" marks an announcement, which gets the prefix and
            // orange-red text. Any other flag value shows the plain text in the system highlight
            // colour.
            if (tmplist[1] == "1")
            {
                qEnBWSiW0E.Text = "公告：" + tmplist[0];
                qEnBWSiW0E.ForeColor = System.Drawing.Color.OrangeRed;
            }
            else
            {
                qEnBWSiW0E.Text = tmplist[0];
                qEnBWSiW0E.ForeColor = System.Drawing.SystemColors.Highlight;
            }
        }

        /// <summary>
        /// 打开帮助中心文章
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlFAQTips_Click(object sender, EventArgs e)
        {
            // Opens the article for the caption on screen, because it reads the index that the
            // timer last set.
            Bizlogic.Common.StartIE(faqList.faqhelp[DVPNCNLo2T].faqurl);
        }

        /// <summary>
        /// 打开帮助中心文章连接显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PnlFAQ_Click(object sender, EventArgs e)
        {
            // Opens the general FAQ address from the shared detection context, not the rotating
            // article.
            Bizlogic.Common.StartIE(MessageObject.DetectionContext.Instance.FAQ_Url);
        }

        private void label4_Click(object sender, EventArgs e)
        {
            // Does the same thing as PnlFAQ_Click, so clicking this label behaves like clicking
            // the panel.
            Bizlogic.Common.StartIE(MessageObject.DetectionContext.Instance.FAQ_Url);
        }

        /// <summary>
        /// 打开帮助中心文章列表
        /// </summary>
        private void PnlFAQAndGongGao_Click()
        {
            // Shows the article list through the faqListWindow instance that the form holds.
            faqListWindow.DisplayBqFAQ();
        }

        /// <summary>
        /// 业务办理至添加pin判断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectYW_Click(object sender , EventArgs e)
        {
            // Quthejiance reads this flag and starts detection without showing the agreement
            // dialog. No method in this file sets it back to false, so later runs also skip that
            // dialog.
            fromBusinessButton = true;
            btnQY_Click(sender , e);
        }

        /// <summary>
        /// 执行签章关键方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Runqianzhang(object sender, EventArgs e)
        {
            //------正常关联退出路径-----
            keyState = "初始化中...";
            // The status is shown before the network check, so the initialising text is on screen
            // even when the method then stops for lack of a network.
            GetControlInfo(keyState);
            nfBNGWetpm = false;
            aVtNtH4k4d = true;
            // When there is no network the method returns here, which leaves nfBNGWetpm false and
            // aVtNtH4k4d true.
            if (!Updata.UpdateThread.IsNetConnect())//无网络时
            {
                MessageBoxEx.Show(this, "当前处于断网状态，请联网后继续尝试！", "", MessageBoxButtons.OK, new object[] { ConstString.确定 });
                return;
            }
            // The dialog is transparent, has no border, sits far off screen and is left out of the
            // taskbar, so the user never sees it. Only its DialogResult is used to choose the next
            // step.
            CAExistForm2 warseconduse =
           new CAExistForm2()
           {
               StartPosition = FormStartPosition.CenterParent, //居中，可以显示到桌面
               Opacity = 0, //设置为透明，看不见
               FormBorderStyle = FormBorderStyle.None, // 无窗体无边框
               Location = new Point(-22000, -22000),   //设置到不可见坐标系，看不到
               ShowInTaskbar = false, //不显示到任务栏，因为上面都设置为不可见了，所以任务栏会显示问题，这里给个强制不可见
               Visible = false //设置为不可见
           };
            // ShowDialog blocks this handler until the hidden form closes itself and sets its
            // result.
            DialogResult contrut = warseconduse.ShowDialog();//若证书存在
            // OK leads to detection. Any other result only sets nfBNGWetpm and does not start
            // detection.
            if (contrut == DialogResult.OK)//那么继续后续关联
            {
                StartDetect();
                aVtNtH4k4d = true;
                return;
            }
            else
            {
                nfBNGWetpm = true;
            }
            //------正常关联退出结束-----
        }

        /// <summary>
        /// 执行进去检测关键方法
        /// </summary>
        private void Quthejiance()
        {
            // The controls are refreshed with the current keyState before any branch can change
            // it.
            GetControlInfo(keyState);
            // Detection starts without a prompt when the context reports control as the string
            // "true", or when fromBusinessButton was set by the business button.
            if (MessageObject.DetectionContext.Instance.HasControl.Equals("true") || fromBusinessButton)
            {
                detectText = "正在初始化...";
                StartDetect();
            }
            else
            {
                // The agreement dialog decides the path: Ignore, OK or Retry. Any other result
                // does nothing further.
                CAExistForm caForm = new CAExistForm();
                caForm.StartPosition = FormStartPosition.CenterParent;
                DialogResult cont = caForm.ShowDialog();
                // Even without agreement, detection still runs. Setting fromBusinessButton here
                // means later calls go straight to StartDetect without this dialog.
                if (cont == DialogResult.Ignore)//用户协议不同意
                {
                    // The state is changed only while it marks the PIN page. This also makes the
                    // keyState check in Dygm_Click fail, so detection is not started a second time
                    // there.
                    if (keyState.Contains("PIN码") == true)//PIN输入页面
                    { keyState = "正在初始化...";}
                    detectText = "正在初始化...";
                    fromBusinessButton = true;
                    // An empty string is passed here instead of keyState, so the controls are
                    // refreshed with no key state text.
                    GetControlInfo("");
                    StartDetect();
                    nfBNGWetpm = true;
                }
                else if (cont == DialogResult.OK)//用户协议同意
                {
                    caForm.Dispose();
                    // KeyType "true" skips the PIN prompt. Otherwise the PIN is taken, and
                    // pinTaken tells Dygm_Click to start detection afterwards.
                    if (MessageObject.DetectionContext.Instance.KeyType == "true")
                    {
                        detectText = "正在初始化...";
                        StartDetect();
                        nfBNGWetpm = true;
                    }
                    else//输入pin码
                    {
                        string UserPin = "";
                        InputForm ifm = new InputForm();
                        ifm.StartPosition = FormStartPosition.CenterParent;
                        ifm.ShowDialog();//直接弹出，此窗中ok后产生secondPIN
                        // Cancelling leaves pinTaken unchanged, so a value from an earlier run
                        // still lets Dygm_Click start detection.
                        if (ifm.DialogResult == DialogResult.OK)
                        {
                            UserPin = ifm.UserPin;
                            // The entered PIN is stored in detectText, where the other paths put a
                            // status message.
                            detectText = UserPin;
                            ifm.Dispose();
                            pinTaken = true;
                        }
                    }
                }
                else if (caForm.DialogResult == DialogResult.Retry)
                {
                    // The warning allows only Yes or the cancel button. Only Yes goes on to open
                    // the connection.
                    DialogResult b = MessageBoxEx.Show(this, "点击进行检测时，需要连接CA网站。您当前设备为未授权操作设备，连接到CA平台仅能用于检测。不建议连接CA平台签章，无法保证签章安全性！\n\n提醒：请确保您已获得CA管理部门的换机授权方可继续操作。如果您确认已获得授权，请重启客户端检测程序，重启后连接CA系统即可增加该机注册码。", "连接CA网站", MessageBoxButtons.YesNo, new object[] { "连接CA网站", ConstString.取消 });
                    if (b == DialogResult.Yes)//就是yes
                    {
                        ConnectParm cp = new ConnectParm();
                        // Connection runs on a new ConnectParm object, and this method keeps no
                        // reference to it.
                        cp.Connection();
                        //----连接生成唯一码-设备码---
                    }
                }
            }
        }

        /// <summary>
        /// 业务办理便捷方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clqVcash_Click(object sender, EventArgs e)
        {
            // The CA mode dialog's answer sets keyState. Yes means a key is present, and No means
            // there is none or it cannot be told.
            CAMode ifm = new CAMode();
            ifm.StartPosition = FormStartPosition.CenterParent;
            DialogResult choice = ifm.ShowDialog();//2界面
            // The three tmpConfig values are cleared before the choice is checked, so cancelling
            // the dialog still empties them.
            MessageObject.Ini iniFile = new MessageObject.Ini();
            iniFile.SetValue("tmpConfig", "URL", "");
            iniFile.SetValue("tmpConfig", "Modular", "");
            iniFile.SetValue("tmpConfig", "ActiveVersion", "");
            if (choice == DialogResult.Yes)
            {
                keyState = "tmpKeyState_0";  //有
            }
            else if (choice == DialogResult.No)
            {
                keyState = "unknown";  //没有或者无法判断
            }
            else
            {
                // Any answer other than Yes or No leaves keyState and the label as they were.
                return;
            }
            // Maps the state to the label text: "tmpKeyState_0" shows 有, an empty string shows
            // 首次尝试, and anything else shows 未知. After this method only 有 or 未知 can result.
            lblKeyState.Text = keyState == "tmpKeyState_0" ? "有" : keyState == "" ? "首次尝试" : "未知";
        }
        private void Dygm_MouseDown(object sender, EventArgs e)
        {
            // Mouse down adds bold to the underlined PIN link, giving a pressed look. MouseUp goes
            // back to underline only.
            lblPinEntry.Font = new System.Drawing.Font("微软雅黑", 9F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))));

        }

        private void Dygm_MouseUp(object sender, EventArgs e)
        {
            lblPinEntry.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Underline);
        }

        /// <summary>
        /// 点击核实登录的证书是否是该用户本人时
        /// </summary>
        private void updateUserLogin()
        {
            // The key state caption, value and PIN link are shown only once the server URL is not
            // empty. Nothing here hides them again.
            if (MessageObject.DetectionContext.Instance.MP_ServerURL != "")//当前应用环境变量获取成功
            {
                lblKeyStateCaption.Visible = true;
                lblKeyState.Visible = true;
                lblPinEntry.Visible = true;
            }
        }

        /// <summary>
        /// 以PIN码方式进入检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dygm_Click(object sender ,EventArgs e)
        {
            // The PIN state is set first so that Quthejiance's Ignore branch can recognise the PIN
            // page.
            keyState = "PIN码";
            Quthejiance();
            // These flags are set after Quthejiance returns, whichever branch it took.
            AdnNOcetaU = true;
            nfBNGWetpm = false;
            // Quthejiance may have replaced keyState, for example in the Ignore branch.
            // Detection runs again here only if the PIN state survived and a PIN was entered.
            if (keyState == "PIN码" && pinTaken)
            {
                StartDetect();
            }
        }

        /// <summary>
        /// 更新子线程
        /// </summary>
        public void RunSoftUpdate()
        {
            // Passes an empty string. Updateme only forwards its argument and does not read it.
            Updateme("");
        }

        /// <summary>
        /// 更新业务逻辑
        /// </summary>
        public void Updateme(string str)
        {
            // A call from a worker thread must be marshalled, because Invoke needs the form's
            // window handle.
            if (this.InvokeRequired)
            {
                // Spins until the handle exists, and gives up if the form is disposing or already
                // disposed.
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                // Invoke runs Updateme again on the UI thread and waits for it. That call takes
                // the else branch.
                UpdateFxCallBack updt = new UpdateFxCallBack(Updateme);
                this.Invoke(updt, new object[] { str });
                return;
            }
            else//UI线程后的耗时操作
            {
                DetectionTool2.Updata.UpdateThread updte = new Updata.UpdateThread();
                // Runs the update against the current app version from the detection context, with
                // this form passed as the owner.
                updte.SoftUpdate(false, this, MessageObject.DetectionContext.Instance.AppVersion);
            }
        }

        /// <summary>
        /// 版本更新跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label1_Click(object sender, EventArgs e)
        {
            // Opens a fixed download-list page in the browser.
            DetectionTool2.Bizlogic.Common.StartIE(@"https://www.catool.example/gzfw/xzzx_list.htm");
        }

        /// <summary>
        /// label文本信息轮播
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label24_Click(object sender, EventArgs e)
        {
            // Cycles the position between 1 and 2. 1 goes to 2, 2 goes to 1, and 3 (set by
            // picRegion3_Click) goes to 3 % 2 + 1 = 2.
            hfBNc5Z2Fn = hfBNc5Z2Fn % 2 + 1;
            sethandle(hfBNc5Z2Fn);
        }

        /// <summary>
        /// label1链接外网轮播跳转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label1_Click_1(object sender, EventArgs e)
        {
            // The position moves before the link opens, so from position 1 the link for position 2
            // opens. sethandle is not called, so the images do not change.
            hfBNc5Z2Fn = hfBNc5Z2Fn % 2 + 1;
            switch (hfBNc5Z2Fn)
            {
                case 1:
                    DetectionTool2.Bizlogic.Common.StartIE(MessageObject.DetectionContext.Instance.LeftADUrl1);
                    break;
                case 2:
                    DetectionTool2.Bizlogic.Common.StartIE(MessageObject.DetectionContext.Instance.LeftADUrl2);
                    break;
                case 3:
                    DetectionTool2.Bizlogic.Common.StartIE(MessageObject.DetectionContext.Instance.LeftADUrl3);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 鼠标离开时停止定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRegion1_MouseLeave(object sender, EventArgs e)
        {
            // regionTimer runs only while the pointer is over picRegion1.
            regionTimer.Stop();
        }

        /// <summary>
        /// 鼠标进入时启动定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRegion1_MouseEnter(object sender, EventArgs e)
        {
            regionTimer.Start();
        }

        /// <summary>
        /// 通过传入参数改变设备检测状态
        /// </summary>
        /// <param name="num"></param>
        private void sethandle(int num)
        {
            // The indicator at position num gets the shandong3 image and the others get zenbeno3.
            // The main picture and title change too, and two indicators shift along x. A value
            // outside 1 to 3 changes nothing.
            switch (num)
            {
                case 1:
                    picRegion1.Image = DetectionTool2.Properties.Resources.shandong3;
                    MSFUPaob1x.Image = DetectionTool2.Properties.Resources.zenbeno3;
                    w8qU1Agd87.Image = DetectionTool2.Properties.Resources.zenbeno3;
                    picRegion.Image = DetectionTool2.Properties.Resources.shandong2;
                    rMfUOLOrR4.Text= "安徽省网证书软硬件环境检测";
                    MSFUPaob1x.Location = new Point(202, 302);
                    w8qU1Agd87.Location = new Point(228, 302);
                    break;
                case 2:
                    picRegion1.Image = DetectionTool2.Properties.Resources.zenbeno3;
                    MSFUPaob1x.Image = DetectionTool2.Properties.Resources.shandong3;
                    w8qU1Agd87.Image = DetectionTool2.Properties.Resources.zenbeno3;
                    picRegion.Image = DetectionTool2.Properties.Resources.hubei2;
                    rMfUOLOrR4.Text= "湖南省公证平台CA证书应用环境检测";
                    MSFUPaob1x.Location = new Point(188, 302);
                    w8qU1Agd87.Location = new Point(228, 302);
                    break;
                case 3:
                    picRegion1.Image = DetectionTool2.Properties.Resources.zenbeno3;
                    MSFUPaob1x.Image = DetectionTool2.Properties.Resources.zenbeno3;
                    w8qU1Agd87.Image = DetectionTool2.Properties.Resources.shandong3;
                    picRegion.Image = DetectionTool2.Properties.Resources.nmg;
                    rMfUOLOrR4.Text= "内蒙古自治区CA证书应用环境检测";
                    MSFUPaob1x.Location = new Point(188, 302);
                    w8qU1Agd87.Location = new Point(214, 302);
                    break;
            }
        }

        /// <summary>
        /// 通过b15图片点击设备检测状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRegion1_Click(object sender, EventArgs e)
        {
            // Both the stored position and the display are set, so later cycling from label24 or
            // label1_Click_1 continues from 1.
            hfBNc5Z2Fn = 1;
            sethandle(1);
        }

        /// <summary>
        /// 通过m8图片点击设备检测状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRegion2_Click(object sender, EventArgs e)
        {
            // Sets position 2 so that the next cycle step goes back to 1.
            hfBNc5Z2Fn = 2;
            sethandle(2);
        }

        /// <summary>
        /// 通过w8图片点击设备检测状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRegion3_Click(object sender, EventArgs e)
        {
            // Clicking here is the only way in this file to reach position 3.
            hfBNc5Z2Fn = 3;
            sethandle(3);
        }

        /// <summary>
        /// ListView点击检测逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinListViewANDPnl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the first selected item is checked.
            if (lvCheckResult.SelectedItems.Count > 0)
            {
                // An item whose Tag reads "2" opens the uninstall window. Other tags do nothing on
                // double-click.
                if (lvCheckResult.SelectedItems[0].Tag.ToString() == "2")
                {
                    UninstallDeve wnd = new UninstallDeve();
                    wnd.Show_UninstallDeveForm();
                }
            }
        }

        /// <summary>
        /// 卸载证书
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skinLabel24_Click(object sender, EventArgs e)
        {
            UninstallMsg uninstall = new UninstallMsg();
            uninstall.StartPosition = FormStartPosition.CenterParent;
            // The uninstall runs only after the confirmation dialog returns OK.
            if (uninstall.ShowDialog() == DialogResult.OK)
            {
                uninstall.Dispose();
                // Errors from the uninstall are logged and not rethrown, so the main form stays
                // open.
                try
                {
                    UninstallkeyRSA uninstallkeyRsa = new UninstallkeyRSA();
                    uninstallkeyRsa.MainSB2Func();
                }
                catch (Exception exp)
                {
                    logger.Error("卸载证书报错",exp);
                }
            }
        }

        /// <summary>
        /// 窗体自定义销毁
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, not during finalization. The base
            // call must always run.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
