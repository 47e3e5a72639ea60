using Alvorio.WPF.ZaoJia.Common.Attributes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 计价程序数据对象
    /// </summary>
    [Serializable()]
    public partial class Data_Jjcx : IDisposable
    {
        /// <summary>
        /// 计价程序分类标记
        /// </summary>
        public bool gBoolJjcxfl = false;

        /// <summary>
        /// 计价程序列表
        /// </summary>
        public ObservableCollection<ZaoJia_GC_JjcxList> gJjcxList;

        /// <summary>
        /// 计价程序集合
        /// </summary>
        public List<ProductGcCase> gJjcx;

        //版本16扩展序列化非兼容模型扩充
        /// <summary>
        /// 计价程序设置明细集合
        /// </summary>
        [OptionalField(VersionAdded = 16)]
        public List<ZaoJia_GC_JjcxSetMx> gJjcxSet;

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// 造价经济指标清单汇总数据对象
    /// </summary>
    [Serializable()]
    public class Data_Zhys : IDisposable, ISerializable
    {
        /// <summary>
        /// 分部分项集合
        /// </summary>
        [PrintSource("分部分项", "gDicFbfx", 1, 3)]
        [NonSerialized]
        public ObservableCollection<PricingBasis> gDicFbfx;

        /// <summary>
        /// 安装费用集合
        /// </summary>
        [NonSerialized]
        public ObservableCollection<CostGroup> gLnAzfy;

        /// <summary>
        /// 安装费用value集合
        /// </summary>
        [NonSerialized]
        public List<CostValue> gLnAzfyValue;

        /// <summary>
        /// 措施项目集合
        /// </summary>
        [PrintSource("措施项目", "gDicCsxm", 1, 3)]
        public ObservableCollection<PricingBasis> gDicCsxm;

        /// <summary>
        /// 定额组成集合
        /// </summary>
        [PrintSource("定额组成", "gDicDezc", 1, 3)]
        [NonSerialized]
        public List<QuotaItemDetail> gDicDezc;

        /// <summary>
        /// 换算信息-清单
        /// </summary>
        public ObservableCollection<ZaoJia_GC_HuanSuan> gDicHuanSuan;

        //版本14扩展序列化非兼容模型扩充
        /// <summary>
        /// 换算信息-清单子目扩展
        /// </summary>
        [OptionalField(VersionAdded = 14)]
        public ObservableCollection<ZaoJia_GC_HuanSuanEx> gDicHuanSuanEx;

        /// <summary>
        /// 人工降效信息
        /// </summary>
        public List<ZaoJia_GC_PerRCJ> gDicPreRCJ;

        /// <summary>
        /// 清单调整
        /// </summary>
        public List<ZaoJia_GC_Qdtz> gDicQdtz;

        /// <summary>
        /// 清单主材
        /// </summary>
        public List<ZaoJia_GC_QdGznr> gDicQdGznr;
        /// <summary>
        /// 定制二维模板引用信息
        /// </summary>
        public List<ZaoJia_GC_Mbgj> gDicMbGj;

        /// <summary>
        /// 清单人材机
        /// </summary>
        [NonSerialized]
        public List<ResourceListItem> gDicQdRcj;

        /// <summary>
        /// 清单工作内容 人 材 机的 单位 和 其他
        /// </summary>
        public List<ZaoJia_GC_ReQzdy> gDicReQzdy;

        /// <summary>
        /// 工程量计算式
        /// </summary>
        public List<ZaoJia_GC_Gcljss> gDicGcljss;

        /// <summary>
        /// 重要材料表的数量集合
        /// </summary>
        public List<ZaoJia_GC_MbgjSl> gDicMbgjSl;

        /// <summary>
        /// 已删除的清单定额集合
        /// </summary>
        [NonSerialized]
        public RangeObservableCollection<PricingBasis> gDicDeletedQdde;

        /// <summary>
        /// 已删除的清单调整集合
        /// </summary>
        [NonSerialized]
        public List<ZaoJia_GC_Qdtz> gDicDeletedQdtz;

        //已删除清单工作内容
        /// <summary>
        /// 已删除的清单工作内容集合
        /// </summary>
        [NonSerialized]
        public List<ZaoJia_GC_QdGznr> gDicDeletedQdGznr;

        //版本14扩展序列化非兼容模型扩充
        /// <summary>
        /// 超额 约定 异常的 措施 的 经济 表
        /// </summary>
        [OptionalField(VersionAdded = 14)]
        public List<ManufactureCostEntry> gListCzys;

        //版本16扩展序列化非兼容模型扩充
        /// <summary>
        /// 约定未计费数量模型集合
        /// </summary>
        [OptionalField(VersionAdded = 16)]
        public List<ZaoJia_GC_Ycwrfzf> gDicYcwrfzf;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Data_Zhys()
        { }

        #region 反序列化之前需要执行的代码

        /// <summary>
        /// Runs before the stored data is restored. The class implements ISerializable, so the
        /// private (SerializationInfo, StreamingContext) constructor reads the stored fields; there
        /// is nothing to prepare here.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing(StreamingContext sc)
        {
        }
        #endregion
        #region 序列化及反序列化之后需执行的代码

        /// <summary>
        /// Runs after the whole object graph has been deserialized: the NonSerialized collections
        /// (gDicFbfx, gLnAzfy, gLnAzfyValue, gDicDezc, gDicQdRcj and the deleted-item lists) are not
        /// stored, so they are created empty here.
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext sc)
        {
            InitMember();
        }

        /// <summary>
        /// Creates the NonSerialized collections that are still null.
        /// </summary>
        private void InitMember()
        {
            if (gDicFbfx == null) gDicFbfx = new ObservableCollection<PricingBasis>();
            if (gLnAzfy == null) gLnAzfy = new ObservableCollection<CostGroup>();
            if (gLnAzfyValue == null) gLnAzfyValue = new List<CostValue>();
            if (gDicDezc == null) gDicDezc = new List<QuotaItemDetail>();
            if (gDicQdRcj == null) gDicQdRcj = new List<ResourceListItem>();
            if (gDicDeletedQdde == null) gDicDeletedQdde = new RangeObservableCollection<PricingBasis>();
            if (gDicDeletedQdtz == null) gDicDeletedQdtz = new List<ZaoJia_GC_Qdtz>();
            if (gDicDeletedQdGznr == null) gDicDeletedQdGznr = new List<ZaoJia_GC_QdGznr>();
        }
        #endregion

        /// <summary>
        /// 反序列化构造函数
        /// Reads back what GetObjectData stored; the OptionalField collections (versions 14 and 16)
        /// only when the stored data holds them, as older files lack them.
        /// </summary>
        private Data_Zhys(SerializationInfo info, StreamingContext stream)
        {
            gDicCsxm = (ObservableCollection<PricingBasis>)info.GetValue("gDicCsxm", typeof(ObservableCollection<PricingBasis>));
            gDicHuanSuan = (ObservableCollection<ZaoJia_GC_HuanSuan>)info.GetValue("gDicHuanSuan", typeof(ObservableCollection<ZaoJia_GC_HuanSuan>));
            gDicPreRCJ = (List<ZaoJia_GC_PerRCJ>)info.GetValue("gDicPreRCJ", typeof(List<ZaoJia_GC_PerRCJ>));
            gDicQdtz = (List<ZaoJia_GC_Qdtz>)info.GetValue("gDicQdtz", typeof(List<ZaoJia_GC_Qdtz>));
            gDicQdGznr = (List<ZaoJia_GC_QdGznr>)info.GetValue("gDicQdGznr", typeof(List<ZaoJia_GC_QdGznr>));
            gDicMbGj = (List<ZaoJia_GC_Mbgj>)info.GetValue("gDicMbGj", typeof(List<ZaoJia_GC_Mbgj>));
            gDicReQzdy = (List<ZaoJia_GC_ReQzdy>)info.GetValue("gDicReQzdy", typeof(List<ZaoJia_GC_ReQzdy>));
            gDicGcljss = (List<ZaoJia_GC_Gcljss>)info.GetValue("gDicGcljss", typeof(List<ZaoJia_GC_Gcljss>));
            gDicMbgjSl = (List<ZaoJia_GC_MbgjSl>)info.GetValue("gDicMbgjSl", typeof(List<ZaoJia_GC_MbgjSl>));
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "gDicHuanSuanEx": gDicHuanSuanEx = (ObservableCollection<ZaoJia_GC_HuanSuanEx>)entry.Value; break;
                    case "gListCzys": gListCzys = (List<ManufactureCostEntry>)entry.Value; break;
                    case "gDicYcwrfzf": gDicYcwrfzf = (List<ZaoJia_GC_Ycwrfzf>)entry.Value; break;
                }
            }
        }

        /// <summary>
        /// 获取序列化数据
        /// Stores the fields that are not NonSerialized, each under its own name.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="stream"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext stream)
        {
            info.AddValue("gDicCsxm", gDicCsxm);
            info.AddValue("gDicHuanSuan", gDicHuanSuan);
            info.AddValue("gDicHuanSuanEx", gDicHuanSuanEx);
            info.AddValue("gDicPreRCJ", gDicPreRCJ);
            info.AddValue("gDicQdtz", gDicQdtz);
            info.AddValue("gDicQdGznr", gDicQdGznr);
            info.AddValue("gDicMbGj", gDicMbGj);
            info.AddValue("gDicReQzdy", gDicReQzdy);
            info.AddValue("gDicGcljss", gDicGcljss);
            info.AddValue("gDicMbgjSl", gDicMbgjSl);
            info.AddValue("gListCzys", gListCzys);
            info.AddValue("gDicYcwrfzf", gDicYcwrfzf);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }
    }
}
