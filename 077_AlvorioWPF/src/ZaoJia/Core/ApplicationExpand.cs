/*
 * Provides a neutral default for each of the class's virtual hooks, so a derived class overrides
 * only the ones it needs and inherits the rest. Yes/no hooks answer true, lookups answer null, and
 * action hooks do nothing. No member reads or keeps state, so the calls may come in any order.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia.Core;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Common.Methodology;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using DotZLib;
using Newtonsoft.Json;
using BriraLin.GclZaojiaAPI;
using BriraLin.GclZaojiaAPIV2.Model;
using BriraLin.GclZaojiaAPIV2;
using Alvorio.WPF.ZaoJia.Core.ViewModels;
using System.Data.SQLite;
using BriraLin.GclZaojiaAPIV3;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Microsoft.VisualBasic;

using Alvorio.WPF.ZaoJia.Model.Compare;
using Alvorio.WPF.ZaoJia.Core.Model.Rcjhz31.VMCommon;


namespace Alvorio.WPF.ZaoJia.Core
{
    public class ApplicationExpand : IApplicationExpand
    {
        /// <summary>
        /// 单个队尺清单的处理
        /// </summary>
        /// <param name="xm"></param>
        public virtual void DekOperation(XmProject_Data xm)
        {
        }


        /// <summary>
        /// 是否可以打开单位工程
        /// </summary>
        /// <param name="dwgc">单位工程</param>
        /// <returns></returns>
        public virtual bool CanOpenDwgc(ZaoJia_Property dwgc)
        {
            // The unit project argument is ignored, so this version never refuses to open one.
            return true;
        }
        /// <summary>
        /// 是否可以打开单位工程
        /// </summary>
        /// <returns></returns>
        public virtual bool CanOpenDwgc()
        {
            return true;
        }
        /// <summary>
        /// 显示暂造字权限
        /// </summary>
        /// <returns></returns>
        public virtual bool SetZzzShow()
        {
            return true;
        }

        /// <summary>
        /// Both out parameters must be assigned before return, so any override has to set each of
        /// them.
        /// </summary>
        public virtual void RecDefault_Tray(out bool IsUseTray, out bool IsNotClose)
        {
            IsUseTray = true;
            IsNotClose = true;
        }

        /// <summary>
        /// 兼容从非XML文件读取的断尺
        /// </summary>
        /// <param name="bt"></param>
        /// <returns></returns>
        public virtual List<IDezc_Old> CompatibleDezc(byte[] bt)
        {
            // The byte array is not read, and the result is null rather than an empty list, so
            // callers must check for null before iterating.
            return null;
        }

        /// <summary>
        /// Returns null, not an empty array.
        /// </summary>
        public virtual string[] GetDezcPropEx() { return null; }
        public virtual bool CheckSolsatiaInGc(ZaoJia_Property CurrentGC, object CurrentItem) { return true; }
        public virtual bool NeedReadDezc(bool ismb) { return true; }

        public virtual bool SerData(object obj) { return true; }
        public virtual bool DeserObj(object obj) { return true; }
        /// <summary>
        /// The object, property name and value are all ignored, and null is returned.
        /// </summary>
        public virtual object GetValue(object obj, string propertyName, object value) { return null; }
        /// <summary>
        /// objType has to be assigned because it is an out parameter, so it is set to null before
        /// returning true.
        /// </summary>
        public virtual bool GetUnReType(object obj, out object objType) { objType = null; return true; }
        /// <summary>
        /// key and index are passed by ref and left unchanged, so the caller keeps the values it
        /// passed in.
        /// </summary>
        public virtual bool GetUnReKey(object obj, ref ulong key, ref int index) { return true; }
        public virtual void RefreshGcxxPrecision(object obj) { }
        protected virtual void RefreshMergedDirectory() { }
        /// <summary>
        /// The precision and ishj arguments are ignored, and the result is null rather than a
        /// format string.
        /// </summary>
        protected virtual string GetStrByPrecision(int precision, bool ishj = false) { return null; }
        /// <summary>
        /// These comparisons report equal for any pair of inputs, including nulls, because neither
        /// argument is read.
        /// </summary>
        public virtual bool IsEqualAllProp_ForUpDateDezc(object newRcjhz, object oldDezc) { return true; }
        public virtual bool IsEqualAllProp_ForUpDateRcjhz(object newRcjhz, object oldRcjhz) { return true; }

        /// <summary>
        /// 开启反序列化改造的功能
        /// </summary>
        /// <param name="version"></param>
        /// <param name="serializationEntry"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public virtual bool UpdateProperty(int version, SerializationEntry serializationEntry, object instance)
        {
            // The version, entry and instance are ignored, and true is returned without changing
            // the instance.
            return true;
        }
    }
}
