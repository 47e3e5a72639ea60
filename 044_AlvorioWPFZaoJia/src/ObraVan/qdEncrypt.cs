/*
 * Builds a zip archive from files named in a '|'-separated list. Each path is read (at most its
 * first 4086 bytes) and run through QdUtils.CheckDecrypt. The result goes to Decode.FileDecode,
 * whose returned string is used as the path of a temporary file that is added to the archive and
 * then deleted. Encrypt drives the loop over the list, and MakeZipFile handles one file per call.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Compression;
using WindowsFormsApplication1;
using DotZLib;
using System.Windows;
using Alvorio.WPF.ZaoJia.ViewModel;
namespace ObraVan
{
      public class qdEncrypt
      {

          #region 读取zb文件并解密
          /// <summary>
          /// Native kernel32 copy. Byte arrays are marshaled as pointers to their first element,
          /// and Length is a byte count.
          /// </summary>
          [DllImport("kernel32.dll")]
          public static extern void CopyMemory(Byte[] Destination, Byte[] Source, int Length);

          public static void Encrypt(string routePath, string Zipedfiledname,string password)
          {
              // Example: "a.qdgc|b.qdgc" gives two entries and so two MakeZipFile calls, each
              // opening the same archive name.
              string[] file = routePath.Split(new char[] { '|' });
              foreach (string item in file)
              {
                  MakeZipFile(item, file, Zipedfiledname, 5, password, null);
              }
          }
          protected static byte[] GetFileData(string fileUrl)
          {
              using (FileStream fs = File.OpenRead(fileUrl))
              {
              int filesize = (int)fs.Length; //获取文件大小
              // Files under 4086 bytes are read whole. Larger ones contribute only their first
              // 4086 bytes, so a 10000-byte file yields a 4086-byte buffer.
              if (filesize < 4086)
              {
                  Byte[] filebytes = new Byte[filesize];
                  try
                  {
                      fs.Read(filebytes, 0, filesize);
                      if (filebytes != null)
                      {
                          return QdUtils.CheckDecrypt(filebytes);
                      }
                      else
                      {
                          return null;
                      }
                  }
                  catch
                  {
                      // Any read or CheckDecrypt failure in this branch yields null instead of
                      // propagating.
                      return null;
                  }

              }
              else
              {
                  Byte[] filebytes = new byte[4086];
                  fs.Read(filebytes, 0, 4086);
                  if (filebytes != null)
                  {
                      return QdUtils.CheckDecrypt(filebytes);
                  }
                  else
                  {
                      return null;
                  }
              }
              }
          }

          protected byte[] AuthGetFileData(string fileUrl)
          {
              FileStream fs = File.OpenRead(fileUrl);
              // Always allocates 4086 bytes, so a 1000-byte file is passed on with 3086 trailing
              // zero bytes.
              byte[] filebytes = new byte[4086];
              fs.Read(filebytes, 0, 4086);
              if (filebytes != null)
              {
                  return QdUtils.CheckDecrypt(filebytes);
              }
              else
              {
                  return null;
              }
          }

          public static string MakeZipFile(string routePath, string[] filenameToZip, string Zipedfiledname, int CompressionLevel, string password, string comment)
          {
              
              ZipFile zip = new ZipFile(Zipedfiledname);
              Decode decode = Decode.CreateInstance();
              // FileDecode's result is treated as a temporary file path. It is added to the
              // archive, then deleted only after the archive is flushed and closed.
              string temp = decode.FileDecode(GetFileData(routePath), "");
              zip.AddFile(temp,"", 5, 3);

              zip.Flush();
              zip.Close();
              File.Delete(temp);
              return Zipedfiledname;

          }

          #endregion

      }

}
