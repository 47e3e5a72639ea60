/*
 * Loads plug-in assemblies by file path and builds initialized plug-in objects from them. Callers
 * set Log, call Init with the bin and area folders, then use the Get methods. Each factory creates
 * an instance of a type that Init resolved, calls its Initial with areaFolder and Log, and returns
 * null when Initial reports false. Assemblies are cached in a static dictionary keyed by full
 * path, so every Handle that loads the same path gets the same Assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace DataBaseInterFace
{
    public class Handle
    {
        /// <summary>
        /// Guarded by lock(dicAss) in GetAssembly; it holds only assemblies that loaded, not failed
        /// paths.
        /// </summary>
        static Dictionary<string, Assembly> dicAss = new Dictionary<string, Assembly>();
        private string binFolder;
        public string areaFolder;
        public ClassLog Log;
        Type tp_zb;
        Type tp_tb;
        Type tp_qb;
        Type tp_pdf;
        public string[] ArrOtherPdfPath;


        /// <summary>
        /// Static, so the latest Init on any Handle instance decides its value.
        /// </summary>
        public static Type tp_extend;

        public bool Init(string _binfolder, string _areaFolder)
        {
            try
            {
                binFolder = _binfolder;
                areaFolder = _areaFolder;
                string file_zb = "Alvorio.ImportDB.dll";
                string file_qb = "Alvorio.QingBiao.dll";
                string file_pdf = "Alvorio.CreatePdf.dll";
                string extend = "ExtendCheck.dll";

                #region core
                // These assignments replace the names above, so only the _Core file names are
                // loaded.
                file_zb = "Alvorio.ImportDB_Core.dll";
                file_qb = "Alvorio.QingBiao_Core.dll";
                file_pdf = "Alvorio.CreatePdf_Core.dll";
                extend = "ExtendCheck.dll";
                #endregion

                var ass = GetAssembly(Path.Combine(_binfolder, file_zb));
                if (ass == null)
                {
                    // A missing plug-in is logged and Init still returns true; the matching Type
                    // fields stay null.
                    Log.WriteLog(file_zb + "未加载");
                }
                else
                {
                    tp_zb = ass.GetType("Alvorio.Import.ZBImport");
                    tp_tb = ass.GetType("Alvorio.Import.TBImport");
                }
                ass = GetAssembly(Path.Combine(_binfolder, file_qb));
                if (ass == null)
                {
                    Log.WriteLog(file_qb + "未加载");
                }
                else
                {
                    tp_qb = ass.GetType("Alvorio.QingBiao.QingBiao");
                }


                ass = GetAssembly(Path.Combine(_binfolder, file_pdf));
                if (ass == null)
                {
                    Log.WriteLog(file_pdf + "未加载");
                }
                else
                {
                    tp_pdf = ass.GetType("Alvorio.CreatePdf.CreatePdf");
                }

                // The extension assembly is read from the area folder, not the bin folder.
                var path_extend = Path.Combine(areaFolder, extend);
                if (File.Exists(path_extend))
                {
                    ass = GetAssembly(path_extend);
                    if (ass == null)
                    {
                        Log.WriteLog(extend + "未加载");
                    }
                    else
                    {
                        tp_extend = ass.GetType("Extend.ExtendCheck");
                    }
                }
                else
                {
                    // With no extension file, tp_extend is set to typeof(int) instead of null; if
                    // the file exists but does not load, the previous value stays.
                    tp_extend = typeof(int);
                }
                return true;
            }

            catch (Exception _ex)
            {
                // Only an exception, such as a file that is not a valid assembly, makes Init
                // return false.
                Log.WriteLog("初始化失败：");
                Log.WriteLog(_ex);
                return false;
            }
        }


        /// <summary>
        /// 确保加载的唯一性
        /// </summary>
        /// <param name="pathname"></param>
        /// <returns></returns>
        private Assembly GetAssembly(string pathname)
        {
            lock (dicAss)
            {
                if (dicAss.ContainsKey(pathname))
                {
                    return dicAss[pathname];
                }

                if (!File.Exists(pathname))
                {
                    // A missing file is not cached, so a later call for the same path tries again.
                    return null;
                }
                Log.WriteLog("DLL仅加载一次:" + pathname);
                // Loading from a byte array means the load itself does not keep the file on disk
                // open.
                var ass = Assembly.Load(File.ReadAllBytes(pathname));
                dicAss.Add(pathname, ass);
                return ass;
            }
        }

        /// <summary>
        /// 根据config的配置选择实现
        /// </summary>
        /// <returns></returns>
        public IXml2Memery GetXml2Mem()
        {
            var import = new Alvorio.ImportMem.Import();
            if (import.Initial(areaFolder, Log))
            {
                // An empty ClassName keeps the default Import. Otherwise the named type must exist
                // in this assembly, have a public parameterless constructor and derive from
                // Import, because it replaces the default.
                if (!string.IsNullOrEmpty(import.ClassName))
                {
                    import = Assembly.GetExecutingAssembly().GetType(import.ClassName).GetConstructor(new Type[] { }).Invoke(null) as Alvorio.ImportMem.Import;
                    // The replacement is initialized again, so both Initial calls must succeed for
                    // a non-null result.
                    if (import.Initial(areaFolder, Log))
                    {
                        return import;
                    }
                }
                else
                {
                    return import;
                }
            }

            return null;
        }


        /// <summary>
        /// 根据类实例独立配置文件
        /// </summary>
        /// <param name="iszb"></param>
        /// <returns></returns>
        public IImport GetMem2Db(bool iszb)
        {
            IImport importdb;
            if (iszb)
            {
                // Needs Init to have resolved tp_zb or tp_tb; the type needs a public
                // parameterless constructor and must implement IImport and IInit.
                importdb = tp_zb.GetConstructor(new Type[] { }).Invoke(null) as IImport;
            }
            else
            {
                importdb = tp_tb.GetConstructor(new Type[] { }).Invoke(null) as IImport;
            }
            if ((importdb as IInit).Initial(areaFolder, Log))
            {
                return importdb;
            }
            return null;
        }


        public IQingBiao GetQingBiao()
        {
            // Same rules as GetMem2Db: Init must have set tp_qb, and the new instance must pass
            // Initial.
            IQingBiao qingbiao = tp_qb.GetConstructor(new Type[] { }).Invoke(null) as IQingBiao;
            if ((qingbiao as IInit).Initial(areaFolder, Log))
            {
                return qingbiao;
            }
            return null;
        }

        public ICreatePdf GetCreatePdf()
        {
            ICreatePdf pdf = tp_pdf.GetConstructor(new Type[] { }).Invoke(null) as ICreatePdf;
            if ((pdf as IInit).Initial(areaFolder, Log))
            {
                return pdf;
            }
            return null;
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Handles only requests whose name starts with DataBaseInterFace, by loading
            // DataBaseInterFace.dll from binFolder; any other name returns null so resolution goes
            // on.
            if (args.Name.StartsWith("DataBaseInterFace"))
            {
                var assembly = Assembly.LoadFile(Path.Combine(binFolder, "DataBaseInterFace.dll"));
                Log.WriteLog("Resolve加载");
                return assembly;
            }
            return null;
        }


    }
}
