/*
 * Holds the on/off state of a tree filter as a data-contract object: a nested map runs from unit
 * project ID through list ID and category to one flag per item, beside a flat map of group-number
 * flags.
 */
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV2.DB.Enum;
using BriraLin.GclZaojiaAPIV2.DB.Filters;

namespace BriraLin.GclZaojiaAPIV2.DB.Filters
{
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using BriraLin.GclZaojiaAPIV2.DB.Filters;

    [ServiceKnownType(typeof(TreeFilterStatus))]
    [Serializable]
    [DataContract]
    public partial class TreeFilterStatus : IFilterStatus
    {
        /// <summary>
        /// Carries no DataMember attribute, so it is not serialized; its value is always Tree.
        /// </summary>
        public FilterType FilterType
        {
            get { return FilterType.Tree; }
        }


        /// <summary>
        ///     单位工程 ID, 清单 ID, 清单类别, 清单项目 ID
        /// </summary>
        [DataMember]
        public IDictionary<string, IDictionary<string, IDictionary<string, bool>>> Status { get; private set; }

        /// <summary>
        ///     分组编号状态
        /// </summary>
        [DataMember]
        public IDictionary<string, bool> GroupNumberStatus { get; private set; }
    }
}
