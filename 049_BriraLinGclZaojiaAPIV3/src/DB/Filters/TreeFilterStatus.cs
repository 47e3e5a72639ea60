/*
 * Holds the checked state of a three-level filter tree and a flat set of checked unit entries, as
 * a serializable data contract that implements IFilterStatus. Status nests dictionaries down to
 * one bool per leaf key, while GroupNumberStatus keeps a single bool per key.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace BriraLin.GclZaojiaAPIV3.DB.Filters
{
    [ServiceKnownType(typeof(TreeFilterStatus))]
    [DataContract]
    [Serializable]
    public class TreeFilterStatus : IFilterStatus
    {
        /// <summary>
        /// FilterType has no setter and no DataMember attribute, so it is not written when the
        /// object is serialized.
        /// </summary>
        public FilterType FilterType
        {
            get { return default(FilterType); }
        }

        /// <summary>
        /// 单位工程--》地点--》分部分项工程 的树在构造时的状态
        /// </summary>
        [DataMember]
        public IDictionary<string, IDictionary<string, IDictionary<string, bool>>> Status
        {
            // The setter is private, and nothing in this class assigns Status, so a newly
            // constructed instance leaves it null.
            get;
            private set;
        }

        /// <summary>
        /// 当前分项树中的分部分项工程当前选中的位置类型状态
        /// </summary>
        private IDictionary<string, bool> _currentPosSetStatus;

        /// <summary>
        /// 构造
        /// </summary>
        public TreeFilterStatus()
        {
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        [DataMember]
        public IDictionary<string, bool> GroupNumberStatus
        {
            // Like Status, this is only assigned through its private setter, which the data
            // contract serializer can still reach.
            get;
            private set;
        }
    }
}
