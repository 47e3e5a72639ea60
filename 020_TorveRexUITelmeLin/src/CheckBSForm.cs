/*
 * Runs a bill-of-quantities check against a temporary database and reports the result. CallQDCheck
 * copies the project database to a temporary Access or SQLite file. It then loads an importer
 * assembly by reflection and imports the tender file, an optional second file and the ZB file into
 * that copy, each on one shared connection. A second assembly then resets and computes the check
 * results in the same file. CheckBS sets the paths and CheckName, runs CallQDCheck, and, unless
 * qdCheckFailed is set, reopens the same temporary file to load table QBHZ and decide what to
 * return. Both methods choose the file from BasicDB.Instance.IsSpliteQB, so that flag must not
 * change between the two calls.
 */
using Alvorio.Data;
using Alvorio.ZTB.Core;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.GenBiaoShu;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TorveRex.UI.TelmeLin
{
    [TBUI("-101",true)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class CheckBSForm : GenBiaoShu.CheckBSForm
    {
        // Set when the last CallQDCheck run did not complete, so CheckBS does not read old results.
        private bool qdCheckFailed;

        /// <summary>
        /// 清单检查
        /// </summary>
        /// <param name="ZBQDXML"></param>
        /// <param name="TBQDXML"></param>
        /// <param name="BDQDXML"></param>
        /// <param name="DQInfo"></param>
        public override void CallQDCheck(string ZBQDXML,string TBQDXML,string BDQDXML,string DQInfo)
        {
            // Stays empty if the copy step throws before a path is chosen; the method then stops.
            string dbpath = "";
            // Reset at the start of every run, so a failure from an earlier call is not carried
            // into this one.
            qdCheckFailed = false;

            try
            {
                // Split projects work on a SQLite copy and the others on an Access copy; CheckBS
                // later picks by the same flag, so both methods must agree on these two file
                // names.
                if (BasicDB.Instance.IsSpliteQB)
                {
                    dbpath = TBContext.TemplateTmpPath + "123.db3";
                    ImportCommon.CopyDB2(dbpath);
                }
                else
                {
                    dbpath = TBContext.TemplateTmpPath + "123.mdb";
                    ImportCommon.CopyDB(dbpath);

                }


            }
            catch (Exception ex)
            {
                // A failed copy ends the run before any database is opened, and the flag makes
                // CheckBS return false.
                qdCheckFailed = true;
                TorveRex.Bizlogic.Golobal.Log.Error("清标出错", ex);
                AlvorioWinLib.Common.MsgBox.ShowError(CheckName + "出错：" + ex.Message);
                return;
            }

            // The importer assembly is searched for in three places, and the first that exists
            // wins: the area's 清单 subfolder, then the area folder, then the startup folder.
            string pdfpath = System.Windows.Forms.Application.StartupPath + "\\" + TBContext.Area + "\\清单\\ElvaLio.dll";
            if (!System.IO.File.Exists(pdfpath))
                pdfpath = System.Windows.Forms.Application.StartupPath + "\\" + TBContext.Area + "\\ElvaLio.dll";
            if (!System.IO.File.Exists(pdfpath))
                pdfpath = System.Windows.Forms.Application.StartupPath + "\\ElvaLio.dll";
            // Collapses doubled separators; with an empty TBContext.Area the first candidate would
            // contain two backslashes in a row, and this turns them into one.
            pdfpath = pdfpath.Replace("\\\\", "\\");
            if (!File.Exists(pdfpath))
            {
                AlvorioWinLib.Common.MsgBox.ShowError("转换PDF处理程序不存在!");
                return;
            }


#pragma warning disable 618

            // Opens the progress bar with range 0 to 100; the import and check handlers below
            // report into it.
            TBContext.FireInitProcessBar(CheckName, 0, 100, ProcessEventArgs.SowType.Process, false);
            string cstr;
            Database db;
            // The provider is chosen from the extension set in the copy branch above, so an .mdb
            // copy uses OLE DB and a .db3 copy uses SQLite.
            if (dbpath.ToLower().EndsWith(".mdb"))
            {
                cstr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbpath + ";Persist Security Info=True";
                db = DatabaseFactory.CreateDatabase(cstr, "System.Data.OleDb");
            }
            else
            {
                cstr = "Data Source=" + dbpath + ";Version=3;";
                db = DatabaseFactory.CreateDatabase(cstr, "System.Data.SQLite");
            }

            // One connection is shared by every reflected DelInfo, ImportEco, QingBiaoReset and
            // CheckItem call, and the finally block closes it.
            DbConnection conn = db.CreateConnection();
            try
            {
                #region 先解析招标文件

                conn.Open();
                Assembly ass = Assembly.LoadFile(pdfpath);
                Type zType = ass.GetType("QingDanImport.TBImport");
                object tiInstance = Activator.CreateInstance(zType);

                // The handler is looked up by name and bound to the importProcess event; if the
                // signatures do not match, CreateDelegate throws and the catch below marks the run
                // failed.
                EventInfo tieventobj = zType.GetEvent("importProcess");
                MethodInfo methodOfTIEvent = GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                //创建事件处理程序
                Delegate delegateOfTIEvent = Delegate.CreateDelegate(tieventobj.EventHandlerType, this, methodOfTIEvent);
                //为事件注册事件处理程序
                tieventobj.AddEventHandler(tiInstance, delegateOfTIEvent);

                TBContext.FireDoProcess("开始导入投标文件", 0);
                // DQInfo is set on the importer before DelInfo and ImportEco are invoked.
                PropertyInfo tiDQInfo = zType.GetProperty("DQInfo");
                tiDQInfo.SetValue(tiInstance, DQInfo, null);
                MethodInfo delQD;


                // Overloads are chosen by their exact parameter types; if none matches, GetMethod
                // returns null and the following Invoke throws into the catch below.
                delQD = zType.GetMethod("DelInfo", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
                // DelInfo gets the same key pair, "Test" and "TestDW", that ImportEco receives
                // next.
                delQD.Invoke(tiInstance, new object[] { "Test","TestDW", db, conn });
                MethodInfo methodTI = zType.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection),typeof(string),typeof(string) });

                // The whole tender file is read into memory as bytes, together with the current
                // project's XMType and BiaoDuanType.
                methodTI.Invoke(tiInstance, new object[] { "Test","TestDW","TestDW", File.ReadAllBytes(TBQDXML), db, conn, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType });

                // This second import is skipped when BDQDXML is null or empty; otherwise the same
                // importer instance is reused with "BD001" as its keys.
                if (!string.IsNullOrEmpty(BDQDXML))
                {
                    TBContext.FireDoProcess("开始导入标底文件", 0);
                    tiDQInfo = zType.GetProperty("DQInfo");
                    tiDQInfo.SetValue(tiInstance, DQInfo, null);


                    delQD = zType.GetMethod("DelInfo", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) });
                    delQD.Invoke(tiInstance, new object[] { "Test","BD001", db, conn });


                    methodTI = zType.GetMethod("ImportEco", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection),typeof(string),typeof(string) });
                    methodTI.Invoke(tiInstance, new object[] { "Test","BD001","BD001", File.ReadAllBytes(BDQDXML), db, conn, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType });
                }
               
                TBContext.FireDoProcess("开始导入招标文件", 0);
                // ZBImport exposes different overloads: a three-parameter DelInfo and a
                // six-parameter ImportEco that take only the "Test" key.
                zType = ass.GetType("QingDanImport.ZBImport");
                 tiInstance = Activator.CreateInstance(zType);

                 tieventobj = zType.GetEvent("importProcess");
                 methodOfTIEvent = GetType().GetMethod("ImportProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                //创建事件处理程序
                 delegateOfTIEvent = Delegate.CreateDelegate(tieventobj.EventHandlerType, this, methodOfTIEvent);
                //为事件注册事件处理程序
                tieventobj.AddEventHandler(tiInstance, delegateOfTIEvent);

                 tiDQInfo = zType.GetProperty("DQInfo");
                tiDQInfo.SetValue(tiInstance, DQInfo, null);

                delQD = zType.GetMethod("DelInfo", new Type[] { typeof(string), typeof(Database), typeof(DbConnection) });
                delQD.Invoke(tiInstance, new object[] { "Test", db, conn });
                try
                {
                    // Decompresses the file in place, using the same path as source and target;
                    // any exception is ignored, and the file is read below as it then stands.
                    DelSole.DotZLibCompressor.DotZLib.Decompress(ZBQDXML, ZBQDXML);
                }
                catch { }
                methodTI = zType.GetMethod("ImportEco", new Type[] { typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection),typeof(string),typeof(string) });
                methodTI.Invoke(tiInstance, new object[] { "Test", File.ReadAllBytes(ZBQDXML), db, conn, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType });
                
                #endregion
                TBContext.FireDoProcess("开始" + CheckName, 0);

                // The check assembly is found with the same three-place search used for the
                // importer.
                pdfpath = System.Windows.Forms.Application.StartupPath + "\\" + TBContext.Area + "\\清单\\Alvorio.PingBiao.QingBiao.dll";
                if (!System.IO.File.Exists(pdfpath))
                    pdfpath = System.Windows.Forms.Application.StartupPath + "\\" + TBContext.Area + "\\Alvorio.PingBiao.QingBiao.dll";
                if (!System.IO.File.Exists(pdfpath))
                    pdfpath = System.Windows.Forms.Application.StartupPath + "\\Alvorio.PingBiao.QingBiao.dll";
                pdfpath = pdfpath.Replace("\\\\", "\\");
                if (!File.Exists(pdfpath))
                {
                    AlvorioWinLib.Common.MsgBox.ShowError(CheckName + "处理程序不存在!");
                    // Returning inside the try still runs the finally block, which closes the
                    // connection.
                    return;
                }


                ass = Assembly.LoadFile(pdfpath);
                Type type = ass.GetType("Alvorio.PingBiao.QingBiao.QingBiaoHelper");
                object instance = Activator.CreateInstance(type);

                EventInfo eventobj = type.GetEvent("processEvent");
                MethodInfo methodOfEvent = GetType().GetMethod("QingBiaoProgressBar", BindingFlags.Instance | BindingFlags.NonPublic);
                //创建事件处理程序
                Delegate delegateOfEvent = Delegate.CreateDelegate(eventobj.EventHandlerType, this, methodOfEvent);
                //为事件注册事件处理程序
                eventobj.AddEventHandler(instance, delegateOfEvent);
                string area = TBContext.ProjectFileInfo.CurrentProject.AreaName;
                // QingBiaoReset must run before CheckItem, because CheckItem computes results into
                // what the reset prepares.
                MethodInfo method = type.GetMethod("QingBiaoReset", new Type[] { typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string)});
                method.Invoke(instance, new object[] { "Test", db, conn, DQInfo, TBContext.ProjectFileInfo.CurrentProject.XMType });    //初始化清标结果
                method = type.GetMethod("CheckItem", new Type[] { typeof(string), typeof(string), typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) });
                // CheckItem uses the same "Test"/"TestDW" keys as the tender import, and the
                // project's AreaName rather than TBContext.Area.
                method.Invoke(instance, new object[] { "Test","TestDW","TestDW",db, conn, area, TBContext.ProjectFileInfo.CurrentProject.XMType});
                TBContext.FireDoProcess("完成", 100);
                // The progress bar is only ended on the path that completes.
                TBContext.FireProcessEnd();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown rather than rethrown; CheckBS sees the failure flag.
                qdCheckFailed = true;
                TorveRex.Bizlogic.Golobal.Log.Error("清标出错", ex);
                AlvorioWinLib.Common.MsgBox.ShowError(CheckName + "出错：" + ex.Message);
            }
            finally
            {

                conn.Close();
            }

        }

        /// <summary>
        /// 检查标书
        /// </summary>
        /// <param name="TBQD"></param>
        /// <param name="ZBQD"></param>
        /// <param name="ShowResult"></param>
        /// <param name="NoErrorHide"></param>
        /// <returns></returns>
        public bool CheckBS(string TBQD, string ZBQD, bool ShowResult, bool NoErrorHide, string DQInfo="", string BDQD = "")
        {
            // The three paths are stored on the form before the check runs.
            TBQDPath = TBQD;
            ZBQDPath = ZBQD;
            BDQDPath = BDQD;
            // CheckName is set before CallQDCheck because that method's progress text and error
            // messages are built from it.
            CheckName = "检查标书";
            // Argument order differs from this method's own parameters: the ZB path goes first and
            // the tender path second.
            CallQDCheck(ZBQD, TBQD, BDQD, DQInfo);
            if (qdCheckFailed)
                return false;

            // The file is chosen by the same flag CallQDCheck used, so a leftover file is not read.
            string dbpath = TBContext.TemplateTmpPath + "123.mdb";
            if (BasicDB.Instance.IsSpliteQB)
            {
                dbpath = TBContext.TemplateTmpPath + "123.db3";
            }

            // The DB wrapper opens the same temporary file the check wrote to; the SQLite branch
            // passes an empty second argument.
            DB db;
            if (dbpath.ToLower().EndsWith(".mdb"))
                db = new DB(dbpath, "AlvorioBZBTB", ProviderType.ACCESS2007);
            else
                db = new DB(dbpath, "", ProviderType.SQLITE);
            try
            {
                ShowTable("", "QBHZ", 0, db);

            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                // Closes the database whether ShowTable succeeds or throws.
                db.CloseConn();
            }
            // With NoErrorHide and no errors, the method returns true without showing anything.
            // Otherwise the dialog is shown only if ShowResult is set. For example, ShowResult
            // false and NoErrorHide false with errors returns false and shows no dialog.
            if (NoErrorHide && !this.HasError())
            {
                return true;
            }
            if (ShowResult)
                this.ShowDialog();

            return !this.HasError();
        }

    }
}
