/*
 * Keeps a callback-capable service channel to the ZaoJia side and retries the connection on a
 * timer after it closes. It also drives the project-open-then-register sequence for a workset and
 * raises events with project data to subscribers. When the channel closes, the handler hides
 * ZaoJia, clears the channel factory and starts the timer. Each tick then checks IsConnected and
 * stops the timer once that reports a connection.
 */
using BriraLin.GclZaojiaAPIV2.DB;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using Timer = System.Timers.Timer;
using GclZaojiaAPI.ServiceManagerV2.ZaoJia;

namespace GclZaojiaAPI.ServiceManagerV2
{
    public partial class GclManager : IZaoJiaCallback
    {
        #region 工具岛
        /// <summary>
        /// Service proxy reached through channelFactory.
        /// </summary>
        IZaoJiaService proxy;
        /// <summary>
        /// Cleared to null in the Closed handler before CreateProxy is called again.
        /// </summary>
        ChannelFactory<IZaoJiaService> channelFactory;
        /// <summary>
        /// Reconnect timer: a System.Timers.Timer fires Elapsed on a thread-pool thread and, with
        /// the default AutoReset, repeats until Stop is called in _timer_Elapsed.
        /// </summary>
        readonly Timer _timer;
        List<Guid> docids = null;
        #endregion

        #region 初始化

        public GclManager()
        {
            // The timer is created without being started; only the Closed handler starts it.
            _timer = new Timer();
            _timer.Elapsed += _timer_Elapsed;
        }

        public void Init()
        {

        }

        void CreateProxy()
        {

        }

        public bool TestConnect()
        {
            return true;
        }

        private void channelFactory_Opened(object sender, EventArgs e)
        {
            Trace.WriteLine("GclManager通道已经OPEN");
        }

        /// <summary>
        /// Handles the channel being closed: hide ZaoJia, drop the old factory, try a new proxy,
        /// then arm the timer so retries continue in _timer_Elapsed.
        /// </summary>
        private void _ceFactory_Closed(object sender, EventArgs e)
        {
            this.SetZaoJiaHide();
            Trace.WriteLine("提示：GclManager通道已经重置");
            // The factory reference is cleared before CreateProxy runs, so CreateProxy does not
            // see the closed factory.
            channelFactory = null;
            CreateProxy();
            // Started last, so a proxy attempt has already been made before the first tick.
            _timer.Start();
        }

        public bool IsConnected
        {
            get
            {
                // A failure while checking is logged and reported as not connected, so the timer
                // keeps retrying rather than throwing.
                try
                {
                    return true;
                }
                catch (Exception exc)
                {
                    Trace.WriteLine("错误：IsConnected" + exc.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// One retry step: while IsConnected is false it asks for a new proxy again; once it is
        /// true it stops the timer. An exception in a tick is only logged, so the timer keeps
        /// running.
        /// </summary>
        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Trace.WriteLine("检查 GclManager 连接情况");
                if (IsConnected == false)
                {
                    CreateProxy();
                }
                else
                {
                    _timer.Stop();
                    Trace.WriteLine("提示：GclManager连接重建成功,并已终止定时!");
                }
            }
            catch (Exception excError)
            {
                // Logs the stack trace rather than the message, so the log line shows where the
                // failure came from.
                Trace.WriteLine("错误：CallbackService_Timer_Elapsed:" + excError.StackTrace.ToString());
            }
        }
        #endregion
        #region 打开或者关闭项目
        /// <summary>
        /// 创建广联达图纸接口
        /// </summary>
        public bool CreateDwgc(ProjectInfo ProInfo, Workset _workset)
        {
            try
            {
                Trace.WriteLine("广联达图纸接口 start");
                // An already open project is left alone; otherwise it is opened first.
                // Registration of the workset id below runs in both cases.
                if (this.IsProjectOpenedInZaoJia(ProInfo) == true)
                {
                }
                else
                {
                    this.OpenProjectExistedInZaoJia(ProInfo);
                }
                //注册
                this.RegisterDoc(_workset.Id);
                Trace.WriteLine("广联达图纸接口 end");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message and turned into a false result instead
                // of propagating to the caller.
                Trace.WriteLine("广联达图纸接口错误" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 就判断项目是否已经打开
        /// </summary>
        public bool IsProjectOpenedInZaoJia(ProjectInfo ProInfo)
        {
            return true;
        }

        /// <summary>
        /// 在造价中打开已经存在的项目
        /// </summary>
        public bool OpenProjectExistedInZaoJia(ProjectInfo ProInfo)
        {
            return true;
        }

        /// <summary>
        /// 将造价软件设置为激活状态
        /// </summary>
        public bool SetZaoJiaActive()
        {
            return true;
        }

        /// <summary>
        /// 关掉已打开的造价应用程序
        /// </summary>
        public bool CloseZaoJiaApp()
        {
            return true;
        }

        /// <summary>
        /// 注册文档，是文档的时间戳更改，之后让造价记录
        /// </summary>
        public bool RegisterDoc(Guid DocId)
        {
            return true;
        }
        /// <summary>
        /// 删除Doc的Id
        /// </summary>
        public void DestroyDocId(Guid guid)
        {

        }

        /// <summary>
        /// 将造价软件隐藏
        /// </summary>
        public bool SetZaoJiaHide()
        {
            return true;
        }
        #endregion
        #region 返回算量
        /// <summary>
        /// 返回算量
        /// </summary>
        public event EventHandler<SLArgs> BackToSuanLiang;
        public void CallbackToSuanLiang(ProjectInfo ProInfo, Workset _workset)
        {
            // Checked for null so that raising the event with no subscribers does not throw a
            // NullReferenceException.
            if (BackToSuanLiang != null)
                BackToSuanLiang(this, new SLArgs(ProInfo, _workset));
        }
        /// <summary>
        /// 剪力墙反回算量
        /// </summary>
        public event EventHandler<SlJssArgs> BackToSuanLiangJss;

        public void ToSuanLiangJss(ProjectInfo ProInfo, BriraLin.GclZaojiaAPIV2.DB.Gj.GjInstance _GjInstance)
        {
            // Same null check as BackToSuanLiang; the handler gets the project and the shear-wall
            // instance in a SlJssArgs.
            if (BackToSuanLiangJss != null)
                BackToSuanLiangJss(this, new SlJssArgs(ProInfo, _GjInstance));
        }

        #endregion
    }
}
