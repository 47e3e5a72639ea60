/*
 * Serializable record pairing a Workset with a dictionary that maps int keys to Guid values, both
 * exposed as plain get/set properties with no checks.
 */
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 配对模型
    /// </summary>
    [Serializable]
    public class WorksetPairRecord
    {
        #region Fileds
        /// <summary>
        /// 工程量工作集
        /// </summary>
        private Workset gclWorkset;

        /// <summary>
        /// 配对工作集种的特征值
        /// </summary>
        private Dictionary<int, Guid> pairZhys;
        #endregion

        #region Properties
        /// <summary>
        /// 工程量工作集
        /// </summary>
        public Workset GclWorkset
        {
            // For binary serialization of this class to succeed, the Workset object held here must
            // itself be serializable.
            get { return gclWorkset; }
            set 
            { 
                gclWorkset = value;
            }
        }

        /// <summary>
        /// 配对工作集种的特征值
        /// </summary>
        public Dictionary<int, Guid> PairZhys
        {
            // No constructor fills this field, so PairZhys stays null until assigned; callers must
            // set it before reading it or adding entries.
            get { return pairZhys; }
            set 
            { 
                pairZhys = value;                
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 构造
        /// </summary>
        public WorksetPairRecord()
        {
        }
        #endregion
    }
}
