// Written from its callers (QingBiaoCommonHelper.QBPrepare/QBPrepareByTBTool):
// the new bill check, for areas whose bill version has a folder of its own (DataFrom of
// gSet.listNewDBCheckInfo). It hands on to 091's QdHandle.QdFunctions, which loads the area's
// ImportDB/QingBiao plug-ins from that folder: the tender (and control-price) bill and the bid bill
// are imported into the run's database, the bid is checked against the tender, and the errors found
// are written beside them.
using System;
using System.Collections.Generic;
using System.IO;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using DataBaseInterFace;
using DSkin.Controls;
using DSkin.Forms;
using QdHandle;

namespace Alvorio.QB.QingBiaoHelper
{
    public class NewQingDanPlug
    {
        private readonly DSkinProgressBar bar;
        private readonly DSkinLabel msgLb;
        private readonly DSkinLabel percentLb;
        private readonly DSkinForm showForm;
        private readonly string connString;
        private readonly string areaCode;
        private readonly string xsdFilePath;
        private readonly string zbFilePath;
        private readonly string tbFilePath;
        private readonly string kzjFilePath;
        private readonly string projectType;
        private readonly FormControlShow formControlShow = new FormControlShow();
        private QdFunctions qd;

        /// <summary>xsdFilePath: the area folder of the bill version (empty: no new check for this run).</summary>
        public NewQingDanPlug(DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, DSkinForm showForm, string connString, string areaCode, string xsdFilePath, string zbFilePath, string tbFilePath, string kzjFilePath, string projectType)
        {
            this.bar = bar;
            this.msgLb = msgLb;
            this.percentLb = percentLb;
            this.showForm = showForm;
            this.connString = connString;
            this.areaCode = areaCode;
            this.xsdFilePath = xsdFilePath;
            this.zbFilePath = zbFilePath;
            this.tbFilePath = tbFilePath;
            this.kzjFilePath = kzjFilePath;
            this.projectType = projectType;
        }

        private QdFunctions Qd
        {
            get
            {
                if (qd == null)
                {
                    qd = new QdFunctions(areaCode, AppDomain.CurrentDomain.BaseDirectory, null, xsdFilePath);
                    if (!qd.Initial())
                    {
                        throw new Exception("清单组件初始化失败：" + xsdFilePath);
                    }
                }
                return qd;
            }
        }

        /// <summary>The schema errors of the file (kind 0 tender, 1 bid, 2 control price); empty when it fits.</summary>
        public List<string> JudgeQBZJType(string filePath, int kind)
        {
            if (string.IsNullOrEmpty(xsdFilePath))
            {
                return new List<string>();
            }
            return Qd.CheckXsd(filePath, kind) ?? new List<string>();
        }

        /// <summary>The run's database (the connection string given at construction).</summary>
        public void InitFunsDB(DbProviderType providerType)
        {
            Qd.SetDbPara(connString, providerType);
        }

        public bool StartQingBiao()
        {
            try
            {
                string bdGuid = Guid.NewGuid().ToString();
                string tbGuid = "TB001";
                string checkMsg;
                Progress("导入招标清单", 10);
                if (!Qd.ImportZbFile(zbFilePath) || !Qd.Import2Db(true, zbFilePath, bdGuid, out checkMsg))
                {
                    Log.Write2LogFiles("招标清单导入失败");
                    return false;
                }
                GlobalQingBiao.gPro.IsKzj = false;
                if (!string.IsNullOrEmpty(kzjFilePath) && File.Exists(kzjFilePath))
                {
                    Progress("导入控制价清单", 30);
                    if (!Qd.ImportKzjFile(kzjFilePath))
                    {
                        Log.Write2LogFiles("控制价清单导入失败");
                        return false;
                    }
                    GlobalQingBiao.gPro.IsKzj = true;
                }
                Progress("导入投标清单", 50);
                if (!Qd.Import2Db(false, tbFilePath, bdGuid, out checkMsg, tbGuid, "投标文件"))
                {
                    Log.Write2LogFiles("投标清单导入失败" + checkMsg);
                    return false;
                }
                Progress("清标", 70);
                if (!Qd.QingBiao(tbFilePath, tbGuid) || !Qd.Eval2Db(bdGuid, tbGuid, "投标文件"))
                {
                    Log.Write2LogFiles("清标失败");
                    return false;
                }
                Progress("批量导入完成！", 100);
                formControlShow.SetFormShow(showForm, 1);
                return true;
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("新清标出错了" + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }

        private void Progress(string step, int percent)
        {
            formControlShow.SetProgressBar(bar, msgLb, percentLb, percent, step);
        }
    }
}
