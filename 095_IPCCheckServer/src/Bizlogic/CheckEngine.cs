/*
 * Finds check classes by reflection and runs their Check or Repair by short class name, keeping
 * one instance per name. GetCheckList scans the assembly that defines CheckBase and returns one
 * table row per listed check. AutoCheck and AutoRepair share one static instance cache, so an
 * object created by either is reused by the other. Both methods catch every exception, log it and
 * return a ChkMsg, so callers get a result object rather than an exception.
 */
using IPCCheckServer.CheckBizlogic;
using log4net;
using MessageObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace IPCCheckServer.Bizlogic
{
    public class CheckEngine : IDisposable
    {
        /// <summary>
        /// Keyed by full class name and static, so it is shared by every caller of AutoCheck and
        /// AutoRepair.
        /// </summary>
        private static Dictionary<string, ICheck> checkJobCache = new Dictionary<string, ICheck>();
        private static CheckEngine m_CheckEngine = null;
        private CheckEngine() { }
        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards.
        /// </summary>
        public static CheckEngine Instance() 
        {
            if (m_CheckEngine == null)
            {
                m_CheckEngine = new CheckEngine();
            }
            return m_CheckEngine;
        }


        public static DataTable GetCheckList()
        {
            var tp = typeof(CheckBase);
            Assembly ass = Assembly.GetAssembly(tp);
            DataTable dt = new DataTable();
            dt.TableName = "IPCCheckServer.Bizlogic.CheckEngine.GetCheckList";
            dt.Columns.Add("DllFile", typeof(string));
            dt.Columns.Add("GName", typeof(string));
            dt.Columns.Add("Des_CN", typeof(string));
            dt.Columns.Add("Xh", typeof(int));
            foreach (Type type in ass.GetTypes())
            {
                // Only direct subclasses of CheckBase qualify; a class deriving from another
                // subclass is skipped.
                if (type.BaseType!=tp)
                {
                    continue;
                }
                // Inherited attributes count as well, and only the first one found is read.
                object[] attrs = type.GetCustomAttributes(typeof(CheckMethodAttribute), true);

                if (attrs == null || attrs.Length <= 0)
                {
                    continue;
                }
                CheckMethodAttribute checkMethodAttr = attrs[0] as CheckMethodAttribute;
                // AreaFlag "0" passes false and any other value passes true; together with Des_CN,
                // this decides whether the check is listed.
                if (!DetectionContext.IsCheckDes_CN(!checkMethodAttr.AreaFlag.Equals("0"), checkMethodAttr.Des_CN))
                {
                    continue;
                }
                DataRow dr = dt.NewRow();
                // The DllFile column receives the type's full name.
                dr[0] = type.FullName;
                dr[1] = checkMethodAttr.GName;
                dr[2] = checkMethodAttr.Des_CN;
                dr[3] = checkMethodAttr.Xh;

                dt.Rows.Add(dr);
            }
            return dt;
        }
        public ChkMsg AutoCheck(ILog logger, string className, object state=null)
        {
            ChkMsg chkMsg = new ChkMsg();

            // A short name such as "X" becomes "IPCCheckServer.CheckBizlogic.X".
            string clsFullName = "IPCCheckServer.CheckBizlogic." + className;
            try
            {
                ICheck o = null;
                if (checkJobCache.ContainsKey(clsFullName))
                {
                    o = checkJobCache[clsFullName];
                }
                else
                {
                    // If no type with that name is found, Type.GetType returns null and
                    // CreateInstance throws, which lands in the catch below without caching
                    // anything.
                    o = Activator.CreateInstance(System.Type.GetType(clsFullName)) as CheckBase;
                    checkJobCache.Add(clsFullName, o);
                }
                
                chkMsg = o.Check(state);
            }
            catch (Exception ex)
            {
                // A failed check returns a new ChkMsg with rtnResut false.
                logger.Error("自动巡检出错:" + className, ex);
                ChkMsg ps_rtnMsg = new ChkMsg();
                ps_rtnMsg.rtnResut = false;
                return ps_rtnMsg;
            }

            return chkMsg;
        }
        public ChkMsg AutoRepair(ILog logger, string className, object param=null)
        {
            ChkMsg chkMsg = new ChkMsg();
            string clsFullName = "IPCCheckServer.CheckBizlogic." + className;
            try
            {
                ICheck o = null;
                if (checkJobCache.ContainsKey(clsFullName))
                {
                    o = checkJobCache[clsFullName];
                }
                else
                {
                    o = Activator.CreateInstance(System.Type.GetType(clsFullName)) as CheckBase;
                    checkJobCache.Add(clsFullName, o);
                }
                DateTime now = DateTime.Now;
                // Repair is reached through CheckBase.
                chkMsg = ((CheckBase)o).Repair(param);
                TimeSpan ts = DateTime.Now - now;
            }
            catch (Exception ex)
            {
                // Unlike AutoCheck, a failed repair returns the default ChkMsg created at the top,
                // with rtnResut left unset.
                logger.Error("自动修复出错：" + className, ex);
            }
            return chkMsg;
        }

        public void Dispose()
        {
            // Drops the shared cache reference for the whole process.
            checkJobCache = null;
        }
    }
}
