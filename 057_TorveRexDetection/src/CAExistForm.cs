/*
 * Checks whether a CA certificate is available before detection, and reports the outcome through
 * the form's DialogResult. On load, a 5-second one-shot wait is registered and a dedicated STA
 * background thread runs CheckCAExist. That thread starts an IPC helper process and polls the
 * shared ChannelQueue until a result message arrives. When the wait's callback runs, it swaps in
 * the NoCATips overlay and shows a warning; that overlay's skip and retry callbacks feed back into
 * this form. The close button, skipCheckCA and the outcome of the check each end the dialog with a
 * different DialogResult.
 */
using DSkin.Forms;
using TalreNex;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Detection.Component;
using TorveRex.Detection.Helper;
using MessageObject;
using MessageObject.Helpers;
using MessageObject.Progress;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using TorveRex.Detection.Properties;
using TorveRex.Bizlogic.Manager;

namespace TorveRex.Detection
{
    public partial class CAExistForm : BaseForm
    {
        /// <summary>
        /// The current checking thread; it is replaced on each retry and aborted by ChangePage or
        /// the close button.
        /// </summary>
        private Thread newThread;
        /// <summary>
        /// Helper process started by IPCHelper.CallIPCServer; CheckCAExist waits for it to exit,
        /// and closing the form kills it if it is still running.
        /// </summary>
        private Process exep;
        private NoCATips noCATips;
        /// <summary>
        /// Handle for the one-shot timeout wait; the close button unregisters it so the callback
        /// cannot run after the form is gone.
        /// </summary>
        private RegisteredWaitHandle waitHandle = null;
        private AutoResetEvent autoResetEvent = null;
        /// <summary>
        /// Set when a result reports _IP_NULL; it makes CheckCAExist end with Ignore instead of
        /// Retry or OK.
        /// </summary>
        private bool ProjectNumErr;

        public CAExistForm()
        {
            autoResetEvent = new AutoResetEvent(false);
            InitializeComponent();
        }

        /// <summary>
        /// DeviceNum is cleared first because CheckCAExist only returns OK when DeviceNum is
        /// non-empty, so a value left from an earlier check cannot pass. The wait runs once
        /// (executeOnlyOnce is true) and fires after 5000 ms unless autoResetEvent is signalled
        /// first.
        /// </summary>
        private void CAExistForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
            DetectionContext.Instance.DeviceNum = "";
            waitHandle = ThreadPool.RegisterWaitForSingleObject(autoResetEvent, TimeOutCallback, null, 5000, true);
            ThreadPool.QueueUserWorkItem(CheckCAExistThread);
        }

        private void CheckCAExistThread(object state)
        {

            // The pool thread only starts a dedicated thread, because thread-pool threads cannot
            // have their apartment state changed. Being a background thread, it does not keep the
            // process alive.
            newThread = new Thread(new ThreadStart(CheckCAExist));
            newThread.SetApartmentState(ApartmentState.STA);
            newThread.IsBackground = true;//把thread设置为后台线程
            newThread.Start();

        }

        /// <summary>
        /// 超时处理
        /// </summary>
        /// <param name="state"></param>
        /// <param name="timedOut"></param>
        private void TimeOutCallback(object state, bool timedOut)
        {
            // The timedOut flag is not read, so a signal and a timeout lead to the same overlay
            // and warning.
            ChangePage();
            WaringCATxt("电脑未安装CA控件");
        }

