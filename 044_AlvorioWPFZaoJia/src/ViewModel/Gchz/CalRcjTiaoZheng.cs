/*
 * Holds the switches and two quantity tables for an adjustment pass over rcj entries, and exposes
 * overridable Tz hooks that each take a decimal factor. The virtual hooks and Initial have empty
 * bodies here, so any effect comes from an overriding class. Initial receives the same flags as
 * the fields but assigns none of them, so callers must set the fields directly. The lock and match
 * checks return true for every argument.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    /// <summary>
    /// Not sealed, so subclasses can override the hooks and read the protected flags.
    /// </summary>
    public class CalRcjTiaoZheng : IDisposable
    {
        /// <summary>
        /// Starts at -1, and nothing in this class changes it.
        /// </summary>
        public int curCzzt = -1;
        /// <summary>
        /// Null until a caller assigns it, because neither dictionary has an initializer. Initial's
        /// same-named parameters shadow these fields rather than filling them.
        /// </summary>
        public Dictionary<string, decimal> dicBfSl;  // 替换部分的工程量
        public Dictionary<string, decimal> dicBfXxj;
        public bool rdoDj = false;  // 市场价\定价
        public bool chkRgDj = false;  // 定额含量计算
        protected bool chkZgcl = false;  // 主材
        protected bool chkJgcl = false;  // 甲供
        public bool chkJpcl = false;  // 甲评材
        protected bool chkZC = false;  // 租赁机械
        protected bool chkSB = false;  // 施工机械
        public bool chkJxcl = false;  // 甲乙双方约定材料
        public bool chkDLF = false;  // 大临费
        public bool IsUpdateZgcl = false; // 是否更新专业自购材料 因土石方服务端计算更新了自购材料导致专业自购材料中未变更的附材发生更新 在此做本地替换确保此类情况仍然不更新

        #region 打开EXCEL时进行计算
        /// <summary>
        /// _IsUpdateZgcl defaults to false and _xm to null, so callers may omit both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Initial(ZaoJia_Property _dwgc, int _Czzt, Dictionary<string, decimal> dicBfSl, Dictionary<string, decimal> dicBfXxj, bool _rdoDj, bool _chkRgDj, bool _chkZgcl, bool _chkJgcl, bool _chkJpcl, bool _chkZC, bool _chkSB, bool _chkJxcl, bool _chkDLF, bool _IsUpdateZgcl = false, XmProject_Data _xm = null)
        {
        }
        #endregion
        #region 替换子目
        // 替换子目的主材调整
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TzZgjcl(ZaoJia_GC_Dezc rcj, decimal oldXxj)
        {
        }
        /// <summary>
        /// Does nothing unless overridden. TzFcf, TzZcf, TzSbf and TzJxf share this shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TzRgf(decimal tzxs)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TzFcf(decimal tzxs)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TzZcf(decimal tzxs)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TzSbf(decimal tzxs)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void TzJxf(decimal tzxs)
        {
        }
        #endregion
        /// <summary>
        /// 是否锁定人材机造价，已锁定父项或明细锁定的不进行调整
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckRcjIsLock(ZaoJia_GC_Dezc rcj)
        {
            // Returns true for any rcj, including null, so a caller following the summary treats
            // every entry as locked and skips adjusting it.
            return true;
        }

        /// <summary>
        /// 是否锁定设备造价，已锁定父项或明细锁定的不进行调整
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckRcjIsLockDJ(ZaoJia_GC_Dezc rcj)
        {
            // Like CheckRcjIsLock, the result does not depend on rcj.
            return true;
        }

        /// <summary>
        /// 是否锁定合量，已锁定父项或明细锁定的不进行调整
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckRcjIsLockHL(ZaoJia_GC_Dezc rcj)
        {
            return true;
        }

        /// <summary>
        /// 判断单价文件是否相符
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsEquals(ZaoJia_GC_RcjHz rcjhz, ZaoJia_GC_Dezc dezc)
        {
            // True for any pair, nulls included, so every rcjhz counts as matching dezc.
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DealRcjID(ZaoJia_GC_Dezc dezc)
        {
        }
        /// <summary>
        /// Releases nothing, so both dictionaries stay referenced after disposal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }
    }
}
