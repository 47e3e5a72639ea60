/*
 * Holds a set of quantity combinations and sorts them into filter statuses for display. Its state
 * is three fields shared by all methods: a list of top-level combination Guids, a map from every
 * combination Id to its combination, and a TreeFilterStatus whose per-type statuses collect
 * filters. AddFilterStatus picks a filter by the combination's FilterType, queues it in the status
 * that GetFilterStatus returns for that type, and then walks the combination's children.
 * GetQuantityCombinations reads combinations back through those statuses when any exist, and
 * otherwise from the map. GetSubQuantityManager uses it to move a selection into a new manager,
 * while Remove and Clear edit the map and list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPIV2.DB.Enum;
using BriraLin.GclZaojiaAPIV2.DB.Filters;
using BriraLin.GclZaojiaAPIV2.DB.Quantity;
using BriraLin.GclZaojiaAPIV2.DB.QuantityCombination;
using BriraLin.GclZaojiaAPIV2.Utility;

namespace BriraLin.GclZaojiaAPIV2.DB
{
    /// <summary>
    /// 组合构件管理器
    /// </summary>
    [DataContract]
    [Serializable]
    [ServiceKnownType(typeof(QuantityManager))]
    public class QuantityManager
    {
        /// <summary>
        /// 顶级组合GUId集合
        /// </summary>
        [DataMember]
        private readonly IList<Guid> _topCombinationGuids;
        /// <summary>
        /// 所有组合出的ID与组合的映射
        /// </summary>
        [DataMember]
        private readonly IDictionary<Guid, IQuantityCombination> _allCombinations;

        /// <summary>
        /// 筛选器
        /// </summary>
        [DataMember]
        private readonly TreeFilterStatus _filterStatus;

        /// <summary>
        /// Starts with an empty list, map and filter tree. DataContractSerializer does not run
        /// constructors, so a deserialized manager gets these fields only from the serialized data.
        /// </summary>
        public QuantityManager()
        {
            this._topCombinationGuids = new List<Guid>();
            this._allCombinations = new Dictionary<Guid, IQuantityCombination>();
            this._filterStatus = new TreeFilterStatus();
        }

        #region 筛选方法
        /// <summary>
        /// Registers the filter for one combination and, if that filter was new, for its
        /// descendants. Each branch casts the combination to the class that matches its FilterType
        /// and builds a filter from that class's values with FilterType.ToFilter. It then fetches
        /// the status for the type and queues the filter only when no filter with the same
        /// GetName() is already there. A failed cast, a null filter or a null status ends the call
        /// with nothing queued.
        /// </summary>
        public void AddFilterStatus(IQuantityCombination quantityCombination)
        {
            // Becomes true only when a filter is actually queued, and it alone decides whether the
            // children are visited below.
            bool needToAdd = false;

            // The branch is picked from the combination's declared FilterType, not from its
            // runtime class; if the two disagree, the as-cast yields null and the branch does
            // nothing.
            var refFilterType = quantityCombination.FilterType;

            if (refFilterType == FilterType.CategoryAndFamily)
            {
                var combination = quantityCombination as QuantityCombinationCateAndFa;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Category, combination.Family);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            // Duplicates are detected by name: if another combination already
                            // queued a filter with this name, this one is skipped, and so are its
                            // children.
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.Category)
            {
                var combination = quantityCombination as QuantityCombinationCate;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Category);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.Diameter)
            {
                // Diameter filters are built from the category name plus the diameter, while the
                // GangJin branch below uses the diameter alone.
                var combination = quantityCombination as QuantityCombinationDiameter;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.CategoryName, combination.Diameter);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.GangJin)
            {
                var combination = quantityCombination as QuantityCombinationGangjin;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Diameter);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.GouJianXing)
            {
                // GetFilterStatus has no status for GouJianXing, so this branch never queues a
                // filter and never reaches the children. The same holds for every later branch in
                // this method.
                var combination = quantityCombination as QuantityCombinationGouJianXing;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.PinZiCodeString, combination.ShaPinZiCodeString, combination.KuaDu);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.ShuiNiAll)
            {
                var combination = quantityCombination as QuantityCombinationShuiNiAll;
                if (combination != null)
                {
                    // ToFilter is called without arguments here, so the filter takes no values
                    // from the combination.
                    var filter = refFilterType.ToFilter();
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.ShuiNiLengJin)
            {
                var combination = quantityCombination as QuantityCombinationShuiNiLengJin;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter();
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.ShuiNiShuiPing)
            {
                var combination = quantityCombination as QuantityCombinationShuiNiShuiPing;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter();
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.ShuiNiZhuiTi)
            {
                var combination = quantityCombination as QuantityCombinationShuiNiZhuiTi;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter();
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.ShuiNiClassification)
            {
                var combination = quantityCombination as QuantityCombinationShuiNiClassification;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.MaterialName, combination.ShuiNiMaterialTypeEnum);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.ShuiNiWaiSuanLiao)
            {
                var combination = quantityCombination as QuantityCombinationShuiNiGuJinWaiSuanLiao;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Guid1, combination.Guid2);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.KontPLY)
            {
                var combination = quantityCombination as KontPLYCombination;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Height);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.SeisMetope)
            {
                var combination = quantityCombination as SeismeAbutmentCombination;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Category, combination.Family, combination.Guid1, combination.Guid2);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.IsOutWall)
            {
                var combination = quantityCombination as IsOutWallCombination;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Guid);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.WorkPart)
            {
                var combination = quantityCombination as WorkPartCombination;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.Guid);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }
            else if (refFilterType == FilterType.MaterialName)
            {
                var combination = quantityCombination as QuantityCombinationMaterial;
                if (combination != null)
                {
                    var filter = refFilterType.ToFilter(combination.MaterialName);
                    if (filter != null)
                    {
                        var filterStatus = GetFilterStatus(combination.FilterType);
                        if (filterStatus != null)
                        {
                            if (!filterStatus.FilterNames.Contains(filter.GetName()))
                            {
                                filterStatus.AddToQueue(filter);
                                needToAdd = true;
                            }
                        }
                    }
                }
            }

            // Children are visited only after this combination's own filter was queued. Example: a
            // parent whose filter name is already present is skipped, and none of its descendants
            // are walked, even if their filters would be new.
            if (needToAdd)
            {
                // Only combinations that implement IRelationCombination expose Children. Each
                // child goes through the same steps recursively, one call per level of the
                // combination tree.
                if (quantityCombination is IRelationCombination combination)
                {
                    foreach (var subCombination in combination.Children)
                    {
                        this.AddFilterStatus(subCombination);
                    }
                }
            }
        }

        /// <summary>
        /// Queues a filter into the status for the filter's own GetFilterType; a type that
        /// GetFilterStatus maps to null is dropped.
        /// </summary>
        private void SetFilter(IFilter filter)
        {
            var refFilterType = filter.GetFilterType();

            var filterStatus = this.GetFilterStatus(refFilterType);
            if (filterStatus != null)
                filterStatus.AddToQueue(filter);
        }

        /// <summary>
        /// Queues a filter together with a key value taken from the combination: its Category,
        /// Diameter, Kind or MaterialName, depending on the combination's FilterType. Only the
        /// Category, CategoryAndFamily and Diameter cases reach a status. For the others,
        /// GetFilterStatus returns null and nothing is queued.
        /// </summary>
        private void SetFilter(IFilter filter, IQuantityCombination combination)
        {
            var refFilterType = combination.FilterType;

            if (refFilterType == FilterType.CategoryAndFamily)
            {
                var refCombination = combination as QuantityCombinationCateAndFa;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.Category);
                }
            }
            if (refFilterType == FilterType.Category)
            {
                var refCombination = combination as QuantityCombinationCate;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.Category);
                }
            }
            else if (refFilterType == FilterType.Diameter)
            {
                var refCombination = combination as QuantityCombinationDiameter;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.Diameter);
                }
            }
            else if (refFilterType == FilterType.GouJianXing)
            {
                var refCombination = combination as QuantityCombinationGouJianXing;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.Kind);
                }
            }
            else if (refFilterType == FilterType.WorkPart)
            {
                var refCombination = combination as WorkPartCombination;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.Kind);
                }
            }
            else if (refFilterType == FilterType.MaterialName)
            {
                var refCombination = combination as QuantityCombinationMaterial;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.MaterialName);
                }
            }
            else if (refFilterType == FilterType.ShuiNiClassification)
            {
                var refCombination = combination as QuantityCombinationShuiNiClassification;
                if (refCombination != null)
                {
                    SettingFilter(filter, refFilterType, refCombination.MaterialName);
                }
            }

            // Local function shared by the branches above: it looks up the status for the type and
            // passes the filter and key to AddToQueue, doing nothing when no status exists.
            void SettingFilter(IFilter f, FilterType ft, object o)
            {
                var filterStatus = this.GetFilterStatus(ft);
                if (filterStatus != null)
                    filterStatus.AddToQueue(f, o);
            }
        }
        #endregion

        #region 公共方法

        #region 组合方法

        /// <summary>
        /// Registers the combination's filters, and those of its newly registered descendants,
        /// through AddFilterStatus.
        /// </summary>
        public void Add(IQuantityCombination quantityCombination)
        {
            AddFilterStatus(quantityCombination);
        }

        public void Add(IQuantityCombination quantityCombination, Guid parentId)
        {
            AddFilterStatus(quantityCombination);
        }

        /// <summary>
        /// Detaches a combination from its parent, then drops it from the map. Returns false with
        /// no change when the Id is unknown, when its ParentId has no entry in the map, or when the
        /// parent's own Remove fails. The map entry is removed only after the parent accepted the
        /// removal, so the two agree after a failed call.
        /// </summary>
        public bool Remove(Guid id)
        {
            var quantityCombination = this.GetQuantityCombination(id);

            if (quantityCombination == null) return false;

            // A combination whose ParentId is Guid.Empty makes Remove return false unless the map
            // holds a key of Guid.Empty.
            var parentCombination = this._allCombinations.TryGetValue(quantityCombination.ParentId);

            if (parentCombination == null) return false;
            if (parentCombination.Remove(id) == false) return false;

            this._allCombinations.Remove(id);

            return true;
        }

        /// <summary>
        /// Empties the top-level list and the map but keeps the filter tree, so
        /// GetQuantityCombinations still goes through any filter statuses already present.
        /// </summary>
        public void Clear()
        {
            this._topCombinationGuids.Clear();
            this._allCombinations.Clear();
        }
        #endregion

        /// <summary>
        /// 获取筛选器状态
        /// </summary>
        /// <param name="filterType">筛选器类型</param>
        public IFilterStatus GetFilterStatus(FilterType filterType)
        {
            // Only four types have a status in the tree, each with its own status class: Category,
            // CategoryAndFamily, GangJin and Diameter. GouJianXing, MaterialName and every other
            // type return null, and callers in this class treat null as nothing to do.
            switch (filterType)
            {
                case FilterType.Category:

                    return this._filterStatus.GetFilterStatus<LayerFilterStatus>(FilterType.Category);

                case FilterType.CategoryAndFamily:

                    return this._filterStatus.GetFilterStatus<GangjinLayerFilterStatus>(FilterType.CategoryAndFamily);

                case FilterType.GangJin:

                    return this._filterStatus.GetFilterStatus<DInFormworkFilterStatus>(FilterType.GangJin);

                case FilterType.Diameter:

                    return this._filterStatus.GetFilterStatus<DiameterFilterStatus>(FilterType.Diameter);

                case FilterType.GouJianXing:

                    return null;

                case FilterType.MaterialName:

                    return null;

                default: return null;
            }
        }

        /// <summary>
        /// Delegates ordering by the given layer names to the filter tree. GetQuantityCombinations
        /// iterates the tree's Values, so its output follows whatever order the tree keeps.
        /// </summary>
        public void SortFilterStatusByLayer(IEnumerable<string> layerNames)
        {
            this._filterStatus.SortFilterStatusByLayer(layerNames);
        }

        /// <summary>
        /// 从TreeFilterStatus中获取组合
        /// </summary>
        public IList<IQuantityCombination> GetQuantityCombinations(IFilter filter = null)
        {
            // One list is shared by every status below, so results from each are appended in turn
            // rather than merged or deduplicated here.
            IList<IQuantityCombination> combinations = new List<IQuantityCombination>();

            // Filter statuses take priority: once any exist, the map and the top-level list are
            // not consulted at all.
            if (this._filterStatus.Values.Any())
            {
                foreach (var item in this._filterStatus.Values)
                {
                    // Each status appends its own combinations to the shared list and receives the
                    // filter as given, which may be null.
                    item.GetQuantityCombinations(combinations, filter);
                }
            }
            else
            {
                // With no statuses and no filter, only roots are returned, meaning entries whose
                // ParentId is Guid.Empty. The result follows the map's enumeration order, not the
                // order of _topCombinationGuids.
                if (filter == null)
                {
                    foreach (var item in this._allCombinations.Values)
                    {
                        if (item.ParentId == Guid.Empty)
                            combinations.Add(item);
                    }
                }
                else
                {
                    foreach (var item in this._allCombinations.Values)
                    {
                        // The filter's type is checked for each item. Types other than DongCeng
                        // and Workset match no case, so such a filter yields an empty list.
                        switch (filter.GetFilterType())
                        {
                            case FilterType.DongCeng:

                                var dongCengFilter = filter as DongCengFilter;

                                if (dongCengFilter != null)
                                {
                                    if (item.GetDongCengName() == dongCengFilter.Name)
                                        combinations.Add(item);
                                    // break leaves only the switch, while continue below jumps to
                                    // the next item when the cast fails. Either way, the item is
                                    // added only if its DongCeng name equals the filter's Name.
                                    break;
                                }
                                continue;

                            case FilterType.Workset:

                                var workSetFilter = filter as WorksetFilter;

                                if (workSetFilter != null)
                                {
                                    // Compares the combination's workset Id with the filter's
                                    // Guid. Roots and children are both considered here, unlike
                                    // the no-filter case above.
                                    if (item.GetWorksetId() == workSetFilter.Guid)
                                        combinations.Add(item);
                                    break;
                                }
                                continue;
                        }
                    }
                }
            }
            return combinations;
        }

        /// <summary>
        /// Looks up any combination, root or child, by Id in the map; a null result means not
        /// found.
        /// </summary>
        public IQuantityCombination GetQuantityCombination(Guid id)
        {
            var combination = this._allCombinations.TryGetValue(id);

            return combination;
        }

        /// <summary>
        /// 在更改Filter内容后，根据需求选择是否要将筛选器所控制的QuantityManager切分出来
        /// 并且剩余的量最小化
        /// </summary>
        /// <returns>需要独立展示的工程量管理器</returns>
        public QuantityManager GetSubQuantityManager(IFilter filter)
        {
            // Picks the combinations to move with the same rules as GetQuantityCombinations, so a
            // null filter with no statuses moves only the roots.
            var combinations = this.GetQuantityCombinations(filter);

            QuantityManager newManager = new QuantityManager();

            // Every moved combination becomes top-level in the new manager, whatever its ParentId.
            // Dictionary.Add throws ArgumentException if the selection holds the same Id twice,
            // which stops the move midway with this manager still untouched.
            foreach (var combination in combinations)
            {
                newManager._allCombinations.Add(combination.Id, combination);
                newManager._topCombinationGuids.Add(combination.Id);
            }

            // Removal runs only after the copy loop has completed, so a failure while copying
            // leaves this manager unchanged. Missing keys are ignored by both Remove calls, which
            // just return false.
            foreach (var combination in combinations)
            {
                this._allCombinations.Remove(combination.Id);
                this._topCombinationGuids.Remove(combination.Id);
            }

            return newManager;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Searches the tree under each top-level Guid in list order and returns the first non-null
        /// match from that combination's GetQuantityCombination. Returns null when the list is
        /// empty or nothing matches. The indexer throws KeyNotFoundException if a top-level Guid
        /// has no entry in the map.
        /// </summary>
        private IQuantityCombination GetSingleQuantity(Guid guid)
        {
            IQuantityCombination result = null;

            foreach (var item in this._topCombinationGuids)
            {
                result = this._allCombinations[item].GetQuantityCombination(guid);
                if (result != null)
                    break;
            }
            return result;
        }
        #endregion
    }
}
