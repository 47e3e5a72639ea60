using Alvorio.WPF.ZaoJia.Common.Attributes;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 其他项目窗口涉及的数据集合
    /// </summary>
    [Serializable()]
    public class Data_Qtxm : IDisposable
    {
        /// <summary>
        /// 其他项目集合
        /// </summary>
        [PrintSource("其他项目", "gDicQtxm", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Qtxm> gDicQtxm;

        /// <summary>
        /// 暂列金额集合
        /// </summary>
        [PrintSource("暂列金额", "gDicZlje", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Zlje> gDicZlje;

        /// <summary>
        /// 专业工程暂估集合
        /// </summary>
        [PrintSource("专业工程暂估", "gDicZygczg", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Zygczg> gDicZygczg;

        /// <summary>
        /// 特殊项目暂估集合
        /// </summary>
        [PrintSource("特殊项目暂估","gDicTsxmzg", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Tsxmzg> gDicTsxmzg;

        /// <summary>
        /// 计日工集合
        /// </summary>
        [PrintSource("计日工", "gDicJrg", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Jrg> gDicJrg;

        /// <summary>
        /// 计日工费率集合
        /// </summary>
        [PrintSource("计日工费率", "gDicJrgFl", 1, 3)]  //计日工费率汇总
        public ObservableCollection<ZaoJia_GC_JrgFl> gDicJrgFl;

        /// <summary>
        /// 计日工费率集合
        /// </summary>
        public ObservableCollection<ZaoJia_GC_JrgFl> gDicJrgFlMx; //计日工费率明细

        /// <summary>
        /// 总承包服务费集合
        /// </summary>
        [PrintSource("总承包服务费","gDicZcbfwf", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Zcbfwf> gDicZcbfwf;

        /// <summary>
        /// 索赔与现场签证集合
        /// </summary>
        [PrintSource("索赔与现场签证", "gDicSpxcqz", 1, 3)]
        public ObservableCollection<ZaoJia_GC_Spxcqz> gDicSpxcqz;


        //版本13以上 其他 的 索赔 和 签证
        /// <summary>
        /// 其他 索赔 和 现场 签证 集合
        /// </summary>
        [PrintSource("现场签证", "gDicSpxcqzQt", 1, 3)]
        [OptionalField(VersionAdded = 13)]
        public ObservableCollection<ZaoJia_GC_Spxcqz> gDicSpxcqzQt;

        /// <summary>
        /// 其他检验试验费表集合
        /// </summary>
        [PrintSource("其他检验试验费表", "gDicJysyf", 1, 3)]
        public ObservableCollection<CostItem> gDicJysyf;

        /// <summary>
        /// 采购保管费集合
        /// </summary>
        [PrintSource("采购保管费", "gDicCgbgf", 1, 3)]
        public ObservableCollection<CostChangeRow> gDicCgbgf;

        /// <summary>
        /// 其他费用集合
        /// </summary>
        [PrintSource("其他", "gDicQtfy", 1, 3)]
        public ObservableCollection<CostGroupRow> gDicQtfy;

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
        }


    }
}
