/*
 * Decodes a file image held in memory. FileDecode wraps the bytes in a stream, copies at most 4296
 * bytes (4*1024+200) into a new buffer, and returns whatever QdUtils.CheckDecrypt makes of it.
 * Callers obtain the single shared object through CreateInstance.
 */
using System;
using System.IO;
using System.Windows;
namespace WindowsFormsApplication1
{
    public class Decode
    {

        private static Decode instance = null;
        /// <summary>
        /// Creates the shared instance on the first call and returns that same object afterwards.
        /// </summary>
        public static Decode CreateInstance()
        {
            if (Decode.instance == null)
            {
                Decode.instance = new Decode();
            }
            return Decode.instance;
        }

        public string FileDecode(Byte[] oldfs, String tempPath)
        {
            int filesize;
            // A null array throws from the MemoryStream constructor, outside the try.
            MemoryStream originalms = new MemoryStream(oldfs);
            filesize = (int)originalms.Length; //获取文件大小
            // Example: a 5000-byte input copies only its first 4296 bytes, while a 300-byte input
            // is copied whole.
            if (filesize < ((1024 * 4) + 200))
            {
                Byte[] filebytes = new Byte[filesize];
                try
                {
                    originalms.Read(filebytes, 0, filesize);
                    if (filebytes != null)
                    {
                        return Alvorio.WPF.ZaoJia.ViewModel.QdUtils.CheckDecrypt(filebytes);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch
                {
                    // Failures while copying or decoding in this branch return an empty string,
                    // not null.
                    return "";
                }

            }
            else
            {
                Byte[] filebytes = new byte[(1024 * 4) + 200];
                originalms.Read(filebytes, 0, (1024 * 4) + 200);
                if (filebytes != null)
                {
                    return Alvorio.WPF.ZaoJia.ViewModel.QdUtils.CheckDecrypt(filebytes);
                }
                else
                {
                    return null;
                }
            }

        }


    }
}
