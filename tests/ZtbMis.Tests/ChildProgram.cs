using System;
using System.Data;
using System.IO;
using Alvorio.MisBizLogic2.Data;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.ZtbMis.Bizlogic.Sys;
using AlvorioBid_Constant.Enums;

namespace ZtbMis.Tests
{
    /// <summary>
    /// The jobs that load the constants assembly from the program's own folder
    /// (Application.StartupPath) run in this test assembly started as a program of its own, so that
    /// folder is the test output. Each job prints name=value lines.
    /// </summary>
    public static class ChildProgram
    {
        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", args[1] + Path.DirectorySeparatorChar);
            System.Data.SQLite.SQLiteFunction.RegisterFunction(typeof(DecodeFunction));
            try
            {
                switch (args[0])
                {
                    case "row":
                        MisGuidRow row = new MisGuidRow("jsgc_toubiaodanwei", args[2]);
                        BranoViaEncrypt.Instance.EncryoRow(row, "bd1");
                        Print("enc.LianXiRen", row["LianXiRen"]);
                        Print("enc.LiXiMobile", row["LiXiMobile"]);
                        Print("enc.DanWeiName", row["DanWeiName"]);
                        BranoViaEncrypt.Instance.DecryoRow(row, "bd1");
                        Print("dec.LianXiRen", row["LianXiRen"]);
                        Print("dec.LiXiMobile", row["LiXiMobile"]);
                        Print("dec.PMName", row["PMName"]);
                        break;
                    case "gm":
                        DataTable table = new DataTable();
                        table.Columns.Add("LianXiRen");
                        table.Columns.Add("DanWeiName");
                        table.Rows.Add("王五", "乙公司");
                        DataTable other = table.Copy();
                        BranoViaEncrypt.Instance.EncryDataTableByGM(table, "Zfcg_TouBiaoBaoMing", args[2]);
                        BranoViaEncrypt.Instance.EncryDataTableByGM(other, "not_listed", args[2]);
                        Print("enc.LianXiRen", table.Rows[0]["LianXiRen"]);
                        Print("enc.DanWeiName", table.Rows[0]["DanWeiName"]);
                        Print("other.LianXiRen", other.Rows[0]["LianXiRen"]);
                        BranoViaEncrypt.Instance.DecryDataTableByGM(table, "zfcg_toubiaobaoming", args[2]);
                        Print("dec.LianXiRen", table.Rows[0]["LianXiRen"]);
                        try { BranoViaEncrypt.Instance.EncryStrByGM("王五", ""); Print("nokey", "accepted"); }
                        catch (Exception ex) { Print("nokey", ex.Message); }
                        break;
                    case "decrynew":
                        string cipher = BranoViaEncrypt.Instance.EncryStr("赵六", "", ClsEnum.SubSysName.JSGC);
                        Print("enc", cipher);
                        Print("dec", BranoViaEncrypt.Instance.DecryStrNew(cipher, args[2], "3", null, true));
                        break;
                    case "oplog":
                        Alvorio.ZtbMis.Bizlogic.LogEntity.Entity_Sys_OperationLog log = new Alvorio.ZtbMis.Bizlogic.LogEntity.Entity_Sys_OperationLog();
                        log.ProjectGuid = "";
                        log.SubSystemCode = Convert.ToString((int)ClsEnum.SubSysName.JSGC);
                        log.OperateStep = args[2];
                        log.OperateContent = args[3];
                        DB_OperationLog.Sys_OperationLog_Add_NoTran(log, true);
                        string stored = Alvorio.MisBizLogic2.DB.ExecuteToString("select OperateContent from Sys_OperationLog where OperateStep='" + args[2] + "'");
                        Print("dec.OperateContent", BranoViaEncrypt.Instance.DecryStr(stored, "", ClsEnum.SubSysName.JSGC));
                        break;
                    case "judge":
                        DB_JudgeDecrypted judge = new DB_JudgeDecrypted();
                        for (int i = 2; i < args.Length; i++)
                        {
                            string[] parts = args[i].Split(':');
                            bool result = parts.Length == 2
                                ? judge.Judge(parts[0], (ClsEnum.SubSysName)Enum.Parse(typeof(ClsEnum.SubSysName), parts[1]))
                                : judge.Judge(parts[0], (ClsEnum.SubSysName)Enum.Parse(typeof(ClsEnum.SubSysName), parts[1]), parts[2]);
                            Print(args[i], result);
                        }
                        break;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Out.WriteLine("error=" + ex);
                return 1;
            }
        }

        private static void Print(string name, object value)
        {
            Console.Out.WriteLine(name + "=" + Convert.ToString(value));
        }

        /// <summary>Runs a job in a new process of this assembly and returns its printed values.</summary>
        public static System.Collections.Generic.Dictionary<string, string> Run(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(ChildProgram).Assembly.Location));
            return TestShared.ChildRun.Run(exe, Path.GetDirectoryName(exe), args);
        }
    }
}
