/*
 * Extends Welrimex with two importers that take raw tender or bid files and convert them to XML in
 * tempDir. They do this by calling ElvaLio.TELLANOCreate.ConvertToXMLQD through reflection on
 * assElvaLio. The XML is then passed to the inherited ImportZBXml or ImportTBXml. Each importer
 * writes to a fixed file name, zb.xml or tb.xml, and reports any failure as false after logging
 * it.
 */
using PririNia.Model;
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace PririNia.QingBiao
{
    /// <summary>
    /// 定义视图模型
    /// </summary>
    public class WelrimexViewModel : Welrimex
    {
        /// <summary>
        /// Converts the tender files to zb.xml in the temp folder through
        /// TELLANOCreate.ConvertToXMLQD, loaded by reflection, then imports that XML. Any error is
        /// logged, shown, and returns false.
        /// </summary>
        public bool ImportZBEco(string[] filesJszb)
        {
            try
            {
                FileInfo file = new FileInfo(Path.Combine(tempDir.FullName, "zb.xml"));
                // Deleting first means the file imported below can only be the one written by this
                // conversion, not one left from an earlier run.
                if (file.Exists) file.Delete(); 

                // A missing type or method makes GetType or GetMethod return null, and the
                // resulting exception lands in the catch. Exceptions thrown inside ConvertToXMLQD
                // arrive wrapped in TargetInvocationException, so the logged message is the
                // wrapper's.
                Type type = assElvaLio.GetType("ElvaLio.TELLANOCreate");
                var obj = assElvaLio.CreateInstance("ElvaLio.TELLANOCreate");

                type.GetMethod("ConvertToXMLQD").Invoke(obj, new object[] { "ZB", filesJszb, -1, file.FullName });

                return ImportZBXml(file.FullName);
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog(ex.Message.ToString());
                MessageBox.Show(Application.Current.MainWindow, "导入招标文件错误", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
        }      

        public bool ImportTBEco(string[] filesJstb)
        {
            try
            {
                // ztbIndex is the position of the first file ending in zj.jstb, ignoring case.
                // With none it equals the array length: {a.jstb, b_zj.jstb} gives 1, and {a.jstb,
                // c.jstb} gives 2.
                int ztbIndex = 0; for (; ztbIndex < filesJstb.Length; ztbIndex++) { if (filesJstb[ztbIndex].EndsWith("zj.jstb", StringComparison.CurrentCultureIgnoreCase)) { break; } }

                FileInfo file = new FileInfo(Path.Combine(tempDir.FullName, "tb.xml"));
                if (file.Exists) file.Delete();

                Type type = assElvaLio.GetType("ElvaLio.TELLANOCreate");
                var obj = assElvaLio.CreateInstance("ElvaLio.TELLANOCreate");

                type.GetMethod("ConvertToXMLQD").Invoke(obj, new object[] { "TB", filesJstb, ztbIndex, file.FullName });

                // Mode 0 imports as the bid; CallWelrimexXmlNew uses mode 1 for the control price.
                return ImportTBXml(file.FullName, 0);
            }
            catch (Exception ex)
            {
                GlobalZaoJia.WriteLog(ex.Message.ToString());
                MessageBox.Show(Application.Current.MainWindow, "导入投标文件错误", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return false;
            }
        }
    }
}
