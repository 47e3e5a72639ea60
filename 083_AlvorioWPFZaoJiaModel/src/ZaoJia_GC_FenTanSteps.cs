/*
 * Describes one allocation step: its method, a processed flag, and two observable collections of
 * sources, standard and custom, plus an IKey row key excluded from serialization. The collections
 * have public setters and are null until assigned.
 */
using System;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 分摊步骤
    /// </summary>
    [Serializable]
    public class ZaoJia_GC_FenTanSteps : ModelBase,IKey
    {
        /// <summary>
        /// NonSerialized: after deserialization Key reads 0 and must be reassigned.
        /// </summary>
        [NonSerialized]
        private UInt64 _Key;

        /// <summary>
        /// 行唯一标识
        /// </summary>
        public UInt64 Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// 分摊方式
        /// </summary>
        private string _FenTanFs;

        /// <summary>
        /// 分摊方式
        /// </summary>
        public string FenTanFs
        {
            get { return _FenTanFs; }
            set { _FenTanFs = value; }
        }

        /// <summary>
        /// 是否已处理
        /// </summary>
        private bool _IsDeal;

        /// <summary>
        /// 是否已处理
        /// </summary>
        public bool IsDeal
        {
            // IsDeal starts false and changes only when set; this class never sets it.
            get { return _IsDeal; }
            set { _IsDeal = value; }
        }

        /// <summary>
        /// 分摊源
        /// </summary>
        public ObservableCollection<ZaoJia_GC_FenTanSource> gDicFenTanSource { get; set; }

        /// <summary>
        /// 自定义分摊源
        /// </summary>
        public ObservableCollection<ZaoJia_GC_CustomFenTanSource> gDicCustomFenTanSource { get; set; }
    }
}
