// Own code written for the build: the bid-check tool's check runs (103 QBProgress starts one), written from
// their callers and from 009's QingBiaoCommonHelper.QBPrepare, which runs the same checks for the WinForms
// host: the new check (NewQingDanPlug over the check database) for areas set up for it, else the old one
// (OldQingDanPlug with the area's plug-in). Progress goes to the step's bar and labels when there are any.
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DataBaseInterFace;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public static class NewQbCommon
    {
        /// <summary>Whether the area is set up for the new check (an IsNewQb entry of the check settings).</summary>
        public static bool IsNewQb(string areaCode)
        {
            return GlobalQingBiao.gSet.listNewDBCheckInfo != null
                && GlobalQingBiao.gSet.listNewDBCheckInfo.Any(s => s.AreaCode == areaCode && s.IsNewQb);
        }
    }

    /// <summary>What both check runs share: the files, the area, and the progress shown on the step.</summary>
    public abstract class QBListCheck
    {
        protected readonly TextBlock txtQbb;
        protected readonly TextBlock txtXdb;
        protected readonly ProgressBar bar;
        protected readonly Label msgLb;
        protected readonly Label percentLb;
        protected readonly string zbFilePath;
        protected readonly string zbQdFilePath;
        protected readonly string tbFilePath;
        protected readonly string kzjFilePath;
        protected readonly string areaCode;
        protected readonly string projectType;
        /// <summary>The check database in QingBiaoDB (Demo.db3 for the new check), or none.</summary>
        protected readonly string checkDbPath;

        protected QBListCheck(TextBlock txtQbb, TextBlock txtXdb, ProgressBar bar, Label msgLb, Label percentLb,
            string zbFilePath, string zbQdFilePath, string tbFilePath, string kzjFilePath, string areaCode, string projectType, string dbName)
        {
            this.txtQbb = txtQbb;
            this.txtXdb = txtXdb;
            this.bar = bar;
            this.msgLb = msgLb;
            this.percentLb = percentLb;
            this.zbFilePath = zbFilePath;
            this.zbQdFilePath = string.IsNullOrEmpty(zbQdFilePath) ? zbFilePath : zbQdFilePath;
            this.tbFilePath = tbFilePath;
            this.kzjFilePath = kzjFilePath;
            this.areaCode = areaCode;
            this.projectType = projectType;
            this.checkDbPath = string.IsNullOrEmpty(dbName) ? "" : AppDomain.CurrentDomain.BaseDirectory + @"QingBiaoDB\" + dbName + ".db3";
        }

        public ReturnInfo StartQingBiao()
        {
            Progress(0, "开始清标");
            GlobalQingBiao.gPro.ZBQDFilePath = zbFilePath;
            GlobalQingBiao.gPro.TBFilePath = tbFilePath;
            ReturnInfo result = Run();
            Progress(100, result.isSuccess ? "清标完成" : result.msg);
            return result;
        }

        protected abstract ReturnInfo Run();

        protected static ReturnInfo Result(bool ok, string failure)
        {
            return new ReturnInfo { isSuccess = ok, msg = ok ? "" : failure };
        }

        private void Progress(int percent, string text)
        {
            if (bar != null || msgLb != null || percentLb != null)
                ShowProgress(percent, text);
        }

        private void ShowProgress(int percent, string text)
        {
            if (bar != null) bar.Dispatcher.Invoke(new Action(() => bar.Value = percent));
            if (msgLb != null) msgLb.Dispatcher.Invoke(new Action(() => msgLb.Content = text));
            if (percentLb != null) percentLb.Dispatcher.Invoke(new Action(() => percentLb.Content = percent + "%"));
        }
    }

    /// <summary>The old check: the area's plug-in imports the bills into a blank database and checks them.</summary>
    public class OldQBListCheck : QBListCheck
    {
        public OldQBListCheck(TextBlock txtQbb, TextBlock txtXdb, ProgressBar bar, Label msgLb, Label percentLb,
            string zbFilePath, string zbQdFilePath, string tbFilePath, string kzjFilePath, string areaCode, string projectType, string dbName)
            : base(txtQbb, txtXdb, bar, msgLb, percentLb, zbFilePath, zbQdFilePath, tbFilePath, kzjFilePath, areaCode, projectType, dbName)
        {
        }

        protected override ReturnInfo Run()
        {
            string db = new TempFileOperate().GetTempDB2Path();
            if (!File.Exists(db))
                return Result(false, "未找到临时数据文件");
            GlobalQingBiao.gPro.IsNewQb = false;
            OldQingDanPlug plug = new OldQingDanPlug(null, null, null, null, db, areaCode, zbQdFilePath, tbFilePath, kzjFilePath, projectType, checkDbPath, !string.IsNullOrEmpty(checkDbPath));
            return Result(plug.StartQingBiao(), "清标失败");
        }
    }

    /// <summary>The new check: the bills are checked over the check database's rules.</summary>
    public class NewQBListCheck : QBListCheck
    {
        public NewQBListCheck(TextBlock txtQbb, TextBlock txtXdb, ProgressBar bar, Label msgLb, Label percentLb,
            string zbFilePath, string zbQdFilePath, string tbFilePath, string kzjFilePath, string areaCode, string projectType, string dbName)
            : base(txtQbb, txtXdb, bar, msgLb, percentLb, zbFilePath, zbQdFilePath, tbFilePath, kzjFilePath, areaCode, projectType, dbName)
        {
        }

        protected override ReturnInfo Run()
        {
            string db = new TempFileOperate().GetDB3Path();
            if (!File.Exists(db))
                return Result(false, "未找到临时数据文件");
            GlobalQingBiao.gPro.IsNewQb = true;
            NewQingDanPlug plug = new NewQingDanPlug(null, null, null, null, @"Data Source=" + db + @";Pooling=true;FailIfMissing=false", areaCode, checkDbPath, zbQdFilePath, tbFilePath, kzjFilePath, projectType);
            plug.InitFunsDB(DbProviderType.SQLite);
            return Result(plug.StartQingBiao(), "清标失败");
        }
    }
}
