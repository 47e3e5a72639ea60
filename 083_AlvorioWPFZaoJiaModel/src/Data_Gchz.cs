using Alvorio.WPF.ZaoJia.Common.Attributes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 汇总相关
    /// </summary>
    [Serializable()]
    public class Data_Gchz : ModelBase, IDisposable, ISerializable
    {
        /// <summary>
        /// 暂估材料表集合
        /// </summary>
        public ObservableCollection<ZaoJia_GC_Zgjclb> gDicZgjcl;

        /// <summary>
        /// 差额调整表集合
        /// </summary>
        [PrintSource("差额调整表(13清单)", "gCetzb", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Cetzb> gCetzb;

        /// <summary>
        /// 指数调整表集合
        /// </summary>
        [PrintSource("指数调整表(13清单)", "gZstzb", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Zstzb> gZstzb;    //指数调整集合

        /// <summary>
        /// 取费标准集合
        /// </summary>
        [NonSerialized]
        public Dictionary<string, ZaoJia_GC_Qfblb> gDicQfbl;

        /// <summary>
        /// 单位工程汇总集合
        /// </summary>
        [PrintSource("单位工程汇总表", "gDicDwhz", 1, 3)]
        public ObservableCollection<FeeGroupRow> gDicDwhz;

        /// <summary>
        /// 原人材机汇总集合
        /// </summary>
        [NonSerialized]
        private List<ResourceSummary> _oldrcjlist;

        /// <summary>
        /// 人材机汇总集合
        /// </summary>
        [NonSerialized]
        [PrintSource("人材机汇总", "gDicRcjHz", 1, 3)]
        public ObservableCollection<ResourceSummary> gDicRcjHz;

        /// <summary>
        /// 其他价差集合
        /// </summary>
        [PrintSource("其他价差", "gDicQtjc", 1, 3)]
        [OptionalField(VersionAdded = 1)]
        public List<ZaoJiao_GC_Qtjc> gDicQtjc;

        /// <summary>
        /// 人 材 机 汇总 的 人工费
        /// </summary>
        [OptionalField(VersionAdded = 13)]
        public List<CostItem2> gDicRgfq;

        /// <summary>
        /// 指数 工程类 数据模型 的 集合 
        /// </summary>
        public List<ZaoJia_ZszbGclZc> gZszbGclZc;

        /// <summary>
        /// 指数 专业 数据模型 的 集合 
        /// </summary>
        public List<ZaoJia_ZszbZjZc> gZszbZjZc;

        /// <summary>
        /// 指数 类数据模型 的 集合 
        /// </summary>
        public List<ZaoJia_ZszbHlZc> gZszbHlZc;

        /// <summary>
        /// 指数 单价 数据模型 的 集合 
        /// </summary>
        public List<ZaoJia_ZszbDjZc> gZszbDjZc;

        //版本14扩展序列化非兼容模型扩充
        /// <summary>
        /// 扩展人材机汇总集合
        /// </summary>
        [OptionalField(VersionAdded = 14)]
        public ObservableCollection<ResourceSummary> gListDlf;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Data_Gchz()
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
        /// Runs once the whole graph is restored: gDicQfbl, gDicRcjHz and _oldrcjlist are
        /// NonSerialized, so they are created empty here (printing gDicRcjHz needs a collection).
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext sc)
        {
            InitMember();
        }

        private void InitMember()
        {
            if (gDicQfbl == null) gDicQfbl = new Dictionary<string, ZaoJia_GC_Qfblb>();
            if (_oldrcjlist == null) _oldrcjlist = new List<ResourceSummary>();
            if (gDicRcjHz == null) gDicRcjHz = new ObservableCollection<ResourceSummary>();
        }
        #endregion

        /// <summary>
        /// 反序列化构造函数
        /// Reads back what GetObjectData stored; the OptionalField lists (versions 1, 13 and 14)
        /// only when the stored data holds them, as older files lack them.
        /// </summary>
        private Data_Gchz(SerializationInfo info, StreamingContext stream)
        {
            gDicZgjcl = (ObservableCollection<ZaoJia_GC_Zgjclb>)info.GetValue("gDicZgjcl", typeof(ObservableCollection<ZaoJia_GC_Zgjclb>));
            gCetzb = (ObservableCollection<ZaoJia_GC_Cetzb>)info.GetValue("gCetzb", typeof(ObservableCollection<ZaoJia_GC_Cetzb>));
            gZstzb = (ObservableCollection<ZaoJia_GC_Zstzb>)info.GetValue("gZstzb", typeof(ObservableCollection<ZaoJia_GC_Zstzb>));
            gDicDwhz = (ObservableCollection<FeeGroupRow>)info.GetValue("gDicDwhz", typeof(ObservableCollection<FeeGroupRow>));
            gZszbGclZc = (List<ZaoJia_ZszbGclZc>)info.GetValue("gZszbGclZc", typeof(List<ZaoJia_ZszbGclZc>));
            gZszbZjZc = (List<ZaoJia_ZszbZjZc>)info.GetValue("gZszbZjZc", typeof(List<ZaoJia_ZszbZjZc>));
            gZszbHlZc = (List<ZaoJia_ZszbHlZc>)info.GetValue("gZszbHlZc", typeof(List<ZaoJia_ZszbHlZc>));
            gZszbDjZc = (List<ZaoJia_ZszbDjZc>)info.GetValue("gZszbDjZc", typeof(List<ZaoJia_ZszbDjZc>));
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "gDicQtjc": gDicQtjc = (List<ZaoJiao_GC_Qtjc>)entry.Value; break;
                    case "gDicRgfq": gDicRgfq = (List<CostItem2>)entry.Value; break;
                    case "gListDlf": gListDlf = (ObservableCollection<ResourceSummary>)entry.Value; break;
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
            info.AddValue("gDicZgjcl", gDicZgjcl);
            info.AddValue("gCetzb", gCetzb);
            info.AddValue("gZstzb", gZstzb);
            info.AddValue("gDicDwhz", gDicDwhz);
            info.AddValue("gDicQtjc", gDicQtjc);
            info.AddValue("gDicRgfq", gDicRgfq);
            info.AddValue("gZszbGclZc", gZszbGclZc);
            info.AddValue("gZszbZjZc", gZszbZjZc);
            info.AddValue("gZszbHlZc", gZszbHlZc);
            info.AddValue("gZszbDjZc", gZszbDjZc);
            info.AddValue("gListDlf", gListDlf);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }
    }
}
