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
    public class Data_Jjcx : IDisposable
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
        /// Runs before any stored data is restored. Because the class implements ISerializable, the
        /// formatter reads the object through the private (SerializationInfo, StreamingContext)
        /// constructor rather than field by field. Field initializers do not run during
        /// deserialization. The OptionalField marks on the version 14 and 16 collections do not
        /// change what that constructor reads.
        /// </summary>
        [OnDeserializing()]
        private void OnDeserializing(StreamingContext sc)
        {
        }
        #endregion
        #region 序列化及反序列化之后需执行的代码

        /// <summary>
        /// Runs after the whole object graph has been deserialized, so objects referenced from this
        /// one are complete here. Fields marked NonSerialized, such as gDicFbfx, gDicDezc,
        /// gDicQdRcj and the deleted-item lists, are still null at this point unless something sets
        /// them. Code that reads them must create them first or handle null.
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext sc)
        {
        }

        /// <summary>
        /// No shown code calls this. The non-serialized collections come back as null after
        /// loading, so anything meant to rebuild them must be called explicitly from one of the
        /// callbacks.
        /// </summary>
        private void InitMember()
        {
        }
        #endregion

        /// <summary>
        /// 反序列化构造函数
        /// </summary>
        private Data_Zhys(SerializationInfo info, StreamingContext stream)
        { }

        /// <summary>
        /// 获取序列化数据
        /// </summary>
        /// <param name="info"></param>
        /// <param name="stream"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext stream)
        { }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }
    }
}
