/*
 * Static helpers for report generation. They run XPath lookups and OleDb queries against the
 * document and connection held in a GlobalCache, unpack a compressed database file and open it,
 * and handle PDF and file chores. OpenCompressedDatabase must run before QueryScalarText or
 * QueryTable, because both build commands from cache.Conn, which it creates and opens.
 * CloseDatabase ends that session and tolerates a connection that was never created.
 * MergePdfFiles, DeleteFiles, SaveStreamToFile and IsZipFile work on paths and streams alone and
 * share no state.
 */
using System;
using System.Data;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using ElvaLio;


namespace DataPdfHelpers
{
    internal class SharedHelpers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode SelectXmlNode(GlobalCache cache, String xpath)
        {
            return cache.xmlDoc.SelectSingleNode(xpath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNodeList SelectXmlNodes(GlobalCache cache, String xpath)
        {
            return cache.xmlDoc.SelectNodes(xpath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String QueryScalarText(GlobalCache cache, String sql)
        {
            // Returns the first column of the first row. An empty result set gives null, which
            // becomes an empty string, so callers never receive null. A database NULL comes back
            // as DBNull, whose ToString is also empty.
            OleDbCommand command = cache.Conn.CreateCommand();
            command.CommandText = sql;
            Object result = command.ExecuteScalar();
            if (result == null)
                return "";
            else
                return result.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable QueryTable(GlobalCache cache, String sql)
        {
            OleDbCommand command = cache.Conn.CreateCommand();
            command.CommandText = sql;
            // Fill leaves the connection in the state it found it, so this relies on the
            // connection OpenCompressedDatabase already opened.
            OleDbDataAdapter adapter = new OleDbDataAdapter();
            adapter.SelectCommand = command;
            DataTable table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenCompressedDatabase(GlobalCache cache, String path)
        {
            // The decompressed copy sits beside the source with ".Mdb" appended, e.g. data.z
            // becomes data.z.Mdb. Its path is kept in cache.mdbPath.
            string mdbPath = path + ".Mdb";
            DelSole.DotZLibCompressor.DotZLib.Decompress(path, mdbPath);
            cache.mdbPath = mdbPath;
            cache.Conn = new OleDbConnection();
            cache.Conn.ConnectionString = 
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + 
                mdbPath +
                ";Persist Security Info=False";
            // After this, the query helpers need no open call of their own; CloseDatabase is the
            // matching step.
            cache.Conn.Open();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseDatabase(GlobalCache cache)
        {
            if (cache.Conn != null)
                cache.Conn.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String NoneToEmpty(String value)
        {
            // Only the exact string "无" is mapped to empty. Null and every other value pass
            // through unchanged.
            return value == "无" ? "" : value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MergePdfFiles(String[] files, String outputPath)
        {
            PdfReader reader;
            // Each source page is stamped, unscaled at origin (0,0), onto a fresh page of the
            // Document's default size. Pages keep their order across files.
            Document document = new Document();
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(outputPath, FileMode.Create));
            document.Open();
            PdfContentByte content = writer.DirectContent;
            PdfImportedPage page;
            for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
            {
                reader = new PdfReader(files[fileIndex]);
                for (int pageCount = reader.NumberOfPages, pageNumber = 1; pageNumber <= pageCount; pageNumber++)
                {
                    document.NewPage();
                    page = writer.GetImportedPage(reader, pageNumber);
                    content.AddTemplate(page, 0, 0);
                }
                // FreeReader writes what was imported from this reader into the output, so the
                // reader can be closed before the next file is opened.
                writer.FreeReader(reader);
                reader.Close();
            }
            // Closing the document finishes the PDF and releases the output file stream created
            // above.
            document.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteFiles(String[] files)
        {
            for (int index = 0; index < files.Length; index++)
            {
                // Missing paths are skipped, so the list may name files that were never created.
                if (System.IO.File.Exists(files[index]))
                {
                    System.IO.File.Delete(files[index]);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveStreamToFile(Stream stream, String path)
        {
            // The buffer is sized from the stream's full Length and filled by one Read call.
            // Afterwards the stream is rewound to the start so the caller can read it again.
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            stream.Seek(0, SeekOrigin.Begin);
            FileStream fileStream = new FileStream(path, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.Write(buffer);
            writer.Close();
            fileStream.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsZipFile(String path)
        {
            byte[] header = new byte[2];
            FileStream fileStream = System.IO.File.OpenRead(path);
            fileStream.Read(header, 0, 2);
            fileStream.Close();
            // 0x50 0x4B are the ASCII letters "PK" that begin a ZIP archive. A file shorter than
            // two bytes leaves zeros in the header and returns false.
            if (header[0] == 0X50 && header[1] == 0X4B) // 文件是否为ZIP文件.  
            {
                return true;
            }
            return false;
        }
    }
}
