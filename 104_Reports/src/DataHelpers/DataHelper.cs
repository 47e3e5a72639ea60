/*
 * Shared helpers for report generation: XPath lookups on the cached XML document, OLE DB queries
 * on the cached connection, opening a zlib-compressed Access database, and merging or deleting PDF
 * files. OpenCompressedDatabase stores the decompressed path and the opened connection in
 * GlobalCache. QueryScalar and QueryTable read that connection, so they need it to have been
 * opened first. CloseConnection closes it afterwards.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Data;
using DelSole.DotZLibCompressor;


namespace DataHelpers
{
    using DotZLib = DelSole.DotZLibCompressor.DotZLib;
    internal class DataHelper
    {
   
        public static XmlNode SelectXmlNode(GlobalCache globalCache,string path)
        {
            return globalCache.xmlDoc.SelectSingleNode(path);
        }
        public static XmlNodeList SelectXmlNodes(GlobalCache globalCache, string path)
        {
            return globalCache.xmlDoc.SelectNodes(path);
        }
        public static string QueryScalar(GlobalCache globalCache, string CommandText)
        {

            // The command uses whatever connection GlobalCache holds, so OpenCompressedDatabase
            // must already have set and opened it.
            OleDbCommand oc = globalCache.Conn.CreateCommand();
            oc.CommandText = CommandText;
            object returnobj = oc.ExecuteScalar();
            // A query returning no rows yields null and becomes an empty string; a DBNull first
            // cell also ends as an empty string through ToString.
            if ( returnobj == null ) return "";
            else return returnobj.ToString();
        }

        public static DataTable QueryTable(GlobalCache globalCache, string CommandText)
        {
           
            OleDbCommand oc = globalCache.Conn.CreateCommand();
            oc.CommandText = CommandText;
            OleDbDataAdapter da = new OleDbDataAdapter();
            da.SelectCommand = oc;
			  DataTable dt = new DataTable();	
            // Fill opens and closes the connection itself only if it is closed; an already open
            // connection stays open.
            da.Fill(dt);
            return dt;
        }

        public static void OpenCompressedDatabase(GlobalCache globalCache,string strPath)
        {
            // A path with no backslash makes LastIndexOf return -1 and Substring throw before
            // anything is decompressed.
            string strDir = strPath.Substring(0, strPath.LastIndexOf("\\"));
            // The extension is appended to the full path, so "C:\\data\\bid" decompresses to
            // "C:\\data\\bid.mdb" beside the source, overwriting any earlier copy.
            string strMdbFile = strPath + ".mdb";
            DotZLib.Decompress(strPath, strMdbFile);

            globalCache.mdbPath = strMdbFile;
            globalCache.Conn = new OleDbConnection();
            globalCache.Conn.ConnectionString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;DATA SOURCE=" + strMdbFile + ";";   // 实际上是mde文件，用mdb方式打开
            globalCache.Conn.Open();

        }
        public static void CloseConnection(GlobalCache globalCache)
        {

            // Guards against calling this before any database was opened.
            if (globalCache.Conn != null)
                globalCache.Conn.Close();

        }
        public static string NormalizeEmpty( string a )
        {
            // Only the exact string "-" is mapped to empty; every other value, including null, is
            // returned unchanged.
            return a == "-" ?"" :a;
        }
        public static void MergePdfFiles(string[] files, string newFile)
        {
            PdfReader pr;

            Document doc = new Document();
            PdfWriter wt = PdfWriter.GetInstance(doc, new FileStream(newFile, FileMode.Create));
            doc.Open();
            PdfContentByte cb = wt.DirectContent;
            PdfImportedPage pdfpage;

            // Pages keep the order of the array, file by file; iTextSharp numbers pages from 1.
            for (int v = 0; v < files.Length; v++)
            {
                pr = new PdfReader(files[v]);
                int n = pr.NumberOfPages;
                for (int j = 1; j <= n; j++)
                {
                    // Every imported page gets its own page of the default document size and is
                    // drawn at the origin, with no scaling.
                    doc.NewPage();
                    pdfpage = wt.GetImportedPage(pr, j);
                    cb.AddTemplate(pdfpage, 0, 0);
                }
                // Releasing the reader after its pages are copied keeps memory from growing with
                // each merged file.
                wt.FreeReader(pr);
                pr.Close();
            }

            // Closing the document finishes writing the merged file.
            doc.Close();
        }
        public static void DeleteFiles(string[] files)
        {
            for (int i = 0; i < files.Length; i++)
            {
                // Missing paths are skipped rather than raising an error.
                if (File.Exists(files[i]))
                {
                    File.Delete(files[i]);
                }
            }
        }
    }
}
