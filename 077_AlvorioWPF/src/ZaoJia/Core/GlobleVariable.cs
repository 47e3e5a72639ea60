/*
 * Declares a static global-settings holder, a name-and-path pair, two static classes that hold
 * memory-mapped file fields, and two serializable copy-data classes. In the shown code every
 * property getter returns null, every setter discards the value it is given, and every method and
 * constructor body is empty. As a result, no data moves between these types and no call order is
 * required.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Common;
using System.IO;
using System.Timers;
using Alvorio.WPF.ZaoJia.Model;
using System.Security;
using Alvorio.WPF.ZaoJia.Interface;
using System.Data.SQLite;

using System.IO.MemoryMappedFiles;
using Alvorio.WPF.ZaoJia.ExtensionCore;


namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobleVariable
    {
        private static List<GcNameAndPath> lstOpenGcWgcfz;
        /// <summary>
        /// Always yields null, so callers that use this as a file-dialog filter get null rather
        /// than a pattern string.
        /// </summary>
        public static string Filter
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// 上次课设择机工程文件选择记录保存
        /// </summary>
        public static List<GcNameAndPath> LstOpenGcWgcfz
        {
            // Returns null whatever was assigned, so callers must handle a null list rather than
            // an empty one.
            get { return null; }
            set { }
        }

    }

  

    public class GcNameAndPath
    {
        private string name;
        private string path;

        public string Name
        {
            get { return null; }
            set { }
        }

        public string Path
        {
            get { return null; }
            set { }
        }

        public GcNameAndPath()
        {
        }
    }

    /// <summary>
    /// Holds two memory-mapped files, one read through a view stream and one through a
    /// random-access accessor; the save, read and init methods leave all four fields untouched.
    /// </summary>
    public static class MemoryJssCopy
    {
        private static MemoryMappedFile memoryMappedFile;
        private static MemoryMappedViewStream memoryMappedViewStream;
        private static MemoryMappedFile jssRateCopyMemoryMapt;
        private static MemoryMappedViewAccessor jssRateCopyMemoryMaptAccessor;

        public static void SaveData()
        {
        }

        public static void ReadData()
        {
        }

        public static void InitMemoryJssCopy()
        {
        }
    }

    /// <summary>
    /// 建设单位结算数据
    /// </summary>
    [Serializable]
    public class JssCopyData
    {
        /// <summary>
        /// 从当前工程中读取数据
        /// </summary>
        public void ReadFromCurrent()
        {
        }

        /// <summary>
        /// 将数据保存到当前工程
        /// </summary>
        public void SaveToCurrent()
        {
        }

        public JssCopyData()
        {
        }
    }

    /// <summary>
    /// Mirrors the field layout of MemoryJssCopy, with the second mapped file and its accessor
    /// named for jjf.
    /// </summary>
    public static class MemoryYssCopy
    {
        private static MemoryMappedFile memoryMappedFile;
        private static MemoryMappedViewStream memoryMappedViewStream;
        private static MemoryMappedFile memoryMappedFileJjf;
        private static MemoryMappedViewAccessor memoryMappedJjfAccessor;

        public static void SaveData()
        {

        }

        public static void ReadData()
        {

        }

        public static void InitMemoryYssCopy()
        {
            
        }
    }

    /// <summary>
    /// 预算数据
    /// </summary>
    [Serializable]
    public class YssCopyData
    {
        /// <summary>
        /// These fields are protected so that subclasses overriding the virtual read and save
        /// methods can fill and use them directly.
        /// </summary>
        protected string jjff;//计价方式
        protected List<ZaoJia_GC_Qdtz> ListQdtzCopy;//清单调整记录
        protected List<ZaoJia_GC_QdGznr> ListQdGznrCopy;//清单工作内容
        /// <summary>
        /// Keys are ints, and each maps to a range-capable observable collection of cost items.
        /// </summary>
        protected Dictionary<int, RangeObservableCollection<CostItem>> DicDezc;
        protected List<ZaoJia_GC_PerRCJ> ListPerRcjCopy;//人材机分离出来的项目
        protected List<ZaoJia_GC_MbgjSl> LstMbgjSl;
        protected string YgzJsfs;
        protected string Gclb;

        /// <summary>
        /// 读取当前工程数据
        /// </summary>
        public virtual void ReadFromCurrent()
        {
        }

        /// <summary>
        /// 保持操作记录到当前数据
        /// </summary>
        public virtual void SaveToCurrent()
        {
        }

        public YssCopyData()
        {
        }
    }
}
