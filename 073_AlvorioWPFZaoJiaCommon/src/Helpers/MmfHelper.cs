/*
 * Shares one serialized object between processes through a named memory-mapped file.
 * InitMemoryMappedFile creates or opens the map and keeps a read-write view over it; until it
 * runs, saving does nothing and reading returns null. Writing starts at offset 0, and reading
 * decodes the whole view and cuts at the first zero byte, so a shorter payload can replace a
 * longer one.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.IO.Pipes;
using System.Text;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// 文 件 名称：MmfHelper.cs
    /// 功能描述：多MMF跨进程交户类
    /// </summary>
    public class MmfHelper
    {
        MemoryMappedFile _mmf;
        MemoryMappedViewStream mView;
        public void InitMemoryMappedFile(string MmfName, int FILE_SIZE= 1024 * 1024)
        {
            _mmf = MemoryMappedFile.CreateOrOpen(MmfName, FILE_SIZE, MemoryMappedFileAccess.ReadWrite);
            mView = _mmf.CreateViewStream();
        }
        /// <summary>
        /// 向内存中写入序列化后的数据
        /// </summary>
        /// <param name="obj"></param>
        public void SaveToMMF(object obj)
        {
            lock (this)
            {
                if (_mmf != null)
                {
                    try
                    {
                        mView.Position = 0;//这里要先定位到0处
                        string json = Helpers.SerializeHelper.SerializeToString(obj);
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                        mView.Write(bytes, 0, bytes.Length);
                        // The zero byte marks the end for ReadFromMMF: when a 40-byte payload
                        // replaces a 100-byte one, bytes 40 to 99 still hold old data, and setting
                        // byte 40 to 0 hides them. If the payload fills the view exactly, no
                        // marker is written.
                        if (mView.Position < mView.Length)
                        {
                            mView.WriteByte(0);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        public object ReadFromMMF()
        {
            lock (this)
            {
                object b = new object();
                if (_mmf != null)
                {
                    try
                    {
                        byte[] bb = new byte[mView.Length];
                        mView.Position = 0;
                        mView.Read(bb, 0, bb.Length);
                        string json = System.Text.Encoding.UTF8.GetString(bb);
                        int end = json.IndexOf('\0');
                        if (end >= 0)
                        {
                            json = json.Substring(0, end);
                        }
                        b = Helpers.SerializeHelper.DeserializeFromString(json);
                        return b;

                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
                return null;
            }
        }
    }
}
