// Written from its callers (OldQingDanPlug, QingBiaoCommonHelper.ABPrepare and
// SplitUnencryptedTBFile): the technical-bid (anonymous-bid) check results. The check itself is the
// downloaded QBTool/Alvorio.QB.AnBiao.exe (not in the repo); it writes its check points and errors to
// the QueryPoint table of its review database, which AnBiaoBizlogic.Common.GetNewDBPath finds and
// AnBiaoBizlogic.DBOperate reads. A missing database counts as no check points and no errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvorio.QB.AnBiaoBizlogic;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLEntity;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoHelper
{
    public class AnBiaoHelper
    {
        /// <summary>The technical documents (*.awfd) of the unpacked technical bid.</summary>
        public static string[] GetTecDocFile()
        {
            string dir = GlobalQingBiao.gPro.TechDocFilePath;
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return new string[0];
            return Directory.GetFiles(dir, "*.awfd", SearchOption.AllDirectories);
        }

        /// <summary>The folder of the technical documents; isSuccess when it exists.</summary>
        public static AnBiaoReturnInfo GetAnBiaoFilePath()
        {
            AnBiaoReturnInfo info = new AnBiaoReturnInfo() { isSuccess = false, msg = "", anBiaoFilePath = "" };
            string dir = GlobalQingBiao.gPro.TechDocFilePath;
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
            {
                info.isSuccess = true;
                info.anBiaoFilePath = dir;
            }
            else
            {
                info.msg = "未找到技术标文件";
            }
            return info;
        }

        /// <summary>The format file the technical bid is checked against.</summary>
        public static string GetAnBiaoFormatPath()
        {
            return GlobalQingBiao.gPro.AnBiaoFormatPath ?? "";
        }

        public static int GetCheckListCount()
        {
            return ShownPoints().Count;
        }

        /// <summary>Check point type to its name.</summary>
        public static Dictionary<string, string> GetCheckList()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (CheckPointError p in ShownPoints())
            {
                dic[p.CheckPointType] = p.CheckPointName;
            }
            return dic;
        }

        /// <summary>Check point type to its requirement.</summary>
        public static Dictionary<string, string> GetCheckListRequirement()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (CheckPointError p in ShownPoints())
            {
                dic[p.CheckPointType] = p.CheckPointRequirement;
            }
            return dic;
        }

        /// <summary>Check point type to the number of its errors found in the given documents.</summary>
        public static Dictionary<string, string> GetCheckListResult(string[] files)
        {
            HashSet<string> docs = new HashSet<string>((files ?? new string[0]).Select(f => Path.GetFileName(f)), StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            DBOperate db = ReviewDB();
            foreach (CheckPointError p in ShownPoints())
            {
                int cnt = db == null ? 0 : db.GetErrorInfo(p.CheckPointType).Count(e => docs.Count == 0 || docs.Contains(Path.GetFileName(e.DocName ?? "")));
                dic[p.CheckPointType] = cnt.ToString();
            }
            return dic;
        }

        /// <summary>Counts the errors of the shown check points into gDate.AnBiaoInfo.ErrCnt.</summary>
        public static int GetAnBiaoErrCnt()
        {
            int cnt = GetCheckListResult(GetTecDocFile()).Values.Sum(v => Convert.ToInt32(v));
            GlobalQingBiao.gDate.AnBiaoInfo.ErrCnt = cnt;
            return cnt;
        }

        private static DBOperate ReviewDB()
        {
            try
            {
                string path = new Common().GetNewDBPath();
                return File.Exists(path) ? new DBOperate(path) : null;
            }
            catch (Exception e)
            {
                Log.Write2LogFiles("未找到暗标检查结果库：" + e.Message);
                return null;
            }
        }

        private static List<CheckPointError> ShownPoints()
        {
            DBOperate db = ReviewDB();
            return db == null ? new List<CheckPointError>() : db.GetShowErrorInfo();
        }
    }
}
