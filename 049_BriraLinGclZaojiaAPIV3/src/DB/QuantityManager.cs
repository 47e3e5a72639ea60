/*
 * Holds a tree of quantity combinations for serialization, made of the Guids of the top-level
 * combinations, a Guid-keyed map of all combinations and a tree filter status, each stored as a
 * private data member. Its public methods add, remove, clear, query by filter or Guid, and build a
 * filtered sub-manager. As written, each query returns null and Remove returns true, so callers
 * must handle null results.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using BriraLin.GclZaojiaAPIV3.DB;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using BriraLin.GclZaojiaAPIV3.DB.Filters;
using BriraLin.GclZaojiaAPIV3.DB.QuantityCombination;


namespace BriraLin.GclZaojiaAPIV3.DB
{
    [Serializable]
    [DataContract]
    [ServiceKnownType(typeof(QuantityManager))]
    public class QuantityManager
    {
        #region mebmer

        /// <summary>
        /// Readonly and never assigned by the constructor, so it is null on an instance made with
        /// new. As a private DataMember, a data contract serializer can still fill it when reading.
        /// </summary>
        [DataMember]
        private readonly IList<Guid> _topCombinationGuids;

        /// <summary>
        /// Keyed by combination Guid, and null after new for the same reason as the top-level list.
        /// </summary>
        [DataMember]
        private readonly IDictionary<Guid, IQuantityCombination> _allCombinations;

        [DataMember]
        private readonly TreeFilterStatus _filterStatus;

        #endregion

        #region ctor

        public QuantityManager()
        {

        }

        #endregion

        #region private method

        /// <summary>
        /// Returns null for any guid, so callers get no combination back.
        /// </summary>
        private IQuantityCombination FindOperateTopCombination(Guid guid)
        {
            return null;

        }

        private IQuantityCombination FindTopCombination(Guid guid)
        {
            return null;
        }

        #endregion

        #region public method

        /// <summary>
        /// 添加，不能设置parentId(意义不明，不能设置为这个)
        /// </summary>
        /// <param name="quantityCombination"></param>
        public void AddFilterStatus(IQuantityCombination quantityCombination)
        {
        }

        /// <summary>
        /// 只用于集中列表右侧添加中，其它地方一概禁用。添加，不能设置parentId
        /// </summary>
        /// <param name="quantityCombination"></param>
        public void Add(IQuantityCombination quantityCombination)
        {
        }

        public void Add(IQuantityCombination quantityCombination, Guid parentId)
        {
        }

        /// <summary>
        /// Returns true for every id, including Guid.Empty and ids never added, so the result does
        /// not tell whether anything was removed.
        /// </summary>
        public bool Remove(Guid id)
        {
            return true;
        }

        /// <summary>
        /// 清除整个数据集
        /// </summary>
        public void Clear()
        {
        }

        private void SetFilter(IFilter filter)
        {
        }

        private void SetFilter(IFilter filter, IQuantityCombination combination)
        {
        }

        public IFilterStatus GetFilterStatus(FilterType filterType)
        {
            return null;
        }

        public void SortFilterStatusByLayer(IEnumerable<string> layerNames)
        {
        }

        /// <summary>
        /// 获取所有的或符合条件的组件列表
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IList<IQuantityCombination> GetQuantityCombinations(IFilter filter = null)
        {
            // Returns null both for the default null filter and for any given filter, so callers
            // must check for null before iterating.
            return null;
        }

        /// <summary>
        /// 根据Guid，并深度遍历寻找一个子组合
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IQuantityCombination GetQuantityCombination(Guid id)
        {
            // Returns null for any id, so callers must treat null as not found.
            return null;
        }

        /// <summary>
        /// 得到国标过滤后的QuantityManager
        /// 使用场景：泵房给排水书写
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public QuantityManager GetSubQuantityManager(IFilter filter)
        {
            // Returns null instead of a new manager, whatever filter is passed.
            return null;
        }

        #endregion
    }
}
