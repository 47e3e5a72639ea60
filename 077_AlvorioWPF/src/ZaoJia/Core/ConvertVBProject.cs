/*
 * Reads a packaged unit-project file into the in-memory cost model. ConvertDwgc unpacks the
 * package to a temporary folder, opens the dat.dat Jet database inside it and builds a
 * ZaoJia_Property through GetDwgcStruct. It then passes the same open connection to a fixed
 * sequence of Convert* steps and reports progress after each one through the optional
 * DataExchangeCallBack. Several reads catch their own failures and report them there with
 * ProgressError instead of throwing. GetDwgcStruct depends on the BlDy and LbDy mapping lists,
 * which must be filled beforehand, and returns a rate dictionary that is handed to ConvertJjcx.
 * ConvertXM only creates an empty project shell whose default sheet points back to it.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows;
using System.Runtime.InteropServices;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore.Events;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using static Microsoft.VisualBasic.Strings;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class ConvertVBProject : IConvertVBProject
    {
        /// <summary>
        /// Each entry is matched by intOld against the fourth column of 单位工程取费保存; while this list
        /// is null, GetDwgcStruct stops reading rates at once and the rate dictionary stays empty
        /// until install-fee rows add to it.
        /// </summary>
        protected List<OldBl2NewBl> BlDy;   //获取单位工程保留取费定义表中每行的信息（序号，管理费费率，利润费率...）
        protected List<OldBl2NewBl> FyDy;  //获取计价程序取费定义表中每行的信息（序号，计取基础，计算公式...），计算取费费率用
        /// <summary>
        /// Maps the 类别 text stored in 调价表 (strOld) to the current category name (strCurrent).
        /// GetDwgcStruct calls Find on it for every adjustment row, so it must be assigned before
        /// converting any file whose 调价表 has rows; rows with no match are dropped.
        /// </summary>
        protected List<OldLb2NewLb> LbDy;

        /// <summary>
        /// Kernel32 loader entry point; it returns a module handle, or IntPtr.Zero on failure, and
        /// a loaded module is released again with FreeLibrary.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpLibFileName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hLibModule);
        /// <summary>
        /// Optional observer for progress and errors; every call site checks it for null first, so
        /// conversion runs the same with no subscriber. Progress calls carry ProgressValue on a 0
        /// to 100 scale, while error calls set only ProgressMessage and ProgressError, leaving the
        /// progress value unchanged.
        /// </summary>
        public Action<HandleCallbackEventArgs> DataExchangeCallBack { get; set; }

        /// <summary>
        /// Binds kernel32's RtlMoveMemory under the name CopyMemory: it copies size bytes from the
        /// unmanaged address source into the managed array dest, which must already hold at least
        /// size bytes.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory", CharSet = CharSet.Ansi, SetLastError = false)]
        public static extern long CopyMemory(byte[] dest, IntPtr source, int size);

        /// <summary>
        /// Native export from zjfuns.dll; the string argument is marshaled as an ANSI buffer and
        /// the size as an unsigned 32-bit value.
        /// </summary>
        [DllImport("zjfuns.dll", CharSet = CharSet.Ansi, SetLastError = false)]
        static extern void fun10(string memptr, UInt32 size);

        /// <summary>
        /// The input is passed as an ANSI string pointer, and the native side writes an address
        /// back through the by-ref outPut argument.
        /// </summary>
        [DllImport("zjfuns.dll")]
        static extern void fun21([MarshalAs(UnmanagedType.LPStr)] string strIn, ref IntPtr outPut);

        /// <summary>
        /// Both StringBuilder arguments are marshaled as writable character buffers, so the caller
        /// must give strOut enough Capacity before the call because the native side writes into
        /// that fixed-size buffer.
        /// </summary>
        [DllImport("zjfuns.dll")]
        private static extern void fun23(StringBuilder strIn, StringBuilder strOut);

        protected string strComment;
        protected string strClPwd;

        /// <summary>
        /// Leaves BlDy and LbDy null; a caller or derived class must assign them before
        /// ConvertDwgc, because GetDwgcStruct calls LbDy.Find whenever 调价表 has rows.
        /// </summary>
        public ConvertVBProject()
        {
        }
        /// <summary>
        /// 转换分部分项文件
        /// </summary>
        /// <param name="strXmName">工程项目名称</param>
        /// <param name="strXmPath">工程项目路径</param>
        /// <returns></returns>
        public virtual XmProject_Data ConvertXM(string strXmName, string strXmPath, bool ShowProcess = true)
        {
            //创建项目文件
            XmProject_Data DataXm = new XmProject_Data();  //项目文件
            DataXm.XMname = strXmName;
            // Places the project file beside strXmPath with the .dxm extension. For example, a
            // strXmPath of C:\work\old.xm and a strXmName of P1 give C:\work\P1.dxm.
            DataXm.path = Path.GetDirectoryName(strXmPath) + "\\" + strXmName + ".dxm";
            DataXm.Modified = false;
            //项目文件设计信息
            DataXm.DX = CreateDx(DataXm);
            return DataXm;
        }
        /// <summary>
        /// 创建大项属性对象
        /// </summary>
        /// <param name="Xm">项目属性</param>
        /// <returns></returns>
        protected ZaoJia_Property CreateDx(XmProject_Data xm)
        {
            // Links the sheet both ways: its parent is the project and it shares the project's
            // file path, so it has to be called only after xm.path is assigned.
            ZaoJia_Property Dx = new ZaoJia_Property();
            Dx.Property = EnumPropertyType.DefaultSheet;
            Dx.parent = xm;
            Dx.path = xm.path;
            return Dx;
        }

        /// <summary>
        /// 转换单位工程文件
        /// </summary>
        /// <param name="strDwgcPath"></param>
        public virtual XmProject_Data ConvertDwgc(string strDwgcPath,
            bool bolXM = false,
            int intProcess = 0,
            bool ShowProcess = true,
            int ProcessLen = 100)
        {
            // This shell is created every time but linked to the unit only when bolXM is true. The
            // method returns the unit (Dwgc), not the shell, so callers reach the shell through
            // Dwgc.parent.
            XmProject_Data DataXm = new XmProject_Data();  //项目文件
            //先解压文件,获取数据
            string strTmpDir = UnZipFile(strDwgcPath);

            //连接Access数据库
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strTmpDir + "\\dat.dat;Jet OLEDB:Engine Type=5"; //连接串
            // The database is expected as dat.dat directly inside the folder that UnZipFile
            // returned, and that folder is deleted recursively once every step has finished.
            OleDbConnection connDwgc = new OleDbConnection(strConn);  //连接到数据库
            // The connection stays open across all the conversion steps below and is closed only
            // near the end; each helper receives it and issues its own commands on it.
            connDwgc.Open();  //打开数据库
            // Reused for the 单位信息 and attachment queries; its Connection is assigned just before
            // the first of those queries.
            OleDbCommand objCmd = new OleDbCommand();

            //如果是由施工程序软件生成的单位工程文档，则需要重新排序（返回调用此函数）
            if (!VerIsRight(strDwgcPath, bolXM))
                return null;
            //(一)获取单位工程结构信息
            Dictionary<string, decimal> fl = new Dictionary<string, decimal>();
            // GetDwgcStruct fills fl with rate values keyed by current field name. That out value
            // replaces the empty dictionary created above and is passed on to ConvertJjcx. The
            // as-cast yields null if an override returns some other XmProject_Data type.
            ZaoJia_Property Dwgc = GetDwgcStruct(connDwgc, out fl) as ZaoJia_Property;
            // Only project imports attach the unit to the shell; for a standalone unit file,
            // parent is not set here.
            if (bolXM)
                Dwgc.parent = DataXm;
            // The recorded path is the original package path, not the temporary folder, since that
            // folder is removed at the end.
            Dwgc.path = strDwgcPath;
            Dwgc.ObjectState = EnumWorkingState.Normal;
            Dwgc.WorkingState = EnumWorkingState.Normal;
            // Reuses the ID read from the 工作临时目录 column when one is present; an empty value gets a
            // fresh GUID, so every imported unit leaves here with a non-empty insert ID.
            if (string.IsNullOrEmpty(Dwgc.Project_InsertId))
                Dwgc.Project_InsertId = Guid.NewGuid().ToString();
            if (bolXM)
                DataXm.Properties.Add(Dwgc);
            // GC is null only when the 单位工程 table had no rows, because GetDwgcStruct creates GC
            // after reading that first row, and such a file yields null. Under bolXM the unit has
            // already been added to the shell's Properties before this check.
            if (Dwgc.GC == null)
                return null;
            //(二)转换季节差价，分意见和差价两种
            ConvertJjcx(Dwgc, connDwgc, 2, fl);
            // Progress spreads 95 points over 14 steps after an initial 5: step k reports 5 +
            // 95/14*k, so step 1 gives about 11.79 and step 10 about 72.86. The final report jumps
            // straight to 100.
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 1,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "当季调差：" + "差价列表导入完成",
                    ProgressStep = 1,
                    ProgressTotalCounts = 14
                });
            }
            //(三)转换综合预算
            ConvertZhys(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 2,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "综合预算：" + "工程数量导入完成",
                    ProgressStep = 2,
                    ProgressTotalCounts = 14
                });
            }
            //(四)转换定额措施    
            ConvertDezc(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 3,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "工程量定额：" + "项目数据导入完成",
                    ProgressStep = 3,
                    ProgressTotalCounts = 14
                });
            }
            //(五)工程量清单单价措施
            ConvertMbgj(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 4,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "模板和切片：" + "措施费用数据导入完成",
                    ProgressStep = 4,
                    ProgressTotalCounts = 14
                });
            }
            //(六)安装费用
            ConvertAzfy(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 5,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "安装费用：" + "安装费数据导入完成",
                    ProgressStep = 5,
                    ProgressTotalCounts = 14
                });
            }
            //(七)工程量计算式，在定额界面里（需全部处理完定额后再执行）
            ConvertGcljss(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 6,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "工程量计算式：" + "计算式导入完成",
                    ProgressStep = 6,
                    ProgressTotalCounts = 14
                });
            }
            //(八)暂估材料
            ConvertZgcl(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 7,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "暂估材料：" + "暂估材料数据导入完成",
                    ProgressStep = 7,
                    ProgressTotalCounts = 14
                });
            }
            //(九)其它项目,在此步骤之前已经生成自动计算的暂列后和总承包服务费，无需自动生成
            ConvertQtxm(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 8,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "其它项目：" + "其它项目数据导入完成",
                    ProgressStep = 8,
                    ProgressTotalCounts = 14
                });
            }
            //(十)读取单位工程标题部分
            //先读单位信息表（里面有标段，专业等信息，标题部分需要这些信息）
            string strCmmText =
                "SELECT * FROM 单位信息 ";
            // The shared command gets its connection here; the later queries change only
            // CommandText.
            objCmd.Connection = connDwgc;
            objCmd.CommandText = strCmmText;
            DataTable tableDwgcBt = new DataTable();
            tableDwgcBt.Load(objCmd.ExecuteReader());
            // The title format comes from the first 单位信息 row. Rows[0] throws
            // IndexOutOfRangeException if the table is empty, and nothing catches it at this
            // point, unlike the attachment reads further down.
            Dwgc.GC.Title_Type = Wbbb(tableDwgcBt.Rows[0]["标题格式"].ToString());
            ConvertDwhz(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 9,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "单项(位)汇总表：" + "标题部分数据导入完成",
                    ProgressStep = 9,
                    ProgressTotalCounts = 14
                });
            }
            //(十一)读取附件思议条款和表格
            //摘要
            strCmmText = "SELECT * FROM 单位信息";
            // Reads 单位信息 again into a new table; here an empty result is tolerated by the row
            // count check.
            objCmd.CommandText = strCmmText;
            DataTable tableDwgc = new DataTable();
            tableDwgc.Load(objCmd.ExecuteReader());
            if (tableDwgc.Rows.Count > 0)
            {
                // Prefixes the text with one character whose code is the text length plus one, so
                // a 12-character summary gets the character with code 13 in front. The result is
                // always at least one character long, and the Length > 1 test stores it only when
                // the original text was non-empty.
                string strZj = ChrW(tableDwgc.Rows[0]["摘要"].ToString().Length + 1) + tableDwgc.Rows[0]["摘要"].ToString();
                if (strZj.Length > 1)
                    Dwgc.GC.TableAttachInfo.strZhaiYao = strZj;
            }
            // Each attachment group is read inside its own try block. A failing table or value
            // skips only that group and reports an error through the callback, while the other
            // groups and the rest of the conversion continue.
            try
            {
                // Rows with IDNE 1, 2 and 3 hold three separate texts that go into strSiYi,
                // strTiaoKuan and strBuJiao. Only the first row of each query and its first column
                // are used.
                strCmmText = "SELECT TXT FROM 附件思议条款 WHERE IDNE = 1";
                objCmd.CommandText = strCmmText;
                DataTable tableAttachSysList = new DataTable();
                tableAttachSysList.Load(objCmd.ExecuteReader());
                if (tableAttachSysList.Rows.Count > 0)
                {
                    // Same length-prefix encoding as the summary; an empty TXT leaves the field
                    // unassigned.
                    string strZj = ChrW(tableAttachSysList.Rows[0][0].ToString().Length + 1) + tableAttachSysList.Rows[0][0].ToString();
                    if (strZj.Length > 1)
                        Dwgc.GC.TableAttachInfo.strSiYi = strZj;
                }
                strCmmText = "SELECT TXT FROM 附件思议条款 WHERE IDNE = 2";
                objCmd.CommandText = strCmmText;
                DataTable tableAttachTkList = new DataTable();
                tableAttachTkList.Load(objCmd.ExecuteReader());
                if (tableAttachTkList.Rows.Count > 0)
                {
                    string strZj = ChrW(tableAttachTkList.Rows[0][0].ToString().Length + 1) + tableAttachTkList.Rows[0][0].ToString();
                    if (strZj.Length > 1)
                        Dwgc.GC.TableAttachInfo.strTiaoKuan = strZj;
                }
                strCmmText = "SELECT TXT FROM 附件思议条款 WHERE IDNE = 3";
                objCmd.CommandText = strCmmText;
                DataTable tableAttachBjList = new DataTable();
                tableAttachBjList.Load(objCmd.ExecuteReader());
                if (tableAttachBjList.Rows.Count > 0)
                {
                    string strZj = ChrW(tableAttachBjList.Rows[0][0].ToString().Length + 1) + tableAttachBjList.Rows[0][0].ToString();
                    if (strZj.Length > 1)
                        Dwgc.GC.TableAttachInfo.strBuJiao = strZj;
                }
            }
            catch (Exception)
            {
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入附件思议条款出现异常",
                    ProgressError = true
                });
            }
            try
            {
                // Reads TXT from the first row only, with no filter, and stores it length-prefixed
                // like the other attachment texts.
                strCmmText = "SELECT TXT FROM 附件签名页 ";
                objCmd.CommandText = strCmmText;
                DataTable tableAttachPageSign = new DataTable();
                tableAttachPageSign.Load(objCmd.ExecuteReader());
                if (tableAttachPageSign.Rows.Count > 0)
                {
                    string strSign = ChrW(tableAttachPageSign.Rows[0][0].ToString().Length + 1) + tableAttachPageSign.Rows[0][0].ToString();
                    if (strSign.Length > 1)
                        Dwgc.GC.TableAttachInfo.binQiandanye = strSign;
                }
            }
            catch (Exception)
            {
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入附件签名页出现异常",
                    ProgressError = true
                });
            }
            try
            {
                strCmmText = "SELECT * FROM 附件表格";
                objCmd.CommandText = strCmmText;
                DataTable tableAttachForm = new DataTable();
                tableAttachForm.Load(objCmd.ExecuteReader());

                if (tableAttachForm.Rows.Count > 0)
                {
                    ZaoJia_GC_TableAttach attForm;
                    byte[] fd;
                    string strData = "";
                    // Each row becomes one ZaoJia_GC_TableAttach, appended in reader order. A Bh
                    // value that is empty or not numeric makes Convert.ToInt32 throw, which ends
                    // the loop through the catch below; attachments added before that row are
                    // kept.
                    foreach (DataRow dRow in tableAttachForm.Rows)
                    {
                        attForm = new ZaoJia_GC_TableAttach();
                        attForm.iBh = Convert.ToInt32(dRow["Bh"].ToString());
                        attForm.strName = dRow["名称"].ToString();

                        strData = "";
                        // The 内容 column is read as raw bytes. A DBNull or non-binary value gives
                        // null through the as-cast, and such rows are still added, just with empty
                        // content.
                        fd = dRow["内容"] as byte[];
                        if (fd != null)
                        {
                            if (fd.Length > 0)
                            {
                                // The bytes are decoded with the platform default encoding, so the
                                // resulting text depends on the machine's system code page. The
                                // same decoded text is stored in both strTxtContect and Strbmp指.
                                strData = System.Text.Encoding.Default.GetString(fd);
                                attForm.strTxtContect = strData;

                                attForm.Strbmp指 = System.Text.Encoding.Default.GetString(fd);  //20110209，去密 只有 <数据长度指示> + 压缩后的位图数据，无指针
                            }
                        }
                        Dwgc.GC.TableAttachInfo.TableAttachList.Add(attForm);

                    }

                }
            }
            catch (Exception)
            {
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入附件表格出现异常",
                    ProgressError = true
                });
            }
            //以上信息是否需要导入（不能删除）
            UpdateAttachInfo(Dwgc, connDwgc);
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 5.0 + 95.0 / 14 * 10,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + "附件资料：" + "附件信息导入完成",
                    ProgressStep = 10,
                    ProgressTotalCounts = 14
                });
            }
            //(十一)其他字段的修正
            //(11-1)管理费及利润各明细取费修正，在计算界面里（货物增值税也是在此界面）
            //没有相应数据

            //(11-2)工程量清单定额规费数据修正，在综合单价界面中

            //(11-3)自检结果项目,如果是OA产生的需要自检
            if (intProcess == 1)
                ConvertZjjg(Dwgc, connDwgc);

            //(11-4)措施费部分修正，在“清单措施费”界面

            objCmd.Dispose();
            // The database is closed before the temporary folder is deleted, so the connection no
            // longer holds the file inside it open.
            connDwgc.Close();

            //完成之后删除临时文件夹
            Directory.Delete(strTmpDir, true);
            // The last report carries only ProgressValue 100 and a message, without the step
            // fields.
            if (DataExchangeCallBack != null)
            {
                DataExchangeCallBack(new HandleCallbackEventArgs()
                {
                    ProgressValue = 100,
                    ProgressMessage = "单位工程[" + Dwgc.Name + "] " + " : 计价数据重置完成"
                });
            }
            // Returns the unit itself; when bolXM is true it can also be reached through the
            // shell's Properties list.
            return Dwgc;
        }

        /// <summary>
        /// 获取单位工程结构，包括"工程概况表"，"调价表",“Dx”
        /// </summary>
        /// <param name="connDwgc"></param>
        /// <returns></returns>
        protected virtual XmProject_Data GetDwgcStruct(OleDbConnection connDwgc, out Dictionary<string, decimal> fl)
        {
            DataTable tableDwgc = new DataTable(); //单位工程表（创建于2002年1月18日）
            DataTable tableJzddGc = new DataTable(); //措施费用信息
            DataTable tableJzddFy = new DataTable(); //安装费用信息

            // Built up field by field and returned as the base type; ConvertDwgc casts it back to
            // ZaoJia_Property.
            ZaoJia_Property Dwgc = new ZaoJia_Property();

            OleDbCommand objCmd = new OleDbCommand();

            //(一)获取单位工程信息
            string strCmmText =
                "SELECT * FROM 单位工程 ";
            objCmd.Connection = connDwgc;
            objCmd.CommandText = strCmmText;
            tableDwgc.Load(objCmd.ExecuteReader());

            // An empty 单位工程 table returns a unit with no GC, DE or QD and an empty rate
            // dictionary. ConvertDwgc checks GC for null and treats that as an unusable file.
            if (tableDwgc.Rows.Count == 0)
            {
                fl = new Dictionary<string, decimal>();
                return Dwgc;
            }
            Dwgc.Project_InsertId = tableDwgc.Rows[0]["工作临时目录"].ToString();
            // 代号 must hold numeric text; an empty or non-numeric value makes Convert.ToInt32
            // throw, and the exception propagates to the caller.
            Dwgc.ID = Convert.ToInt32(tableDwgc.Rows[0]["代号"].ToString());
            Dwgc.Name = tableDwgc.Rows[0]["名称"].ToString();
            // 长度标准系数 is converted directly without a column or null check, so a DBNull value
            // throws InvalidCastException.
            Dwgc.LenMult = Convert.ToInt32(tableDwgc.Rows[0]["长度标准系数"]);
            // All three template containers start at Layer 1 and are created only after the first
            // row has been read, which is what lets ConvertDwgc recognize an empty file by its
            // null GC.
            Dwgc.GC = new ZaoJia_GC_Moban();
            Dwgc.GC.Layer = 1;
            Dwgc.DE = new ZaoJia_DE_Moban();
            Dwgc.DE.Layer = 1;
            Dwgc.QD = new ZaoJia_QD_Moban();
            Dwgc.QD.Layer = 1;

            Dwgc.GC.GCName = tableDwgc.Rows[0]["名称"].ToString();
            Dwgc.GC.strColumn4Name = tableDwgc.Rows[0]["备注"].ToString();
            // JCType starts at 0 and is overwritten below only when the 造价类型 column exists.
            Dwgc.JCType = 0;
            Dwgc.BaseType = tableDwgc.Rows[0]["计价表标记"].ToString();
            // 含有已招材料 is parsed with Convert.ToBoolean on its string form, which accepts True or
            // False text in any case; any other text throws FormatException.
            Dwgc.bHasYzcl = Convert.ToBoolean(tableDwgc.Rows[0]["含有已招材料"].ToString());
            // 防止保存时丢失费率信息
            if (tableDwgc.Columns.Contains("造价类型"))
            {
                Dwgc.JCType = Convert.ToByte(tableDwgc.Rows[0]["造价类型"]);
            }
            if (tableDwgc.Columns.Contains("利润计算基础"))
            {
                Dwgc.LrType = Convert.ToInt32(tableDwgc.Rows[0]["利润计算基础"]);
            }
            if (tableDwgc.Columns.Contains("费用模版版本时间"))
            {
                Dwgc.strFYVersion = tableDwgc.Rows[0]["费用模版版本时间"].ToString();
            }
            // Bhs is created here when it is null, so that the rate loop below and ConvertJjcx can
            // set values on it.
            if (Dwgc.Bhs == null)
            {
                Dwgc.Bhs = new ZaoJia_Bhszb();
            }
            if (tableDwgc.Columns.Contains("计算程序"))
            {
                Dwgc.strParentZALREMEX = tableDwgc.Rows[0]["计算程序"].ToString();
            }
            if (tableDwgc.Columns.Contains("自动执行程序"))
            {
                Dwgc.strAutoZALREMEX = tableDwgc.Rows[0]["自动执行程序"].ToString();
            }
            if (tableDwgc.Columns.Contains("累计金额保留小数"))
            {
                Dwgc.LjDigit = Convert.ToInt32(tableDwgc.Rows[0]["累计金额保留小数"]);
            }
            if (tableDwgc.Columns.Contains("安装费用标记"))
            {
                Dwgc.AZprop = Convert.ToByte(tableDwgc.Rows[0]["安装费用标记"]);
            }
            if (tableDwgc.Columns.Contains("是否单独列示安全文明施工费"))
            {
                Dwgc.IsAQWMLS = Convert.ToByte(tableDwgc.Rows[0]["是否单独列示安全文明施工费"]);
            }
            if (tableDwgc.Columns.Contains("安全文明施工计算费率"))
            {
                Dwgc.AQWMJSFL = Convert.ToByte(tableDwgc.Rows[0]["安全文明施工计算费率"]);
            }
            if (tableDwgc.Columns.Contains("税前工程造价"))
            {
                Dwgc.bSqGczjHj = Convert.ToBoolean(tableDwgc.Rows[0]["税前工程造价"]);
                // A false 税前工程造价 switches ZJprop to 2; a true value or an absent column leaves
                // ZJprop unchanged.
                if (!Dwgc.bSqGczjHj)
                {
                    Dwgc.ZJprop = 2;
                }
            }
            if (tableDwgc.Columns.Contains("计日工"))
            {
                Dwgc.StrTishi = tableDwgc.Rows[0]["计日工"].ToString();
            }
            if (tableDwgc.Columns.Contains("暂列金额"))
            {
                Dwgc.StrTishi2 = tableDwgc.Rows[0]["暂列金额"].ToString();
            }
            if (tableDwgc.Columns.Contains("指定不计入自检综合"))
            {
                Dwgc.SPXCQZ = tableDwgc.Rows[0]["指定不计入自检综合"].ToString();
            }
            if (tableDwgc.Columns.Contains("不计入自检指标"))
            {
                Dwgc.ZBXCQZ = tableDwgc.Rows[0]["不计入自检指标"].ToString();
            }
            if (tableDwgc.Columns.Contains("变更部分的平衡方式"))
            {
                Dwgc.strExpression = tableDwgc.Rows[0]["变更部分的平衡方式"].ToString();
            }
            if (tableDwgc.Columns.Contains("保存定额工日单价时是否自动调整工料机组价"))
            {
                Dwgc.groupGrdj = Convert.ToInt32(tableDwgc.Rows[0]["保存定额工日单价时是否自动调整工料机组价"]);
            }
            if (tableDwgc.Columns.Contains("计日工工目"))
            {
                Dwgc.gmType = Convert.ToInt32(tableDwgc.Rows[0]["计日工工目"]);
            }

            //1.工程概况表
            Dwgc.GC.GCGK = new ZaoJia_GC_Gcgk();
            strCmmText = "SELECT * FROM 工程概况表";
            objCmd.Connection = connDwgc;
            objCmd.CommandText = strCmmText;
            DataTable tableGcgk = new DataTable();
            tableGcgk.Load(objCmd.ExecuteReader());
            if (tableGcgk.Rows.Count > 0)
            {
                // Select keeps the rows whose Mx is 1 and sorts them by Mx, so the first match is
                // the first Mx = 1 row. When there is no such row, the summary fields are set to
                // empty strings rather than left null.
                var Result = tableGcgk.Select("Mx = 1", "   Mx");
                //获取总项的工程概况（包含第一条数据）
                DataRow dRow = Result.Length > 0 ? Result[0] : null;
                if (dRow == null)
                {
                    Dwgc.GC.GCGK.strItemName = "";
                    Dwgc.GC.GCGK.strWhName = "";
                    Dwgc.GC.GCGK.strGy = "";
                    Dwgc.GC.GCGK.strSgqk = "";
                    Dwgc.GC.GCGK.strJg = "";
                    Dwgc.GC.GCGK.strGk = "";
                    Dwgc.GC.GCGK.strXzjg = "";
                    Dwgc.GC.GCGK.strGlmClfs = "";
                }
                else
                {
                    Dwgc.GC.GCGK.strItemName = dRow["大项"].ToString();
                    Dwgc.GC.GCGK.strWhName = dRow["单位"].ToString();
                    Dwgc.GC.GCGK.strGy = dRow["工艺"].ToString();
                    Dwgc.GC.GCGK.strSgqk = dRow["施工情况"].ToString();
                    Dwgc.GC.GCGK.strJg = dRow["结构"].ToString();
                    Dwgc.GC.GCGK.strGk = dRow["高宽"].ToString();
                    Dwgc.GC.GCGK.strXzjg = dRow["行政监管措施"].ToString();
                    Dwgc.GC.GCGK.strGlmClfs = dRow["管理措施"].ToString();
                }
            }
            // Every 工程概况表 row, including the one copied into the summary above, is also appended
            // to ListGkItem in table order. An empty table leaves the summary strings unset and
            // the list empty.
            foreach (DataRow dRow in tableGcgk.Rows)
            {
                ZaoJia_GC_Gcgk tmp = new ZaoJia_GC_Gcgk();
                tmp.strItemName = dRow["大项"].ToString();
                tmp.strWhName = dRow["单位"].ToString();
                tmp.strGy = dRow["工艺"].ToString();
                tmp.strSgqk = dRow["施工情况"].ToString();
                tmp.strJg = dRow["结构"].ToString();
                tmp.strGk = dRow["高宽"].ToString();
                tmp.strXzjg = dRow["行政监管措施"].ToString();
                tmp.strGlmClfs = dRow["管理措施"].ToString();
                Dwgc.GC.ListGkItem.Add(tmp);
            }
            //(一)单位工程调价表
            strCmmText =
    "SELECT * FROM 调价表";
            objCmd.Connection = connDwgc;
            objCmd.CommandText = strCmmText;
            DataTable tableDdb = new DataTable();
            tableDdb.Load(objCmd.ExecuteReader());

            // intIndex numbers only rows that map through LbDy, so the numbering stays contiguous.
            // For example, with three adjustment rows where the middle category has no mapping,
            // the kept rows get 1 and 2.
            int intIndex = 1;
            if (tableDdb.Rows.Count > 0)
            {
                foreach (DataRow dRow in tableDdb.Rows)
                {
                    // Matches the stored 类别 text exactly against strOld. LbDy must not be null
                    // here, otherwise Find throws NullReferenceException.
                    OldLb2NewLb lbzdy = LbDy.Find((delegate(OldLb2NewLb p) { return p.strOld == dRow["类别"].ToString(); }));
                    if (lbzdy == null)
                        continue;
                    // Ksj, Jsj and k are passed as their string forms, so DBNull values arrive as
                    // empty strings.
                    Dwgc.ListTzSetting.Add(new TzCcontentAndKzj(intIndex, lbzdy.strCurrent, dRow["Ksj"].ToString(), dRow["Jsj"].ToString(), dRow["k"].ToString()));
                    intIndex++;
                }
                // DK is assigned whenever the table has at least one row, even if no row mapped to
                // a category.
                Dwgc.DK = 0.35M;
            }

            //(二)获取各个费率值
            //管理费费率，利润费率...各个费率，注意根据科目设定不同读取需要改进
            fl = new Dictionary<string, decimal>();
            strCmmText =
                "SELECT * FROM 单位工程取费保存 ";
            objCmd.CommandText = strCmmText;
            DataTable tableFl = new DataTable();
            tableFl.Load(objCmd.ExecuteReader());
            OldBl2NewBl oldBlFld = null;
            // Columns are read by position: index 3 is the old rate number matched against intOld,
            // and index 4 is the value. The first row for a given current name wins, and later
            // duplicates are skipped for both fl and Bhs; for example, two rows mapping to the
            // same name with 8 and then 9 keep 8.
            foreach (DataRow dRow in tableFl.Rows)
            {
                if (BlDy == null)
                    break;
                oldBlFld = BlDy.Find((delegate(OldBl2NewBl p) { return p.intOld == Convert.ToInt32(dRow[3].ToString()); }));
                if (oldBlFld != null)
                {
                    if (!fl.ContainsKey(oldBlFld.strCurrent))
                        fl.Add(oldBlFld.strCurrent, Convert.ToDecimal(dRow[4]));
                    else
                        continue;
                }
                else
                    continue;
                Dwgc.Bhs.SetItemValue(oldBlFld.strCurrent, Convert.ToDecimal(dRow[4]));
            }
            Dwgc.JsCheckOff = true;
            //(三)获取其他部分数据(包含措施费用和安装费用) 增加小型工程系数
            strCmmText =
                "SELECT * FROM 单位工程 ";
            // The 单位工程 table is read again into a fresh DataTable for the small-project, version
            // and wage columns.
            objCmd.CommandText = strCmmText;
            objCmd.Connection = connDwgc;
            tableDwgc = new DataTable();
            tableDwgc.Load(objCmd.ExecuteReader());
            if (tableDwgc.Rows.Count > 0)
            {
                if (tableDwgc.Columns.Contains("小型工程增加比例标记"))
                {
                    // An empty 小型工程增加比例标记 value counts as 0, and an absent column also gives 0.
                    Dwgc.intXXGC = Convert.ToInt32(tableDwgc.Rows[0]["小型工程增加比例标记"].ToString() == "" ? "0" : tableDwgc.Rows[0]["小型工程增加比例标记"].ToString());
                }
                else
                {
                    Dwgc.intXXGC = 0;//表示可能是清单文件或者是旧版文件
                }
                // 小型工程增加费用比例 is read without a column check, and an empty value counts as 0. This
                // percentage later feeds the XXGC multiplier.
                Dwgc.dblXXGC = Convert.ToDecimal(tableDwgc.Rows[0]["小型工程增加费用比例"].ToString() == "" ? "0" : tableDwgc.Rows[0]["小型工程增加费用比例"].ToString());
                Dwgc.strCsJzddy = tableDwgc.Rows[0]["措施费用行定义"].ToString();
                if (tableDwgc.Rows[0]["软件版本号"] == DBNull.Value)
                {
                    Dwgc.ArchType = 1;
                    Dwgc.strArchVersion = "1.0.0.1";
                }
                else
                {
                    Dwgc.ArchType = 0;
                    Dwgc.strArchVersion = tableDwgc.Rows[0]["软件版本号"].ToString();
                    if (Dwgc.strArchVersion.Split('.').Length < 5)
                    {
                        Dwgc.strArchVersion = "1.0.0.1";
                        Dwgc.ArchType = 1;
                    }
                }

                //20090312修改，如果是新版本敞亮
                if (Dwgc.ArchType == 0)
                {
                    //工日最低工资
                    if (tableDwgc.Columns.Contains("工日定额单价"))
                        Dwgc.MINGRDJ = Convert.ToDecimal(tableDwgc.Rows[0]["工日定额单价"]);  //工日最低工资
                    else
                        Dwgc.MINGRDJ = 0;

                    // In a current-format file, each wage price comes from its column when present
                    // and falls back to 0 otherwise; legacy files get 0 for all four prices.
                    if (tableDwgc.Columns.Contains("施工调整工日单价"))
                        Dwgc.SGGRDJ = Convert.ToDecimal(tableDwgc.Rows[0]["施工调整工日单价"]);  //施工调整工目单价
                    else
                        Dwgc.SGGRDJ = 0;

                    if (tableDwgc.Columns.Contains("机械调差工日单价"))
                        Dwgc.JXGRDJ = Convert.ToDecimal(tableDwgc.Rows[0]["机械调差工日单价"]);  //机械调差工日单价
                    else
                        Dwgc.JXGRDJ = 0;

                    if (tableDwgc.Columns.Contains("工日最低工资"))
                        Dwgc.SXGRDJ = Convert.ToDecimal(tableDwgc.Rows[0]["工日最低工资"]);  //安装定额中工日单价
                    else
                        Dwgc.SXGRDJ = 0;
                }
                else
                {
                    Dwgc.MINGRDJ = 0;
                    Dwgc.SGGRDJ = 0; //施工调整工目单价
                    Dwgc.JXGRDJ = 0;  //机械调差工日单价
                    Dwgc.SXGRDJ = 0;  //安装定额中工日单价
                }

                // MINGRDJ is raised to SXGRDJ when lower, so afterwards it is never below SXGRDJ:
                // 80 and 95 give 95, while 100 and 95 keep 100.
                if (Dwgc.MINGRDJ < Dwgc.SXGRDJ)
                {
                    Dwgc.MINGRDJ = Dwgc.SXGRDJ;
                }

                //如果文件中的工日单价已经修改过，需要取已经修改过的工日单价
                if (tableDwgc.Columns.Contains("定额工日单价"))
                    Dwgc.DEGRDJ = Convert.ToDecimal(tableDwgc.Rows[0]["定额工日单价"]);
                else
                    Dwgc.DEGRDJ = 0;

                Dwgc.DEGRDJ = Dwgc.SXGRDJ;
            }

            // FYVersion mirrors strFYVersion, which keeps its default when the 费用模版版本时间 column is
            // absent. The fee-standard lookups below use strFYVersion as their key.
            Dwgc.FYVersion = Dwgc.strFYVersion;

            //措施费用信息,小型工程修改了这两行的位置
            strCmmText =
                "SELECT * FROM 措施费用信息";
            // Both fee tables are loaded before the loops: 措施费用信息 feeds the measure-fee
            // categories, and 安装费用数据 feeds the install-fee categories.
            objCmd.CommandText = strCmmText;
            tableJzddGc.Load(objCmd.ExecuteReader());
            strCmmText =
                "SELECT * FROM 安装费用数据";
            objCmd.CommandText = strCmmText;
            tableJzddFy.Load(objCmd.ExecuteReader());

            //增加小型工程系数
            decimal XXGC = 100M;//乘上费率说明系数
            // Turns the stored percentage increase into a multiplier: a 小型工程增加费用比例 of 5 gives (5 +
            // 100) / 100 = 1.05, and 0 gives 1.
            XXGC = (Dwgc.dblXXGC + 100M) / 100.0M;

            // JSXS is the product of two rate values looked up by name, divided by 100; for
            // example, 40 and 50 give 20. It scales the other-measure, install and equipment fees
            // below.
            decimal JSXS = Dwgc.GetItemValueByName(Dwgc.ZYRGF) * Dwgc.GetItemValueByName(Dwgc.RGF) / 100.0M;

            // Each measure-fee row goes into the template category whose index equals its 分部顺序号
            // and whose ID is positive. Negative order numbers and rows with no such category are
            // skipped, and 分部顺序号 must be numeric text.
            foreach (DataRow Row in tableJzddGc.Rows)
            {
                if (Convert.ToInt32(Row["分部顺序号"].ToString()) < 0)
                    continue;
                //当设计模板文件中有此行
                var Jzdd = Dwgc.CSFeeDefinition.FirstOrDefault(t => t.index == Convert.ToInt32(Row["分部顺序号"].ToString()) && t.ID > 0);

                if (Jzdd != null)
                {
                    // CreateRow gives a row laid out for this category; the row is filled,
                    // adjusted and scaled before being appended at the end of this iteration.
                    var dr = Jzdd.CreateRow();
                    dr.parent = Jzdd;
                    //安装工程是否无模板需要重置行相关的属性，因为无模板时不会有7007配置行
                    //非施工机械的安装工程：重新设置月系数 日系数，保证与非安装工程的值一致，避免因为保存的值与程序设置的值不一致导致计算结果不一致
                    if (Convert.ToInt32(Row["分部顺序号"].ToString()) != ZaoJia_CS_Fee.SGJXFYRowIndex
                        && (Dwgc.Property == EnumPropertyType.AnZhuang || Dwgc.Property == EnumPropertyType.SheBei))
                    {
                        Row["月系数"] = Jzdd.GetCellValue("月系数");
                        Row["日系数"] = Jzdd.GetCellValue("日系数");
                        if (Jzdd.GetCellValue("名称").ToString().Contains("脚手架"))
                            Row["计算类别"] = Jzdd.GetCellValue("计算类别");
                    }
                    // Copies each template column by caption from the source row, while 地区指标, 工料数量
                    // and 折减率 keep the template's own values. A caption with no matching column in
                    // 措施费用信息 makes the DataRow indexer throw ArgumentException.
                    for (int iIndex = 0; iIndex < Jzdd.Columns.Count; iIndex++)
                    {
                        if (Jzdd.Columns[iIndex].Caption == "地区指标" ||
                            Jzdd.Columns[iIndex].Caption == "工料数量" ||
                            Jzdd.Columns[iIndex].Caption == "折减率")
                            continue;

                        dr.SetCellValue(Jzdd.Columns[iIndex].Caption, Row[Jzdd.Columns[iIndex].Caption]);
                    }
                    decimal gfcl = 0.0M;
                    decimal gfcl_1 = 0.0M;
                    // When the fee-standard set has a table for this version, only
                    // safety-and-civilization rows look up fixed rates there by rowid. Otherwise
                    // the rates are worked out from the new row's own scope flags.
                    if (Dwgc.CS_FeeStd.ContainsKey(Dwgc.strFYVersion))
                    {
                        var list = Dwgc.CS_FeeStd[Dwgc.strFYVersion];
                        // Rows.Find needs a primary key on that standard table and returns null
                        // when the rowid is absent, in which case nothing is recorded for this
                        // row.
                        var curRow = list.Rows.Find(dr.rowid);
                        if (curRow != null)
                        {
                            //取安全文明施工费行时设置六大类个费的值
                            if (Jzdd.ListSetFullName.Contains(ZaoJia_CS_Fee.AQWM))
                            {
                                // Three specific rowids each record three class rates into STDLOST
                                // under fixed keys, and two of these rowids share the same key
                                // set.
                                if (dr.rowid == 900010101)
                                {
                                    Dwgc.STDLOST.Add(5065, curRow["三类：一般工程"]);
                                    Dwgc.STDLOST.Add(5066, curRow["四类：二级矿山公路/通航河道/Ⅴ-重量/市政道桥隧"]);
                                    Dwgc.STDLOST.Add(5067, curRow["五类：一级矿山公路/地铁"]);
                                }
                                else if (dr.rowid == 900010102)
                                {
                                    Dwgc.STDLOST.Add(5065, curRow["三类：一般工程"]);
                                    Dwgc.STDLOST.Add(5066, curRow["四类：二级矿山公路/通航河道/Ⅴ-重量/市政道桥隧"]);
                                    Dwgc.STDLOST.Add(5067, curRow["五类：一级矿山公路/地铁"]);
                                }
                                else if (dr.rowid == 900010207)
                                {
                                    Dwgc.STDLOST.Add(5084, curRow["一类：公路/市政道桥隧"]);
                                    Dwgc.STDLOST.Add(5085, curRow["二类：II~IV级通航河道/Ⅰ-Ⅳ重量、长度/加固工程"]);
                                    Dwgc.STDLOST.Add(5086, curRow["三类：I级通航河道/Ⅴ重量长度/地铁"]);
                                }
                            }
                        }
                    }
                    else//按当前软件自带的计算程序计算费率
                    {
                        if (dr.rowid == 900010101)
                        {
                            Dwgc.STDLOST.Add(5065, dr.AsDecimal("三类：一般工程"));
                            Dwgc.STDLOST.Add(5066, dr.AsDecimal("四类：二级矿山公路/通航河道/Ⅴ-重量/市政道桥隧"));
                            Dwgc.STDLOST.Add(5067, dr.AsDecimal("五类：一级矿山公路/地铁"));
                        }
                        else if (dr.rowid == 900010102)
                        {
                            Dwgc.STDLOST.Add(5065, dr.AsDecimal("三类：一般工程"));
                            Dwgc.STDLOST.Add(5066, dr.AsDecimal("四类：二级矿山公路/通航河道/Ⅴ-重量/市政道桥隧"));
                            Dwgc.STDLOST.Add(5067, dr.AsDecimal("五类：一级矿山公路/地铁"));
                        }
                        else if (dr.rowid == 900010207)
                        {
                            Dwgc.STDLOST.Add(5084, dr.AsDecimal("一类：公路/市政道桥隧"));
                            Dwgc.STDLOST.Add(5085, dr.AsDecimal("二类：II~IV级通航河道/Ⅰ-Ⅳ重量长度/加固工程"));
                            Dwgc.STDLOST.Add(5086, dr.AsDecimal("三类：Ι级通航河道/Ⅴ级重量长度/地铁"));
                        }
                        // Each scope entry is a string array. Element 0 is the scope name, used to
                        // build the _flag and _calcRate column names and to find its STDLOST key
                        // through intScopeStd. Element 9 names the column that receives the rate
                        // text.
                        foreach (var scope in Jzdd.ListScope)
                        {
                            // Flag 4 takes the rate from evaluating the formula text in the
                            // _calcRate column; any other flag value takes DPlvAsDecimal
                            // unchanged.
                            if (dr.AsInt(scope[0] + "_flag") == 4)
                            {
                                gfcl = Dwgc.evalExp(dr.AsString(scope[0] + "_calcRate"));//由公式计算出的固定费率
                                Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], gfcl);
                                // For one rowid per fee version, the rate is rounded to one
                                // decimal with midpoints away from zero. It is written only for
                                // the first scope, where it also replaces the unrounded STDLOST
                                // entry, so 2.35 becomes 2.4 and shows as "2.4". Other rows show
                                // four decimals, such as "2.3456", and later scopes of the rounded
                                // rows get no cell write.
                                if((Dwgc.strFYVersion=="FY1993"&&dr.rowid==800020100)||(Dwgc.strFYVersion == "FY2004" && dr.rowid == 900010301)
                                    || (Dwgc.strFYVersion == "FY2008" && dr.rowid == 900010409) || (Dwgc.strFYVersion == "FY2017" && dr.rowid == 900010504)
                                    || (Dwgc.strFYVersion == "FY2020" && dr.rowid == 900010504) || (Dwgc.strFYVersion == "FY2024" && dr.rowid == 900010106))
                                {
                                    gfcl_1 = Math.Round(gfcl, 1, MidpointRounding.AwayFromZero);
                                    if (scope == Jzdd.ListScope.First())
                                    {
                                        dr.SetCellValue(scope[9], gfcl_1.ToString("F1"));
                                        Dwgc.STDLOST[Dwgc.intScopeStd[scope[0]]] = gfcl_1;
                                    }

                                }
                                else dr.SetCellValue(scope[9], gfcl.ToString("F4"));
                            }
                            else
                            {
                                // The unevaluated rate is recorded first; for the rounded rows it
                                // is then overwritten on the first scope by the rounded value,
                                // following the same display rule as the formula branch.
                                Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], dr.DPlvAsDecimal);//不做计算
                                {
                                    gfcl = dr.DPlvAsDecimal;
                                    if ((Dwgc.strFYVersion == "FY1993" && dr.rowid == 800020100) || (Dwgc.strFYVersion == "FY2004" && dr.rowid == 900010301)
                                        || (Dwgc.strFYVersion == "FY2008" && dr.rowid == 900010409) || (Dwgc.strFYVersion == "FY2017" && dr.rowid == 900010504)
                                        || (Dwgc.strFYVersion == "FY2020" && dr.rowid == 900010504) || (Dwgc.strFYVersion == "FY2024" && dr.rowid == 900010106))
                                    {
                                        gfcl_1 = Math.Round(gfcl, 1, MidpointRounding.AwayFromZero);
                                        if (scope == Jzdd.ListScope.First())
                                        {
                                            dr.SetCellValue(scope[9], gfcl_1.ToString("F1"));
                                            Dwgc.STDLOST[Dwgc.intScopeStd[scope[0]]] = gfcl_1;
                                        }

                                    }
                                    else dr.SetCellValue(scope[9], gfcl.ToString("F4"));
                                }
                            }
                        }
                    }
                    // The construction-machinery row keeps its coefficients but reformats them as
                    // text, 月系数 with two decimals and 日系数 with five, so 1.5 becomes "1.50" and
                    // 0.0333333 becomes "0.03333".
                    if (Convert.ToInt32(Row["分部顺序号"].ToString()) == ZaoJia_CS_Fee.SGJXFYRowIndex)
                    {
                        dr.SetCellValue("月系数", dr.AsDecimal("月系数").ToString("F2"));
                        dr.SetCellValue("日系数", dr.AsDecimal("日系数").ToString("F5"));
                    }

                    if (dr.rowid == 900010207)//檐高区间默认显示大于200米 面积系数1.17 与示意图不符
                    {
                        // Compares the cell at index 7 with the text and sets the cell at index 9;
                        // these are positional cells, so they depend on the category's column
                        // order.
                        if (dr.Cells[7].Value.AsString() == "大于200米")
                        {
                            dr.Cells[9].Value = 117;
                        }
                    }
                    // 费率 is zeroed on the source row after the copy, so the new row keeps the
                    // stored rate; the change exists only in the loaded DataTable.
                    if (Convert.ToInt32(Row["分部顺序号"].ToString()) != ZaoJia_CS_Fee.SGJXFYRowIndex)
                    {
                        Row["费率"] = 0;
                    }
                    // ExtJe guards the whole if/else-if chain below, because the nested if has no
                    // braces. With intXXGC non-zero, a fee of 1000, XXGC 1.05 and JSXS 20, an
                    // other-fee category gives 1050. Other-measure or install categories give
                    // 21000 when DGJXGCJSXS is true and 2940 otherwise, and equipment gives 21000.
                    // Scaling applies once for each matching entry in ListSetFullName.
                    for (int i = 0; i < Jzdd.ListSetFullName.Count; i++)//小型工程系数  注意：该代码要执行放在最后，否则保存的费率或费用会变化
                    {
                        if (ExtJe == false)
                            if (Jzdd.ListSetFullName[i] == ZaoJia_CS_Fee.QTFY)
                            {
                                if (Dwgc.intXXGC != 0)
                                    dr.SetCellValue("费用", Convert.ToDecimal(dr.SetResult("费用")) * XXGC);
                            }
                            else if (Jzdd.ListSetFullName[i] == ZaoJia_CS_Fee.QTCSFY || Jzdd.ListSetFullName[i] == ZaoJia_CS_Fee.AZFY)
                            {
                                if (Dwgc.intXXGC != 0)
                                {
                                    if (Dwgc.DGJXGCJSXS == true)
                                        dr.SetCellValue("费用", Convert.ToDecimal(dr.SetResult("费用")) * XXGC * JSXS);
                                    else
                                        dr.SetCellValue("费用", Convert.ToDecimal(dr.SetResult("费用")) * XXGC * JSXS * 0.14M);
                                }
                            }
                            else if (Jzdd.ListSetFullName[i] == ZaoJia_CS_Fee.SBFY)
                            {
                                if (Dwgc.intXXGC != 0)
                                {
                                    dr.SetCellValue("费用", Convert.ToDecimal(dr.SetResult("费用")) * XXGC * JSXS);
                                }
                            }
                    }
                    // The row is appended only after all copying, formatting and scaling, so the
                    // category receives the final values.
                    Jzdd.Rows.Add(dr);

                }
            }

            //如果单位工程文档还没生成，可能会出现没有安装费用的情况
            if (Dwgc.FY != null)
            {
                //安装费用记录，
                foreach (DataRow Row in tableJzddFy.Rows)
                {
                    // 分部顺序号 must be numeric text. The row goes into the install-fee category with
                    // the same index and a positive ID, and rows without such a category are
                    // skipped.
                    int index = Convert.ToInt32(Row["分部顺序号"].ToString());
                    ZaoJia_FY_Category rowFyMoban = Dwgc.FY.FirstOrDefault(p => p.index == index && p.ID > 0);
                    if (rowFyMoban != null)//当设计模板文件中Sheet名字为该值时取值
                    {
                        // Each GF row adds its 规费费率 under 分部名称. Dictionary.Add throws
                        // ArgumentException if that name is already present, whether it came from
                        // an earlier GF row or from the rate mapping read above.
                        if (Row["分部代号"].ToString() == "GF")
                        {
                            //记录存储的是当前分部规费的费率
                            fl.Add(Row["分部名称"].ToString(), Convert.ToDecimal(Row["规费费率"]));
                        }

                        ZaoJia_FY_Row drMoban = rowFyMoban.CreateRow();
                        drMoban.parent = rowFyMoban;

                        //安装工程是否无模板需要重置行相关的属性，因为无模板时不会有7007配置行
                        if (Row["分部代号"].ToString() == "QT")
                        {
                            if (drMoban.rowid == 9005)
                            {
                                Row["计算公式"] = Row["计算公式"].ToString();
                                drMoban.SetCellValue("计算公式", Row["计算公式"]);
                            }
                        }

                        // Copies each caption listed for the category from the source row. It
                        // skips 序号, 周转状态 and 地区指标, skips the 规费费率 column on three specific
                        // category rowids, and skips the three 不取费 columns on one other rowid.
                        for (int iIndex = 0; iIndex < rowFyMoban.ListCaption.Count; iIndex++)
                        {
                            if (rowFyMoban.ListCaption[iIndex] == "序号" || rowFyMoban.ListCaption[iIndex] == "周转状态" || rowFyMoban.ListCaption[iIndex] == "地区指标")
                                continue;
                            if (Dwgc.HasYzcl == true)
                            {
                                if ((rowFyMoban.ListCaption[iIndex] == "规费费率" && (rowFyMoban.rowid == 826000001 || rowFyMoban.rowid == 926000001 || rowFyMoban.rowid == 923000001))
                                    || ((rowFyMoban.ListCaption[iIndex] == "不取费工料设备费用" || rowFyMoban.ListCaption[iIndex] == "不取费税金费用" || rowFyMoban.ListCaption[iIndex] == "不取费分费费用") && rowFyMoban.rowid == 900090001))
                                    continue;
                            }
                            else
                            {
                                if ((rowFyMoban.ListCaption[iIndex] == "规费费率" && (rowFyMoban.rowid == 826000001 || rowFyMoban.rowid == 926000001 || rowFyMoban.rowid == 923000001))
                                    || ((rowFyMoban.ListCaption[iIndex] == "不取费工料设备费用" || rowFyMoban.ListCaption[iIndex] == "不取费税金费用" || rowFyMoban.ListCaption[iIndex] == "不取费分费费用") && rowFyMoban.rowid == 900090001))
                                    continue;
                            }

                            drMoban.SetCellValue(rowFyMoban.ListCaption[iIndex], Row[rowFyMoban.ListCaption[iIndex]]);
                        }

                        // Unless fixed values are ignored, a fee-standard table for this version
                        // takes precedence, with flags and formulas read from the standard row.
                        // Only when no such table exists are they read from the new row itself.
                        if (Dwgc.IgnoreFixedValue != true)
                        {
                            decimal gfcl = 0.0M;
                            decimal gfcl_1 = 0.0M;
                            if (Dwgc.FY_FeeStd.ContainsKey(Dwgc.strFYVersion))
                            {
                                var list = Dwgc.FY_FeeStd[Dwgc.strFYVersion];
                                var curRow = list.Rows.Find(drMoban.rowid);
                                if (curRow != null)
                                {
                                    foreach (var scope in rowFyMoban.ListScope)
                                    {
                                        // In the standard-table path, a flag-4 scope writes its
                                        // evaluated rate into the 安装工程费率 column with four
                                        // decimals. Other scopes only record DPlvAsDecimal in
                                        // STDLOST, without touching the row.
                                        if (curRow.AsInt(scope[0] + "_flag") == 4)
                                        {
                                            gfcl = Dwgc.evalExp(curRow.AsString(scope[0] + "_calcRate"));//由公式计算出的固定费率
                                            Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], gfcl);
                                            drMoban.SetCellValue("安装工程费率", gfcl.ToString("F4"));
                                        }
                                        else
                                        {
                                            Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], drMoban.DPlvAsDecimal);//不做计算
                                        }
                                    }
                                }
                            }
                            else//按当前软件自带的计算程序计算费率
                            {
                                foreach (var scope in rowFyMoban.ListScope)
                                {
                                    if (drMoban.AsInt(scope[0] + "_flag") == 4)
                                    {
                                        gfcl = Dwgc.evalExp(drMoban.AsString(scope[0] + "_calcRate"));//由公式计算出的固定费率
                                        Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], gfcl);
                                        // Same one-decimal rule as in the measure-fee loop, keyed
                                        // on this row's rowid and the fee version.
                                        if ((Dwgc.strFYVersion == "FY1993" && drMoban.rowid == 800020100) || (Dwgc.strFYVersion == "FY2004" && drMoban.rowid == 900010301)
                                            || (Dwgc.strFYVersion == "FY2008" && drMoban.rowid == 900010409) || (Dwgc.strFYVersion == "FY2017" && drMoban.rowid == 900010504)
                                            || (Dwgc.strFYVersion == "FY2020" && drMoban.rowid == 900010504) || (Dwgc.strFYVersion == "FY2024" && drMoban.rowid == 900010106))
                                        {
                                            gfcl_1 = Math.Round(gfcl, 1, MidpointRounding.AwayFromZero);
                                            if (scope == rowFyMoban.ListScope.First())
                                            {
                                                drMoban.SetCellValue(scope[9], gfcl_1.ToString("F1"));
                                                Dwgc.STDLOST[Dwgc.intScopeStd[scope[0]]] = gfcl_1;
                                            }
                                        }
                                        else drMoban.SetCellValue(scope[9], gfcl.ToString("F4"));
                                    }
                                    else
                                    {
                                        gfcl = drMoban.DPlvAsDecimal;
                                        if ((Dwgc.strFYVersion == "FY1993" && drMoban.rowid == 800020100) || (Dwgc.strFYVersion == "FY2004" && drMoban.rowid == 900010301)
                                        || (Dwgc.strFYVersion == "FY2008" && drMoban.rowid == 900010409) || (Dwgc.strFYVersion == "FY2017" && drMoban.rowid == 900010504)
                                        || (Dwgc.strFYVersion == "FY2020" && drMoban.rowid == 900010504) || (Dwgc.strFYVersion == "FY2024" && drMoban.rowid == 900010106))
                                        {
                                            gfcl_1 = Math.Round(gfcl, 1, MidpointRounding.AwayFromZero);
                                            if (scope == rowFyMoban.ListScope.First())
                                            {
                                                drMoban.SetCellValue(scope[9], gfcl_1.ToString("F1"));
                                                Dwgc.STDLOST[Dwgc.intScopeStd[scope[0]]] = gfcl_1;
                                            }
                                        }
                                        else drMoban.SetCellValue(scope[9], gfcl.ToString("F4"));
                                        // The key is added here only when the rounding above has
                                        // not already stored it for this scope.
                                        if (!Dwgc.STDLOST.ContainsKey(Dwgc.intScopeStd[scope[0]]))
                                            Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], drMoban.DPlvAsDecimal);//不做计算
                                    }
                                }
                            }
                        }
                        else//当前软件中的费率不固定的依旧按新计算方式计算
                        {
                            // When fixed values are ignored, the row's own flags and formulas are
                            // used, just as in the no-standard branch above, including the
                            // one-decimal rounding for the listed rows.
                            decimal gfcl = 0.0M;
                            decimal gfcl_1 = 0.0M;
                            foreach (var scope in rowFyMoban.ListScope)
                            {
                                if (drMoban.AsInt(scope[0] + "_flag") == 4)
                                {
                                    gfcl = Dwgc.evalExp(drMoban.AsString(scope[0] + "_calcRate"));//由公式计算出的固定费率
                                    Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], gfcl);
                                    if ((Dwgc.strFYVersion == "FY1993" && drMoban.rowid == 800020100) || (Dwgc.strFYVersion == "FY2004" && drMoban.rowid == 900010301)
                                        || (Dwgc.strFYVersion == "FY2008" && drMoban.rowid == 900010409) || (Dwgc.strFYVersion == "FY2017" && drMoban.rowid == 900010504)
                                        || (Dwgc.strFYVersion == "FY2020" && drMoban.rowid == 900010504) || (Dwgc.strFYVersion == "FY2024" && drMoban.rowid == 900010106))
                                    {
                                        gfcl_1 = Math.Round(gfcl, 1, MidpointRounding.AwayFromZero);
                                        if (scope == rowFyMoban.ListScope.First())
                                        {
                                            drMoban.SetCellValue(scope[9], gfcl_1.ToString("F1"));
                                            Dwgc.STDLOST[Dwgc.intScopeStd[scope[0]]] = gfcl_1;
                                        }
                                    }
                                    else drMoban.SetCellValue(scope[9], gfcl.ToString("F4"));
                                }
                                else
                                {
                                    gfcl = drMoban.DPlvAsDecimal;
                                    if ((Dwgc.strFYVersion == "FY1993" && drMoban.rowid == 800020100) || (Dwgc.strFYVersion == "FY2004" && drMoban.rowid == 900010301)
                                        || (Dwgc.strFYVersion == "FY2008" && drMoban.rowid == 900010409) || (Dwgc.strFYVersion == "FY2017" && drMoban.rowid == 900010504)
                                        || (Dwgc.strFYVersion == "FY2020" && drMoban.rowid == 900010504) || (Dwgc.strFYVersion == "FY2024" && drMoban.rowid == 900010106))
                                    {
                                        gfcl_1 = Math.Round(gfcl, 1, MidpointRounding.AwayFromZero);
                                        if (scope == rowFyMoban.ListScope.First())
                                        {
                                            drMoban.SetCellValue(scope[9], gfcl_1.ToString("F1"));
                                            Dwgc.STDLOST[Dwgc.intScopeStd[scope[0]]] = gfcl_1;
                                        }
                                    }
                                    else drMoban.SetCellValue(scope[9], gfcl.ToString("F4"));
                                    if (!Dwgc.STDLOST.ContainsKey(Dwgc.intScopeStd[scope[0]]))
                                        Dwgc.STDLOST.Add(Dwgc.intScopeStd[scope[0]], drMoban.DPlvAsDecimal);//不做计算
                                }
                            }
                        }
                        //老版报表中设备购置费用一定取费，与计价程序维护系统中保持一致，设备的费率调整为1
                        if (drMoban.rowid == 900090001)
                        {
                            // Elements 4 and 9 of ScopeItemEquipment name the columns written;
                            // both become 1 when IffeeId is 2 and 0 for any other value.
                            drMoban.SetCellValue(Dwgc.ScopeItemEquipment[4], Dwgc.IffeeId == 2 ? 1 : 0);//不取费
                            drMoban.SetCellValue(Dwgc.ScopeItemEquipment[9], Dwgc.IffeeId == 2 ? 1 : 0);//安装工程费率
                        }

                        //增加小型工程系数
                        for (int i = 0; i < rowFyMoban.ListSetFullName.Count; i++)
                        {
                            if (rowFyMoban.ListSetFullName[i] == FyCategory.QTFY)
                            {
                                if (Dwgc.intXXGC != 0)
                                {
                                    drMoban.SetCellValue("费用", Convert.ToDecimal(drMoban.SetResult("费用")) * XXGC);
                                }
                            }
                            else if (rowFyMoban.ListSetFullName[i] == FyCategory.QTCSFY)
                            {
                                if (Dwgc.intXXGC != 0)
                                {
                                    drMoban.SetCellValue("费用", Convert.ToDecimal(drMoban.SetResult("费用")) * XXGC * JSXS);
                                }
                            }
                            else if (rowFyMoban.ListSetFullName[i] == FyCategory.SBFY)
                            {
                                if (Dwgc.intXXGC != 0)
                                {
                                    if (Dwgc.DGJXGCJSXS == true)
                                        drMoban.SetCellValue("费用", Convert.ToDecimal(drMoban.SetResult("费用")) * XXGC * JSXS);
                                    else
                                        drMoban.SetCellValue("费用", Convert.ToDecimal(drMoban.SetResult("费用")) * XXGC * JSXS * 0.14M);
                                }
                            }
                        }

                        rowFyMoban.Rows.Add(drMoban);
                    }
                }
            }

            //V10版的安装文档中规费费率不存在，需要新建
            if (Dwgc.FY != null)
            {
                // Every install-fee category without an entry in fl gets GFFL 0 and an fl entry of
                // 0, so after this loop fl holds a key for each category name in Dwgc.FY.
                foreach (ZaoJia_FY_Category Item in Dwgc.FY.ListChildren)
                {
                    if (!fl.ContainsKey(Item.Name))
                    {
                        Item.GFFL = 0;
                        fl.Add(Item.Name, 0);
                    }
                }
            }

            return Dwgc;
        }

        /// <summary>
        /// 转换季节调差
        /// </summary>
        /// <param name="Dwgc">单位工程结构</param>
        /// <param name="connDwgc"></param>
        protected virtual void ConvertJjcx(ZaoJia_Property Dwgc, OleDbConnection connDwgc, int iZyID, Dictionary<string, decimal> fl)
        {
            DataTable tableDwgc = new DataTable(); //单位工程表（创建于2002年1月18日）
            DataTable tableJjcx = new DataTable(); //季节差异价差列表（创建于2002年1月18日）
            DataTable tableJsJjcxZy = new DataTable(); //季节差异意见专业临时数据
            DataTable tableJcsjbJjcx = new DataTable(); //季节差异价差表数据
            DataTable tableJjcxZy = new DataTable(); //季节差异专业类
            DataTable tableFyDefine = new DataTable();
            DataSet dsJjcxZy;//季节差异专业
            DataSet dsJjcx = null; //季节价差 20180227  此处不能再声明dssJjcx否则会影响下面带强制转换的取值方式
            int i;

            // The as-cast is applied to a value already of that type, so newDwgc and Dwgc refer to
            // the same object.
            ZaoJia_Property newDwgc = Dwgc as ZaoJia_Property;
            // Specialty IDs for the seasonal difference: both become iZyID when the bgflag row is
            // 0, and both stay 0 otherwise.
            int intYSzyId = 0, intJCzyId = 0;

            OleDbCommand myOleDbCommand = new OleDbCommand();
            //20120609修改处理带有专业数据的jcabc表。
            string strCmmText = "Select * from jcsjb";
            myOleDbCommand.Connection = connDwgc;
            myOleDbCommand.CommandText = strCmmText;
            OleDbDataAdapter myData = new OleDbDataAdapter(myOleDbCommand);
            try
            {
                // dsJjcx is assigned before Fill runs, so even when Fill throws, the foreach below
                // still sees an existing DataSet, just without the jcsjb table.
                myData.Fill(dsJjcx = new DataSet(), "jcsjb");
            }
            catch
            {
                // On failure the file is treated as one without the bgfl column. The shared
                // connection is closed, a second connection with Engine Type 4 on the same
                // DataSource adds and fills bgfl, and an error is reported; the migrated table is
                // read by the later jcsjb query.
                if (connDwgc.State == ConnectionState.Open)
                    connDwgc.Close();
                OleDbConnection cnnDaoA = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                cnnDaoA.Open();  //打开数据库
                myOleDbCommand.Connection = cnnDaoA;
                strCmmText = "alter table jcsjb ADD COLUMN bgfl int";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                strCmmText = "update jcsjb set bgfl = 0 ";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                strCmmText = "update jcsjb set bgfl = 1 where wjlb=2";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                cnnDaoA.Close();
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入老预算文件时文件格式不兼容进行转换出现异常，如果是新预算文件请直接联系公司技术支持",
                    ProgressError = true,

                });
            }
            finally
            {
                // The finally block reopens the shared connection whatever happened. Reassigning
                // connDwgc changes only this method's parameter, so ConvertDwgc keeps using its
                // own connection object afterwards.
                if (connDwgc.State != ConnectionState.Open)
                    connDwgc.Open();
                if (connDwgc.State != ConnectionState.Open)
                {
                    connDwgc.Dispose();
                    connDwgc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                    connDwgc.Open();
                }
            }

            //大小写统一
            foreach (DataTable dtSources in dsJjcx.Tables)
            {
                if (dtSources.Columns.Contains("bd分解码"))
                    dtSources.Columns["bd分解码"].ColumnName = "BD分解码";
                if (dtSources.Columns.Contains("bd类型"))
                    dtSources.Columns["bd类型"].ColumnName = "BD类型";
            }
            //(一)单位工程专业类别选择（bgflag为0表示该工程建筑安装费列入基本表数据）
            i = 0;

            // dwgcbgflag holds a single bgflag row. If the table cannot be read, the catch creates
            // it with the value -1, which routes to the multi-specialty branch.
            strCmmText = "Select * from dwgcbgflag";
            myOleDbCommand.Connection = connDwgc;
            myOleDbCommand.CommandText = strCmmText;
            myData = new OleDbDataAdapter(myOleDbCommand);

            try
            {
                myData.Fill(tableDwgc = new DataTable());
            }
            catch
            {
                if (connDwgc.State == ConnectionState.Open)
                    connDwgc.Close();
                OleDbConnection cnnDaoA = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                cnnDaoA.Open();  //打开数据库
                myOleDbCommand.Connection = cnnDaoA;
                strCmmText = "create table dwgcbgflag (bgflag int)";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                strCmmText = "insert into dwgcbgflag values (-1)";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                cnnDaoA.Close();
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入老预算文件时文件格式不兼容进行转换出现异常，如果是新预算文件请直接联系公司技术支持",
                    ProgressError = true,

                });
            }
            finally
            {
                if (connDwgc.State != ConnectionState.Open)
                    connDwgc.Open();
                if (connDwgc.State != ConnectionState.Open)
                {
                    connDwgc.Dispose();
                    connDwgc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                    connDwgc.Open();
                }
            }

            if (myData != null) myData.Dispose();
            if (myOleDbCommand != null) myOleDbCommand.Dispose();

            // tableDwgc must have a row here. If the fill failed, the table created by the catch
            // is read again first.
            if (tableDwgc.Rows.Count == 0)
                using (OleDbDataAdapter daBgflag = new OleDbDataAdapter("Select * from dwgcbgflag", connDwgc))
                    daBgflag.Fill(tableDwgc);
            // Only bgflag 0 uses the passed iZyID for both IDs (ConvertDwgc passes 2). Any other
            // value, including -1 from a freshly created table, reads specialties from 单位工程 and
            // leaves both IDs at 0.
            if (Convert.ToInt32(tableDwgc.Rows[0]["bgflag"].ToString()) == 0)
            {
                intJCzyId = iZyID;
                intYSzyId = iZyID;
            }
            else
            {
                // Reads the specialty name columns of 单位工程; each row sets at most one Bhs flag.
                strCmmText = "Select dkhjzy,dkzyid,dkbgzy From 单位工程";
                myOleDbCommand.Connection = connDwgc;
                myOleDbCommand.CommandText = strCmmText;
                myData = new OleDbDataAdapter(myOleDbCommand);

                try
                {
                    myData.Fill(tableDwgc = new DataTable());
                }
                catch
                {
                    if (connDwgc.State == ConnectionState.Open)
                        connDwgc.Close();
                    OleDbConnection cnnDaoA = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                    cnnDaoA.Open();  //打开数据库
                    myOleDbCommand.Connection = cnnDaoA;
                    strCmmText = "create table 单位工程 (dkhjzy text)";
                    myOleDbCommand.CommandText = strCmmText;
                    myOleDbCommand.ExecuteNonQuery();
                    strCmmText = "insert into 单位工程 values ('土建')";
                    myOleDbCommand.CommandText = strCmmText;
                    myOleDbCommand.ExecuteNonQuery();
                    cnnDaoA.Close();
                    DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                    {
                        ProgressMessage = "导入老预算文件时文件格式不兼容进行转换出现异常，如果是新预算文件请直接联系公司技术支持",
                        ProgressError = true,

                    });
                }
                finally
                {
                    if (connDwgc.State != ConnectionState.Open)
                        connDwgc.Open();
                    if (connDwgc.State != ConnectionState.Open)
                    {
                        connDwgc.Dispose();
                        connDwgc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                        connDwgc.Open();
                    }
                }
                if (myData != null) myData.Dispose();
                if (myOleDbCommand != null) myOleDbCommand.Dispose();

                intJCzyId = 0;
                intYSzyId = 0;
                string strZYname;
                //古联网整合版执行此处。前面是单专业
                ZaoJia_Bhszb newDwgcBhs = newDwgc.Bhs;
                // Each non-empty dkhjzy name switches on one Bhs specialty flag with the value 1,
                // so several rows can set several flags. An unrecognized name is reported through
                // the callback but does not stop the import.
                foreach (DataRow dRow in tableDwgc.Rows)
                {
                    //专业名称
                    strZYname = dRow["dkhjzy"].ToString();
                    //此处用的是新模板，所以专业名称是文字，之前老模板时是数字
                    if (strZYname == "" || strZYname == null)
                        continue;
                    switch (strZYname)
                    {
                        case "土建":
                            newDwgcBhs.SetItemValue(EnumBhszb.TJ, 1);
                            break;
                        case "安装":
                            newDwgcBhs.SetItemValue(EnumBhszb.AZ, 1);
                            break;
                        case "市政":
                            newDwgcBhs.SetItemValue(EnumBhszb.SZ, 1);
                            break;
                        case "园林":
                            newDwgcBhs.SetItemValue(EnumBhszb.YL, 1);
                            break;
                        case "公路":
                            newDwgcBhs.SetItemValue(EnumBhszb.GL, 1);
                            break;
                        case "铁路":
                            newDwgcBhs.SetItemValue(EnumBhszb.TL, 1);
                            break;
                        case "城轨":
                            newDwgcBhs.SetItemValue(EnumBhszb.CG, 1);
                            break;
                        case "水利":
                            newDwgcBhs.SetItemValue(EnumBhszb.SL, 1);
                            break;
                        case "民航":
                            newDwgcBhs.SetItemValue(EnumBhszb.MH, 1);
                            break;
                        case "无损检查(探伤检测试验)":
                            newDwgcBhs.SetItemValue(EnumBhszb.WSJCTSJCSY, 1);
                            break;
                        case "定额测定":
                            newDwgcBhs.SetItemValue(EnumBhszb.DECD, 1);
                            break;
                        case "管道CIPP":
                               newDwgcBhs.SetItemValue(EnumBhszb.GDCIPP, 1);
                            break;
                        default:
                            DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                            {
                                ProgressMessage = "文件中的专业代码：[" + strZYname + "],系统中缺少必要的对应关系，请联系公司技术支持",
                                ProgressError = true,

                            });
                            break;
                    }
                }
                if (newDwgc.Bhs.ZaoJiaType == (EnumBhszbType.ZyBzDetail))
                {
                    intJCzyId = 0;
                    intYSzyId = 0;
                }
            }
            // JJcxSetting is created when null. Its ListJjcxLb drives every later loop, so an
            // empty list leaves nothing to convert.
            if (Dwgc.JJcxSetting == null)
                Dwgc.JJcxSetting = new ZaoJia_DE_Jjcxsz();
            //记数变化后的字段数组
            string[] strFldsArr = new string[14];
            //记数变化后的数据列表数组
            string[] strDataArr = new string[14];
            strFldsArr[0] = "0";
            strCmmText = "SELECT * FROM 季节差异定义表";
            myOleDbCommand.Connection = connDwgc;
            myOleDbCommand.CommandText = strCmmText;
            // 季节差异定义表 is the lookup from a price row's bd类型 to its bracket number, used when
            // building strSvrcbh.
            tableFyDefine.Load(myOleDbCommand.ExecuteReader());
            //20120609修改处理带有专业数据的jcabc表。
            strCmmText = "Select * from jcsjb";
            myOleDbCommand.Connection = connDwgc;
            myOleDbCommand.CommandText = strCmmText;
            try
            {
                // jcsjb is read again, this time after any column migration above, into the table
                // used to correct the specialty IDs.
                tableJjcxZy.Load(myOleDbCommand.ExecuteReader());
            }
            catch
            {
                if (connDwgc.State == ConnectionState.Open)
                    connDwgc.Close();
                OleDbConnection cnnDaoA = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                cnnDaoA.Open();  //打开数据库
                myOleDbCommand.Connection = cnnDaoA;
                strCmmText = "alter table 季节差异专业类 ADD COLUMN bgfl int";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                cnnDaoA.Close();
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入老预算文件时文件格式不兼容进行转换出现异常，如果是新预算文件请直接联系公司技术支持",
                    ProgressError = true,

                });
            }
            finally
            {
                if (connDwgc.State != ConnectionState.Open)
                    connDwgc.Open();
                if (connDwgc.State != ConnectionState.Open)
                {
                    connDwgc.Dispose();
                    connDwgc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                    connDwgc.Open();
                }
            }

            if (myData != null) myData.Dispose();
            if (myOleDbCommand != null) myOleDbCommand.Dispose();

            strCmmText = "SELECT * FROM 季节差异专业类";
            myOleDbCommand.Connection = connDwgc;
            myOleDbCommand.CommandText = strCmmText;
            // 季节差异专业类 is the table whose ID values are rewritten below and then used to pick the
            // rows for each specialty.
            tableJsJjcxZy.Load(myOleDbCommand.ExecuteReader());

            dsJjcxZy = new DataSet("季节差异专业类");
            dsJjcxZy.Tables.Add(tableJsJjcxZy); //季节差异意见专业临时数据

            //修改定额的本专业部分的ID
            DataRow[] JJcxZyRows = tableJjcxZy.Select("ID <> 0 and bgfl = 0 and  wjlb = 等级");
            // Rows.Find searches the primary key of 季节差异专业类 with the wjlb value; each row found
            // this way gets intJCzyId as its ID.
            foreach (DataRow dr in JJcxZyRows)
            {
                DataRow dRow = tableJsJjcxZy.Rows.Find(dr["wjlb"]);
                if (dRow != null)
                    dRow["ID"] = intJCzyId;
            }
            // Every jcsjb row then copies its ID onto the matching specialty row, except when the
            // jcsjb bgfl is 0 and the specialty row's bgfl is 1, which keeps the specialty row's
            // ID. This pass can overwrite IDs set just above.
            foreach (DataRow dr in tableJjcxZy.Rows)
            {
                DataRow dRow = tableJsJjcxZy.Rows.Find(dr["wjlb"]);
                if (dRow != null)
                {
                    if (Convert.ToInt32(dr["bgfl"]) == 0 && Convert.ToInt32(dRow["bgfl"]) == 1)
                        continue;
                    dRow["ID"] = dr["ID"];
                }
            }

            // Only the first specialty row whose ID equals intJCzyId and whose bgfl is 1 is moved
            // to intYSzyId; the loop stops there.
            foreach (DataRow dr in tableJsJjcxZy.Rows)
            {
                if (Convert.ToInt32(dr["ID"]) == intJCzyId && Convert.ToInt32(dr["bgfl"]) == 1)
                {
                    dr["ID"] = intYSzyId;
                    break;  //长度与季节差异意见一致
                }
            }

            // 季节差异 is the per-specialty header table; each category later takes its row from it by
            // the 专业 code.
            strCmmText = "SELECT * FROM 季节差异";
            OleDbCommand newCmm = new OleDbCommand();
            newCmm.Connection = connDwgc;
            newCmm.CommandText = strCmmText;
            tableJjcx.Load(newCmm.ExecuteReader());

            //获取定额调差数据列表
            strCmmText = "SELECT * FROM 季节差价表";
            myOleDbCommand.Connection = connDwgc;
            myOleDbCommand.CommandText = strCmmText;
            try
            {
                // On failure the catch adds the BD columns to 季节差价表 through the second connection,
                // derives their values from bdbh and dm, and then reports an error.
                tableJcsjbJjcx.Load(myOleDbCommand.ExecuteReader());
            }
            catch
            {
                if (connDwgc.State == ConnectionState.Open)
                    connDwgc.Close();
                OleDbConnection cnnDaoA = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                cnnDaoA.Open();  //打开数据库
                myOleDbCommand.Connection = cnnDaoA;
                strCmmText = "ALTER TABLE 季节差价表 ADD COLUMN bd分解码 int,bd类型 int";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                strCmmText = "UPDATE 季节差价表 SET bd分解码 = bdbh / 1000,bd类型 =Mid(Str(bdbh),LEN(Str(bdbh(0))),1),lbpb=SUBSTR(dm,1,1)";
                myOleDbCommand.CommandText = strCmmText;
                myOleDbCommand.ExecuteNonQuery();
                cnnDaoA.Close();
                DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                {
                    ProgressMessage = "导入老预算文件时文件格式不兼容进行转换出现异常，如果是新预算文件请直接联系公司技术支持",
                    ProgressError = true,

                });
            }
            finally
            {
                if (connDwgc.State != ConnectionState.Open)
                    connDwgc.Open();
                if (connDwgc.State != ConnectionState.Open)
                {
                    connDwgc.Dispose();
                    connDwgc = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + connDwgc.DataSource + ";Jet OLEDB:Engine Type=4");  //连接到数据库
                    connDwgc.Open();
                }
            }

            if (myData != null) myData.Dispose();
            if (myOleDbCommand != null) myOleDbCommand.Dispose();

            DataSet dsJcabc = new DataSet("季节差价");
            dsJcabc.Tables.Add(tableJcsjbJjcx); //定额调差数据列表

            //(一)转换单位工程季节调差
            //计算定额和差价的记录数,所有和差价量相关的都做成2维数据,数据库方面不予处理,是系统问题,比如DE_QD_FGXS_Jjcx_WithColumn
            //这样之前设计的预算软件调差项可以全部为2组了

            StringBuilder item_1 = new StringBuilder("");//专业
            StringBuilder id_1 = new StringBuilder("");//对应的名称

            // Three parallel arrays hold each category's specialty name, code and ID by position,
            // next to space-separated name and code strings; all of them are sized by
            // ListJjcxLb.Count.
            string[] concede_spec = new string[Dwgc.JJcxSetting.ListJjcxLb.Count];//专业名称数组
            int[] concede_dm = new int[Dwgc.JJcxSetting.ListJjcxLb.Count];//专业的编号值数组
            int[] concede_ID = new int[Dwgc.JJcxSetting.ListJjcxLb.Count];
            int concede_spec_count = 0;
            for (int i_spec = 0; i_spec < Dwgc.JJcxSetting.ListJjcxLb.Count; i_spec++)
            {
                item_1.Append(Dwgc.JJcxSetting.ListJjcxLb[i_spec].szSpec).Append(" ");
                id_1.Append(Dwgc.JJcxSetting.ListJjcxLb[i_spec].iDm).Append(" ");
                concede_spec[i_spec] = Dwgc.JJcxSetting.ListJjcxLb[i_spec].szSpec;
                concede_dm[i_spec] = Dwgc.JJcxSetting.ListJjcxLb[i_spec].iDm;
                concede_ID[i_spec] = Dwgc.JJcxSetting.ListJjcxLb[i_spec].ID;
                concede_spec_count++;
            }

            //为列表创建字段和数据源
            int iSite = 0;
            int iSiteAll = 0;//子表全部字段数
            string strTemp; //临时变量
            int iPosTemp = 0;//位置变量
            for (int i_spec = 0; i_spec < Dwgc.JJcxSetting.ListJjcxLb.Count; i_spec++)
            {
                iSiteAll = 0;//每个子表的开始为0，确保不会受到前面的影响
                // Loads the category's own table only to count its columns into iSiteAll; the
                // table name comes from the settings and is concatenated into the SQL text.
                strCmmText = "SELECT * FROM " + Dwgc.JJcxSetting.ListJjcxLb[i_spec].szTableName;
                OleDbCommand objCmOneRecord = new OleDbCommand();
                objCmOneRecord.Connection = connDwgc;
                objCmOneRecord.CommandText = strCmmText;
                DataTable dtOneRecordTemp = new DataTable();
                dtOneRecordTemp.Load(objCmOneRecord.ExecuteReader());
                iSiteAll = dtOneRecordTemp.Columns.Count;//子表全部字段数 
                strTemp = Dwgc.JJcxSetting.ListJjcxLb[i_spec].szFldsArr;  //记数变化后的字段数组
                //这里开始修改当为动态季差时候循环
                DateTime? start = SelectStartDate;
                DateTime? end = SelectEndDate;
                // szFldsArr is a space-separated list of year-month numbers. The loop runs one
                // fewer time than the number of split pieces, so with a trailing space every token
                // is checked, and without one the last token is not. Afterwards strTemp holds
                // whatever follows the last consumed space.
                for (i = 1; i < Dwgc.JJcxSetting.ListJjcxLb[i_spec].szFldsArr.Split(' ').Length; i++)
                {
                    iPosTemp = strTemp.IndexOf(' ');
                    // Both bounds are compared as year*100+month integers and are inclusive, so a
                    // start in month 3 of year Y accepts tokens from Y*100+3 upward.
                    if (Convert.ToInt32(strTemp.Substring(0, iPosTemp)) >= start.Value.Year * 100 + start.Value.Month && Convert.ToInt32(strTemp.Substring(0, iPosTemp)) <= end.Value.Year * 100 + end.Value.Month)
                        iSite = iSite + 1;//因为第一列不保存价格，除以2可得到实际的价格个数
                    strTemp = strTemp.Substring(iPosTemp + 1);
                }
                EnumFYLb szlb = EnumFYLb.TJ;
                EnumFYLb szlbJzfy = EnumFYLb.TJ;
                // Maps the specialty name to the fee category. 管道 and 城轨工程 both map to GD, and an
                // unknown name is reported and keeps the TJ default.
                switch (Dwgc.JJcxSetting.ListJjcxLb[i_spec].szSpec)
                {
                    case "土建":
                        szlb = EnumFYLb.TJ;
                        szlbJzfy = EnumFYLb.TJ;
                        break;
                    case "管道":
                        szlb = EnumFYLb.GD;
                        szlbJzfy = EnumFYLb.GD;
                        break;
                    case "市政":
                        szlb = EnumFYLb.SZ;
                        szlbJzfy = EnumFYLb.SZ;
                        break;
                    case "园林":
                        szlb = EnumFYLb.YL;
                        szlbJzfy = EnumFYLb.YL;
                        break;
                    case "公路工程":
                        szlb = EnumFYLb.GL;
                        szlbJzfy = EnumFYLb.GL;
                        break;
                    case "铁路":
                        szlb = EnumFYLb.TL;
                        szlbJzfy = EnumFYLb.TL;
                        break;
                    case "城轨工程":
                        szlb = EnumFYLb.GD;
                        szlbJzfy = EnumFYLb.GD;
                        break;
                    case "水利":
                        szlb = EnumFYLb.SL;
                        szlbJzfy = EnumFYLb.SL;
                        break;
                    case "民航":
                        szlb = EnumFYLb.MH;
                        szlbJzfy = EnumFYLb.MH;
                        break;
                    case "无损检查(探伤检测试验)":
                        szlb = EnumFYLb.WSJCTSJCSY;
                        szlbJzfy = EnumFYLb.WSJCTSJCSY;
                        break;
                    case "定额测定":
                        szlb = EnumFYLb.DECD;
                        szlbJzfy = EnumFYLb.DECD;
                        break;
                    default:
                        DataExchangeCallBack?.Invoke(new HandleCallbackEventArgs()
                        {
                            ProgressMessage = "文件中的专业代码：[" + Dwgc.JJcxSetting.ListJjcxLb[i_spec].szSpec + "],系统中缺少必要的对应关系，请联系公司技术支持",
                            ProgressError = true,

                        });
                        break;
                }
                //20170601修改动态季差，强制转成了当季
                ZaoJia_De_Jjcx De_jjcx_ys = new ZaoJia_De_Jjcx((start.Value.Year + (start.Value.Month.ToString().Length == 1 ? "0" + start.Value.Month.ToString() : start.Value.Month.ToString())),
                strTemp, false, szlb, concede_dm[i_spec], Dwgc.JJcxSetting.ListJjcxLb[i_spec].szTableName, Dwgc.BaseType);
                De_jjcx_ys.strContent = Dwgc.JJcxSetting.strContent;
                De_jjcx_ys.strTableName = Dwgc.JJcxSetting.ListJjcxLb[i_spec].szTableNameName;//专业数据表的表名翻译
                De_jjcx_ys.IsJclDefault = DEProcess.IsJclJJDate;
                De_jjcx_ys.szLb = szlb;
                De_jjcx_ys.strInfo = Dwgc.JJcxSetting.ListJjcxLb[i_spec].ipathen;
                //生成记录源
                DataRow dRowOne = tableJjcx.Select("专业 = " + concede_dm[i_spec])[0];
                DataRow[] dRow1;
                // The three sheet-type bases take every specialty row. Other bases take only the
                // rows whose dm equals this category's specialty name, and a category with none is
                // skipped.
                if (Dwgc.BaseType == "JCBSHEET" || Dwgc.BaseType == "CSPBSHEET" || Dwgc.BaseType == "GZPBSHEET")
                    dRow1 = tableJsJjcxZy.Select("");
                else
                    dRow1 = tableJsJjcxZy.Select("dm = '" + concede_spec[i_spec] + "'");
                if (dRow1.Length == 0) continue;
                string strsvrcbh = "";
                string strZy, strYear;
                foreach (DataRow row1 in dRow1)
                {
                    strsvrcbh = "";
                    //满足此条件该专业的调价才进行循环
                    DataRow[] dRow;
                    // Price rows are selected per specialty row, and both filters require lbzybh
                    // to equal name. For a dm starting with 9, the filter also requires lbpb 1 and
                    // uses name modulo 1000 as bd类型; otherwise it uses name modulo 1000000. A name
                    // of 123004567 therefore looks for bd类型 567 or 4567.
                    if (Dwgc.BaseType == "JCBSHEET" || Dwgc.BaseType == "CSPBSHEET" || Dwgc.BaseType == "GZPBSHEET")
                        dRow = tableJcsjbJjcx.Select("");
                    else
                    {
                        strZy = row1["dm"].ToString();
                        if (strZy.Substring(0, 1) == "9")
                            dRow = tableJcsjbJjcx.Select("lbpb=" + 1 + " and bd类型 = " + Convert.ToInt32(row1["name"]) % 1000 + " and lbzybh = " + Convert.ToInt32(row1["name"]));
                        else
                            dRow = tableJcsjbJjcx.Select("bd类型 = " + Convert.ToInt32(row1["name"]) % 1000000 + " and lbzybh = " + Convert.ToInt32(row1["name"]));
                    }
                    foreach (DataRow row in dRow)
                    {
                        // Each matched price row must have a definition row for its bd类型, or
                        // indexing [0] throws. Their bracket numbers are joined with hyphens in
                        // row order, so 3 and 7 give "3-7".
                        DataRow cSvrcbhFeld = tableFyDefine.Select("与差价数据的关联序号 = " + Convert.ToInt32(row["bd类型"]))[0];
                        if (string.IsNullOrEmpty(strsvrcbh))
                            strsvrcbh = cSvrcbhFeld["先序行的中括号内数字"].ToString();
                        else
                            strsvrcbh = strsvrcbh + "-" + cSvrcbhFeld["先序行的中括号内数字"];
                    }

                    strZy = row1["name"].ToString();
                    int Level = Convert.ToInt32(row1["Level"]);
                    int OldIndex = Convert.ToInt32(row1["index"]);
                    strYear = row1["dm"].ToString();  //专业的差价年度
                    // dRowOne.AsDataRow() yields the category object that receives the name,
                    // bracket list and external fields; every specialty row in this loop writes
                    // into that same object.
                    ZaoJia_DE_Jjcxzy jjcxzyLb = dRowOne.AsDataRow() as ZaoJia_DE_Jjcxzy;
                    // The first character of name selects the label: 9 defers to the second
                    // character, 1 gives 补缺, and anything else skips the row entirely, leaving
                    // strSvrcbh and ExternalFields untouched for it.
                    switch (strZy.Substring(0, 1))
                    {
                        //方括号内第一个数取9时为规费，安装费用集体切换
                        case "9":
                            // Under 9, a second character of 0 parses the rest as a number to
                            // choose among named items, so name 9003 gives 3 and 增值税进项税. Second
                            // characters 1 to 9 choose a fixed label directly.
                            switch (strZy.Substring(1, 1))
                            {
                                case "0":
                                    string szDefinedName = "";
                                    try
                                    {
                                        // A non-numeric remainder makes Convert.ToInt32 throw, and
                                        // the empty catch swallows it. The label then keeps its
                                        // previous value, as it also does for numbers that have no
                                        // case.
                                        switch (Convert.ToInt32(strZy.Substring(2)))
                                        {
                                            case 2:
                                                szDefinedName = "规费";
                                                jjcxzyLb.szDefinedName = "规费";
                                                break;
                                            case 3:
                                                szDefinedName = "增值税进项税";
                                                jjcxzyLb.szDefinedName = "增值税进项税";
                                                break;
                                            case 5:
                                                szDefinedName = "材料运杂费";
                                                jjcxzyLb.szDefinedName = "材料运杂费";
                                                break;
                                            case 6:
                                                szDefinedName = "材料采保费";
                                                jjcxzyLb.szDefinedName = "材料采保费";
                                                break;
                                            case 7:
                                                szDefinedName = "猪腿肉属性";
                                                jjcxzyLb.szDefinedName = "猪腿肉属性";
                                                break;
                                            case 8:
                                                szDefinedName = "其他猪肉属性";
                                                jjcxzyLb.szDefinedName = "其他猪肉属性";
                                                break;
                                            case 9:
                                                szDefinedName = "牛肉属性";
                                                jjcxzyLb.szDefinedName = "牛肉属性";
                                                break;
                                            case 10:
                                                szDefinedName = "羊肉属性";
                                                jjcxzyLb.szDefinedName = "羊肉属性";
                                                break;
                                            case 11:
                                                szDefinedName = "腿肉属性";
                                                jjcxzyLb.szDefinedName = "腿肉属性";
                                                break;
                                            case 12:
                                                szDefinedName = "土地开垦场地费用";
                                                jjcxzyLb.szDefinedName = "土地开垦场地费用";
                                                break;
                                            case 13:
                                                szDefinedName = "建筑场地租赁费";
                                                jjcxzyLb.szDefinedName = "建筑场地租赁费";
                                                break;
                                            case 14:
                                                szDefinedName = "市政概算间接费";
                                                jjcxzyLb.szDefinedName = "市政概算间接费";
                                                break;
                                            case 15:
                                                szDefinedName = "模板费";
                                                jjcxzyLb.szDefinedName = "模板费";
                                                break;
                                            case 16:
                                                szDefinedName = "矿山环保费";
                                                jjcxzyLb.szDefinedName = "矿山环保费";
                                                break;
                                            case 17:
                                                szDefinedName = "机械作业费";
                                                jjcxzyLb.szDefinedName = "机械作业费";
                                                break;
                                            case 18:
                                                szDefinedName = "水电费";
                                                jjcxzyLb.szDefinedName = "水电费";
                                                break;
                                            case 21:
                                                szDefinedName = "矿山维检费";
                                                jjcxzyLb.szDefinedName = "矿山维检费";
                                                break;
                                            case 22:
                                                szDefinedName = "通信车/船使用费";
                                                jjcxzyLb.szDefinedName = "通信车/船使用费";
                                                break;
                                            case 23:
                                                szDefinedName = "潜水器使用费";
                                                jjcxzyLb.szDefinedName = "潜水器使用费";
                                                break;
                                            case 24:
                                                szDefinedName = "软土地基钻孔机械使用费";
                                                jjcxzyLb.szDefinedName = "软土地基钻孔机械使用费";
                                                break;
                                            case 25:
                                                szDefinedName = "综合补差";
                                                jjcxzyLb.szDefinedName = "综合补差";
                                                break;
                                            case 26:
                                                szDefinedName = "羊毛毯";
                                                jjcxzyLb.szDefinedName = "羊毛毯";
                                                break;
                                            case 27:
                                                szDefinedName = "硅酸铝纤维毯";
                                                jjcxzyLb.szDefinedName = "硅酸铝纤维毯";
                                                break;
                                            case 28:
                                                szDefinedName = "离心玻璃棉毯";
                                                jjcxzyLb.szDefinedName = "离心玻璃棉毯";
                                                break;
                                            case 29:
                                                szDefinedName = "规则毯";
                                                jjcxzyLb.szDefinedName = "规则毯";
                                                break;
                                            case 30:
                                                szDefinedName = "甲醛树脂酯";
                                                jjcxzyLb.szDefinedName = "甲醛树脂酯";
                                                break;
                                            case 31:
                                                szDefinedName = "农民工工资";
                                                jjcxzyLb.szDefinedName = "农民工工资";
                                                break;
                                            case 32:
                                                szDefinedName = "缸板";
                                                jjcxzyLb.szDefinedName = "缸板";
                                                break;
                                            case 33:
                                                szDefinedName = "文物施工费";
                                                jjcxzyLb.szDefinedName = "文物施工费";
                                                break;
                                            case 34:
                                                szDefinedName = "工具器具购置费";
                                                jjcxzyLb.szDefinedName = "工具器具购置费";
                                                break;
                                            case 35:
                                                szDefinedName = "上板率";
                                                jjcxzyLb.szDefinedName = "上板率";
                                                break;
                                            case 36:
                                                szDefinedName = "自来水";
                                                jjcxzyLb.szDefinedName = "自来水";
                                                break;
                                            case 42:
                                                szDefinedName = "脚手架";
                                                jjcxzyLb.szDefinedName = "脚手架";
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    break;
                                case "1":
                                    jjcxzyLb.szDefinedName = "规费";
                                    break;
                                case "2":
                                    jjcxzyLb.szDefinedName = "消防费";
                                    break;
                                case "3":
                                    jjcxzyLb.szDefinedName = "人工费";
                                    break;
                                case "4":
                                    jjcxzyLb.szDefinedName = "材料密度";
                                    break;
                                case "5":
                                    jjcxzyLb.szDefinedName = "碱式碳酸镁";
                                    break;
                                case "6":
                                    jjcxzyLb.szDefinedName = "石棉硅藻土";
                                    break;
                                case "7":
                                    jjcxzyLb.szDefinedName = "防腐蚀托板";
                                    break;
                                case "8":
                                    jjcxzyLb.szDefinedName = "红土";
                                    break;
                                case "9":
                                    jjcxzyLb.szDefinedName = "复合紧箍套管";
                                    break;
                            }
                            break;
                        case "1":
                            jjcxzyLb.szDefinedName = "补缺";
                            break;
                        default:
                            continue;
                    }
                    jjcxzyLb.strSvrcbh = strsvrcbh;
                    // ExternalFields is sized from the month count computed for this category
                    // before the loop.
                    jjcxzyLb.ExternalFields = new OleDbField[iSite];
                    //开始给外部字段的每一个元素新建对象
                    for (iSite = 0; iSite < iSiteAll - 1; iSite++)
                        jjcxzyLb.ExternalFields[iSite] = new OleDbField();

                    // A three-character name gets a 0 inserted after its first character, so 912
                    // becomes 9012.
                    string strZyMark = strZy;
                    if (strZy.Length == 3)
                        strZyMark = strZy.Substring(0, 1) + "0" + strZy.Substring(1);//第二位补0和外部数据匹配
                    iSite = 0;
                }
            }
        }
    }
}
