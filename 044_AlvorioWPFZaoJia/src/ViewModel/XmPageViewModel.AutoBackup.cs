/*
 * Runs a timed automatic backup of the current project and defines several plain data holders. The
 * AutoBackup constructor reads the backup interval in minutes, creates the backup folder tree
 * under the personal temp directory and chooses the target path stored in Xz, but does not start a
 * timer. ChangeAutoBackUp starts or restarts the timer with the current interval, and Close stops
 * it. Each tick may first check the network, then backs up the current project into Xz and hands
 * the resulting message to the log. The other classes only carry values through fields and
 * pass-through properties.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class XmPageViewModel : ModelBase, Interface.IViewModel, Interface.IMvvmData, IDisposable
    {
    }

    public partial class AutoBackup
    {
        /// <summary>
        /// Periodic backup timer, created only by ChangeAutoBackUp; null means no backup is
        /// scheduled, and each path that stops backup disposes it and sets it back to null.
        /// </summary>
        System.Threading.Timer Timeautobackup;
        /// <summary>
        /// Target path handed to AutoBackUpClass on each tick; it stays empty when the interval is
        /// zero or when setup throws before it is assigned.
        /// </summary>
        string Xz;
        private bool _tzlb;


        /// <summary>
        /// Only prepares folders and the target path; a caller must still call ChangeAutoBackUp
        /// before any backup runs.
        /// </summary>
        public AutoBackup(XmProject_Data _xm)
        {

            // An interval of zero minutes means automatic backup is off, so no folders are created
            // and Xz stays empty.
            int iTime = Utility.LoadMinutes();
            Xz = "";

            if (iTime != 0)
            {
                try
                {
                    #region 自动备份

                    string strTempDir = UtilPath.GetConstPersonTempDir();

                    //设置备份路径
                    string strBakXmlPath = System.IO.Path.Combine(strTempDir, "AutoBackUpXmInfo");
                    UtilFile.DirectoryCreate(strBakXmlPath);

                    string strSavePath = XmAttibute.GetXmInfo(this.gstrCurentXm).XmSavePath;
                    // The resulting folder tree is tempdir\AutoBackUpXmInfo\<project file
                    // name>\<strBanHao>, and each level is created only when it does not yet
                    // exist.
                    string strBakDocPath = System.IO.Path.Combine(strBakXmlPath, _xm.FileName);
                    string strBakDocPathhz = System.IO.Path.Combine(strBakDocPath, Alvorio.WPF.ZaoJia.ExtensionCore.AlvorioContext.CurrentApp.dllCJComponent.strBanHao);
                    //为了兼容之前的草根版本
                    if(!System.IO.Directory.Exists(strBakDocPath))
                        UtilFile.DirectoryCreate(strBakDocPath);
                    if (!System.IO.Directory.Exists(strBakDocPathhz))
                        UtilFile.DirectoryCreate(strBakDocPathhz);

                    //局域网备份管理中心的问题

                    this._tzlb = Alvorio.WPF.ZaoJia.ExtensionCore.AlvorioContext.CurrentApp.dllConfig.IsTzlb;

                    // With IsTzlb set, the configured TzlbPath is used and each tick first checks
                    // the network; otherwise a fixed subfolder under the path from
                    // GetCertainPath(2) is used.
                    if (this._tzlb)
                    {
                        //增加 DLL调用方式
                        this.Xz = Alvorio.WPF.ZaoJia.ExtensionCore.AlvorioContext.CurrentApp.dllConfig.TzlbPath;
                        // A three-character value such as D:\ is extended to D:\EPWPF\Program; any
                        // other length is used as configured.
                        if (this.Xz.Length == 3)
                            this.Xz += @"EPWPF\Program";
                    }
                    else
                    {
                        this.Xz = System.IO.Path.Combine(Utility.GetCertainPath(2), "Alvorio.WPF.ZaoJia");
                    }

                    #endregion

                }
                catch
                {
                    // The failure is swallowed, so the constructor still returns and the main
                    // program keeps running without a usable backup setup.
                    if (Timeautobackup != null)
                    {
                        Timeautobackup.Dispose();
                        Timeautobackup = null;
                    }
                    // 异常发生后无法重启备份，可能影响到文件系统。不应该在让文件备份类影响主程序运行
                }
            }
            else
            {
                if (Timeautobackup != null)
                {
                    Timeautobackup.Dispose();
                    Timeautobackup = null;
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly, since the field is nulled after disposal.
        /// </summary>
        public void Close()
        {
            //关闭自动备份
            if (Timeautobackup != null)
            {
                Timeautobackup.Dispose();
                Timeautobackup = null;
            }
        }

        public void ChangeAutoBackUp()
        {
            int iTime = Utility.LoadMinutes();
            // A nonzero interval replaces any running timer. For example, iTime = 5 gives 300000
            // ms, so the first backup fires after five minutes and then every five minutes.
            if (iTime != 0)
            {
                //关闭自动备份
                if (Timeautobackup != null)
                {
                    Timeautobackup.Dispose();
                    Timeautobackup = null;
                }
                //开始自动备份
                Timeautobackup = new System.Threading.Timer(new System.Threading.TimerCallback(AutoBakup), null, 1000 * 60 * iTime, 1000 * 60 * iTime);
            }
            else//自动备份时间为0关闭自动备份
            {
                //关闭自动备份
                if (Timeautobackup != null)
                {
                    Timeautobackup.Dispose();
                    Timeautobackup = null;
                }
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread rather than the UI thread; the state
        /// argument is always null here.
        /// </summary>
        void AutoBakup(object c)
        {
            // When the network check fails, the tick returns silently without logging anything.
            if (_tzlb)
            {
                if(!UtilNetWork.CheckConnected(""))
                    return;
            }

            // Backup runs only when CheckNextProcessCanBeDo allows it; otherwise the tick does
            // nothing.
            if (CheckNextProcessCanBeDo())
            {
                try
                {            
                    //获取路径
                    string strMsg = "";
                    string Jgbhhz = this.Xz;
                    AutoBackUpClass AutoBakCla = new AutoBackUpClass(Jgbhhz);
                    //根据当前项目备份自动备份
                    AutoBakCla.ProjectBackup(gstrCurentXm, out strMsg,true);
                    //出错信息
                    StrcutMessagebox sg = new StrcutMessagebox();
                    // A message containing 路径出错 is logged as returned, and any other non-empty
                    // message is replaced by a fixed text. WriteLogFile is called on every run,
                    // with unset fields when no message came back.
                    if (!string.IsNullOrEmpty(strMsg.Trim()))
                    {
                        if (strMsg.IndexOf("路径出错") != -1)
                        {
                            sg.Mbox = "执行";
                            sg.Messages = strMsg;
                        }
                        else
                        {
                            sg.Mbox = "执行";
                            sg.Messages = "自动备份套管编码文件异常！";
                        }
                    }
                    //发送错误信息
                    WriteLogFile(sg);
                }
                catch(Exception ee)
                {
                    // Any exception from the backup is caught here and its message is logged, so a
                    // failed tick does not stop later ticks.
                    StrcutMessagebox sg = new StrcutMessagebox();
                    sg.Mbox = "执行";
                    sg.Messages = ee.Message;
                    WriteLogFile(sg);
                }
            }
        }
    }

    /// <summary>
    /// Pairs a node name with its error text, both stored as plain strings with no checks.
    /// </summary>
    public class ErrorInformation
    {
        private string _Name;
        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Error;
        /// <summary>
        /// 存在错误的集合
        /// </summary>
        public string Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

    }

    /// <summary>
    /// Holds a unit code and unit name as plain strings.
    /// </summary>
    public class XmtreeXx
    {
        private string _DwBh;
        private string _DwMc;
        /// <summary>
        /// 部合基本建设责任单位编码
        /// </summary>
        public string DwBh
        {
            get { return _DwBh; }
            set { _DwBh = value; }
        }
        /// <summary>
        /// 部合基本建设责任单位名称
        /// </summary>
        public string DwMc
        {
            get { return _DwMc; }
            set { _DwMc = value; }
        }
    }


    /// <summary>
    /// Public fields holding a unit GUID and three flags; nothing in this class sets or reads them.
    /// </summary>
    public class CalculationState
    {
        /// <summary>
        /// 单位GUID
        /// </summary>
        public string GcGuid;
        /// <summary>
        /// 是否需要计算
        /// </summary>
        public bool NeedCal;
        /// <summary>
        /// 是否需要刷新
        /// </summary>
        public bool NeedUpdate;
        /// <summary>
        /// 是否计算累计到的项目树
        /// </summary>
        public bool CalXmTree;
    }
    /// <summary>
    /// 主材表条目类型
    /// </summary>
    public class StrcutZbclb : ModelBase
    {
        private string _strXm;
        /// <summary>
        /// 所属项目名称
        /// </summary>
        public string strXm { get { return _strXm; } set { _strXm = value; } }
        /// <summary>
        /// 工程GUID
        /// </summary>
        public string GcGuid;
        /// <summary>
        /// 主材表
        /// </summary>
        private MainMaterialEntry _Zgclb;
        /// <summary>
        /// 主材表
        /// </summary>
        public MainMaterialEntry Zgclb
        {
            get { return _Zgclb; }
            set { _Zgclb = value; }
        }
        /// <summary>
        /// 次材表
        /// </summary>
        private AdjustmentItem _Cecl;
        /// <summary>
        /// 次材表
        /// </summary>
        public AdjustmentItem Cecl
        {
            get { return _Cecl; }
            set { _Cecl = value; }
        }
        /// <summary>
        /// 暂估材料表
        /// </summary>
        private AdjustmentEntry _Zscl;
        /// <summary>
        /// 暂估材料表
        /// </summary>
        public AdjustmentEntry Zscl
        {
            get { return _Zscl; }
            set { _Zscl = value; }
        }
        /// <summary>
        /// 原单价
        /// </summary>
        public object ZbclOld;
        /// <summary>
        /// 是否修改过
        /// </summary>
        public bool Change;

        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a StringBuilder.
        /// </summary>
        public StringBuilder ChangeBYte;

        /// <summary>
        /// 需要更新子对象的材料表
        /// </summary>
        public ObservableCollection<StrcutZbclb> ListZbclbDetail;

    }
}