        /// <summary>
        /// 警告信息
        /// </summary>
        /// <param name="str"></param>
        public void WaringCATxt(string str)
        {
            // Called from the pool callback, so it re-invokes itself on the UI thread. It spins
            // until the handle exists, and returns instead if the form is being disposed.
            if (InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    //解决窗体关闭时出现“访问已释放句柄“的异常 
                    if (Disposing || IsDisposed) return;
                }
                WaringCallBack b = new WaringCallBack(WaringCATxt);
                Invoke(b, new object[] { str });
            }
            else
            {
                int x = lblCA.Location.X;
                int y = lblCA.Location.Y;
                lblCA.Text = str;
                // lblCA is AutoSize, so its width already matches the new text. With a Width of
                // 600 and a label 144 wide, x = (600 - 144) / 2 = 228, which keeps the label
                // horizontally centred.
                x = ((this.Width - lblCA.Width) / 2);
                lblCA.Location = new Point(x, y);
            }

        }

        /// <summary>
        /// Only messages whose head is RESULT_MODULE_KEY are dequeued. Any other message at the
        /// front stays for another consumer, and this loop retries every 100 ms.
        /// </summary>
        private void CheckCAExist()
        {
            ProjectNumErr = false;
            MessageObject.IpcMsg qcaExitResultMsg = null;
            IPCHelper.CallIPCServer(out exep, IPCProjectKey.CASETHREAD_CLIENT_KEY);
            while (true)
            {
                Queue<KeyValuePair<string, IpcMsg>> qMsg = MessageObject.ChannelQueue.qMsg;
                if (qMsg != null && qMsg.Count > 0)
                {
                    qcaExitResultMsg = qMsg.Peek().Value;
                    if (qcaExitResultMsg.msgHead.Equals(IPCProjectKey.RESULT_MODULE_KEY))
                    {
                        qMsg.Dequeue();
                    }
                    else
                    {
                        Thread.Sleep(100);
                        continue;
                    }
                    // A failure code ends the loop, and _IP_NULL shows a message and keeps
                    // polling. Any other code is taken as a device number and ends the loop.
                    if (qcaExitResultMsg.rtnResut == IPCProjectKey._FAILD_CODE)
                    {
                        break;
                    }
                    else if (qcaExitResultMsg.rtnResut == IPCProjectKey._IP_NULL)
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("没有获取到设备编号信息");
                        ProjectNumErr = true;
                    }
                    else
                    {
                        DetectionContext.Instance.DeviceNum = qcaExitResultMsg.rtnMsg;
                        break;
                    }
                }
                Thread.Sleep(100);
            }
            // Blocks until the helper process exits, then maps the last result to a DialogResult:
            // Retry on failure, Ignore on the device-number error, and OK only for _E001_CODE with
            // a non-empty DeviceNum.
            exep.WaitForExit();
            if (qcaExitResultMsg.rtnResut == IPCProjectKey._FAILD_CODE)
            {
                Log.Debug(IPCProjectKey.rtnMsg + qcaExitResultMsg.rtnMsg);
                this.DialogResult = System.Windows.Forms.DialogResult.Retry;
            }
            else
            {
                if (ProjectNumErr)
                {
                    Log.Debug(IPCProjectKey.rtnProjectNumErr);
                    this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
                    return;
                }
                if (DetectionContext.Instance.DeviceNum != "" && qcaExitResultMsg.rtnResut == IPCProjectKey._E001_CODE)
                {
                    Log.Debug(IPCProjectKey.rtnSerialNumber + qcaExitResultMsg.rtnMsg);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }

        private void skbtnClose_Click(object sender, EventArgs e)
        {

            // e is cast to MouseEventArgs, so only a left click tears down the thread, the helper
            // process and the wait before closing with Cancel; any exception is logged.
            if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                try
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    if (newThread != null)
                    {
                        newThread.Abort();
                    }
                    if (exep != null && !exep.HasExited)
                    {
                        exep.Kill();
                    }
                    waitHandle.Unregister(autoResetEvent);
                    this.Close();
                }
                catch (Exception ex)
                {
                    Log.Error("关闭窗口：" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }

        }

        public void skipCheckCA(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.Close();
        }

        /// <summary>
        /// Kills every running process named "TorveRex.Detection", hides the overlay, and starts a
        /// fresh STA check thread like the one started on load.
        /// </summary>
        public void hasCAChoose(object sender, EventArgs e)
        {
            Process[] myProcesses = Process.GetProcesses();
            foreach (Process myProcess in myProcesses)
            {
                if (myProcess.ProcessName == "TorveRex.Detection")
                {
                    myProcess.Kill();
                }
            }
            this.noCATips.Visible = false;
            newThread = new Thread(new ThreadStart(CheckCAExist));
            newThread.SetApartmentState(ApartmentState.STA);
            newThread.IsBackground = true;//把thread设置为后台线程
            newThread.Start();
        }

        public void ChangePage()
        {
            if (InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    //解决窗体关闭时出现“访问已释放句柄“的异常 
                    if (Disposing || IsDisposed) return;
                }
                ChangePageCallBack b = new ChangePageCallBack(ChangePage);
                Invoke(b);
            }
            else
            {
                // A new NoCATips is created on each call and placed on top of mainPanel. Its skip
                // and has-CA callbacks route to skipCheckCA and hasCAChoose, and the running check
                // thread is aborted.
                noCATips = new NoCATips();
                noCATips.skipcallback += new NoCATips.SkipCallBack(skipCheckCA);
                noCATips.hasCACallBack +=
                    new NoCATips.HasCACallBack(hasCAChoose);
                this.mainPanel.Controls.Add(noCATips);
                noCATips.BringToFront();
                newThread.Abort();
            }
        }

        /// <summary>
        /// Clicking the picture brings this dialog to the foreground.
        /// </summary>
        private void CAExistForm_MouseClick(object sender, MouseEventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Lets ChangePage and WaringCATxt marshal themselves onto the UI thread through Invoke.
        /// </summary>
        private delegate void ChangePageCallBack();

        private delegate void WaringCallBack(string str);
    }

}
