/*
 * Static helpers that work on a shared cache object: XPath lookups on its loaded XML document, OLE
 * DB queries over its connection, and file and PDF utilities. OpenDatabase has to run before the
 * query methods, because it sets the connection and working-copy path they rely on. CloseDatabase
 * closes that connection if one was set. MergePdfFiles joins PDFs page by page into one output
 * file, and DeleteFiles removes whichever listed files exist.
 */
using System;
using Microsoft.CSharp;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data.OleDb;
using ElvaLio.Properties;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace PdfToolkit
{
	internal class DocumentHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlNode SelectXmlNode(ElvaLio.GlobalCache cache, string xpath) {
			return cache.xmlDoc.SelectSingleNode(xpath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlNodeList SelectXmlNodes(ElvaLio.GlobalCache cache, string xpath) {
			return cache.xmlDoc.SelectNodes(xpath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ExecuteScalarQuery(ElvaLio.GlobalCache cache, string sql) {
			OleDbCommand command = cache.Conn.CreateCommand();
			command.CommandText = sql;
			object result = command.ExecuteScalar();
			// A query that returns no rows gives null, which becomes an empty string so callers
			// always get a string; a database NULL comes back as DBNull, whose text is also empty.
			if (result == null)return "";
			return result.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DataTable QueryDataTable(ElvaLio.GlobalCache cache, string sql) {
			OleDbCommand command = cache.Conn.CreateCommand();
			command.CommandText = sql;
			OleDbDataAdapter adapter = new OleDbDataAdapter();
			adapter.SelectCommand = command;
			DataTable table = new DataTable();
			adapter.Fill(table);
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void OpenDatabase(ElvaLio.GlobalCache cache, string path) {
			string directory = path.Substring(0, path.LastIndexOf(StringTable.NmD1veGBgr(40418)));
			string workingPath = path + StringTable.NmD1veGBgr(187006);
			// The source is decompressed into a separate working copy; if decompression throws,
			// the file is copied unchanged instead, overwriting any earlier working copy, so the
			// connection only ever opens the copy.
			try {
				DelSole.DotZLibCompressor.DotZLib.Decompress(path, workingPath);
			} catch (System.Exception) {
				System.IO.File.Copy(path, workingPath, true);
			}
			cache.mdbPath = workingPath;
			cache.Conn = new OleDbConnection();
			cache.Conn.ConnectionString = StringTable.NmD1veGBgr(187018) + workingPath + StringTable.NmD1veGBgr(187112);
			cache.Conn.Open();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CloseDatabase(ElvaLio.GlobalCache cache) {
			if (cache.Conn != null)cache.Conn.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string NormalizeEmpty(string value) {
			// Values equal to the looked-up marker text become empty; every other value, null
			// included, is returned unchanged.
			return value == StringTable.NmD1veGBgr(408) ? "" : value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void MergePdfFiles(string[] sourceFiles, string outputFile) {
			PdfReader reader;
			Document document = new Document();
			PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(outputFile, FileMode.Create));
			document.Open();
			PdfContentByte content = writer.DirectContent;
			PdfImportedPage page;
			for (int fileIndex = 0; fileIndex < sourceFiles.Length; fileIndex++) {
				reader = new PdfReader(sourceFiles[fileIndex]);
				// Reader pages are numbered from 1; each source page gets a fresh output page and
				// is drawn at its origin, so sources of 3 and 2 pages give 5 output pages.
				for (int pageCount = reader.NumberOfPages, pageNumber = 1; pageNumber <= pageCount; pageNumber++) {
					document.NewPage();
					page = writer.GetImportedPage(reader, pageNumber);
					content.AddTemplate(page, 0f, 0f);
				}
				// The reader's imported data is flushed to the output before the reader is closed
				// and the next source opened.
				writer.FreeReader(reader);
				reader.Close();
			}
			// Closing the document writes the finished PDF to the output stream.
			document.Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteFiles(string[] files) {
			for (int i = 0; i < files.Length;i++ ) {
				// Paths that don't exist are skipped, so missing files are not an error.
				if (File.Exists(files[i])) {
					File.Delete(files[i]);
				}
			}
		}
	}
}
