/*
 * Lazily loads a PDF signature component from a DLL under the executable's folder, choosing the
 * concrete class by a name taken from MessageObject.DetectionContext. It also copies a PDF into a
 * data subfolder under a fresh unique name, leaving the source file untouched.
 */
using Alvorio.ZTB.WebControls.EpDocShowCtl;
// using IPCCheckServer.Common;  (a namespace declared nowhere; nothing in this file uses it)
using System;
using System.IO;
using System.Reflection;

namespace IPCCheckServer.SignCheck
{
    public class SignControl
    {
        private static IPdf m_Instance;

        public static IPdf Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Only the first access loads the assembly. If the named type is missing, the
                // exception is thrown and nothing is cached, so the next access tries again.
                if (m_Instance == null)
                {

                    Assembly a = Assembly.LoadFrom(System.Windows.Forms.Application.StartupPath + "\\Dll\\Alvorio.ZTB.WebControls.dll");
                    string typeName = MessageObject.DetectionContext.Instance.SignatureCheckType;


                    // The setting is appended to a fixed namespace: a value of "PdfSign" looks up
                    // Alvorio.ZTB.WebControls.EpDocShowCtl.PdfSign.
                    string types = "Alvorio.ZTB.WebControls.EpDocShowCtl." + typeName;
                    Type assemblyType = a.GetType(types);

                    if (assemblyType != null)
                    {
                        // If the type exists but does not implement IPdf, the "as" cast gives
                        // null, which is returned, and creation repeats on the next access.
                        m_Instance = Activator.CreateInstance(assemblyType) as IPdf;
                    }
                    else
                    {
                        throw new Exception("未找到控件类，无法初始化签章组件");
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// 拷贝签章的pdf文件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CopyPDFFile(string dicPath, string fileName)
        {

            string desFile = Path.Combine(dicPath, fileName);
            // The copy goes beside the source file's own directory, not dicPath, so a fileName
            // containing subfolders also moves where data\ is created.
            FileInfo fi = new FileInfo(desFile);
            if (!Directory.Exists(fi.DirectoryName))
                Directory.CreateDirectory(fi.DirectoryName);
            MessageObject.Bizlogic.FileOpi.CreateDir(fi.DirectoryName + "\\data\\", false);
            // A new GUID name per call keeps repeated copies of the same file from overwriting one
            // another; File.Copy throws if desFile does not exist.
            string newfile = fi.DirectoryName + "\\data\\" + Guid.NewGuid().ToString() + ".pdf";
            File.Copy(desFile, newfile);
            return newfile;
        }
    }
}
