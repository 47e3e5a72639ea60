/*
 * Describes one work set as a serializable data contract: its Guid, name, measurement mode, the
 * QuantityManager that holds its quantity data, its parent's Guid, and two lists for the pricing
 * basis and the measure-item settings. Work sets form a hierarchy only through ParentId, a plain
 * Guid, so walking the hierarchy means matching Ids rather than following references. An instance
 * made with the parameterless constructor starts with null name, manager and lists, and with empty
 * Guids.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using BriraLin.GclZaojiaAPIV3.Entity.ZaojiaProject;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using BriraLin.GclZaojiaAPIV3.DB.CsmxZhanshi;
using BriraLin.GclZaojiaAPIV3.DB.ZaojiaProject;
using BriraLin.GclZaojiaAPIV3.DB.ZaojiaPriceBase;
using BriraLin.GclZaojiaAPIV3.Entity.MessageEntity.BaseInfo;


namespace BriraLin.GclZaojiaAPIV3.DB
{
    [Serializable]
    [ServiceKnownType(typeof(Workset))]
    [DataContract]
    public class Workset
    {
        private Guid _id;
        private string _name;
        private ZuofaMode _mode;
        /// <summary>
        /// Holds the caller's QuantityManager by reference, since the setter does not copy it, so a
        /// change made through either reference shows in both.
        /// </summary>
        private QuantityManager _quantityManager;

        /// <summary>
        /// The getter returns this list itself, so callers can add or remove items in place. Only
        /// replacing the whole list needs the private setter, which this class never calls.
        /// </summary>
        private IList<ZaojiaGfSjBase> _gfSjBaseList;
        /// <summary>
        /// 计价方式
        /// </summary>
        [DataMember]
        public IList<ZaojiaGfSjBase> GfSjBaseList
        {
            get
            {
                return _gfSjBaseList;
            }
            private set
            {
                _gfSjBaseList = value;
            }
        }

        /// <summary>
        /// Follows the same rule as _gfSjBaseList: it can be changed in place through the getter,
        /// but it can only be replaced through the private setter.
        /// </summary>
        private IList<ZaojiaZjCsxmBase> _zjCsxmBaseList;

        /// <summary>
        /// 造价措施项目设置
        /// </summary>
        [DataMember]
        public IList<ZaojiaZjCsxmBase> ZjCsxmBaseList
        {
            get
            {
                return _zjCsxmBaseList;
            }
            private set
            {
                _zjCsxmBaseList = value;
            }
        }

        /// <summary>
        /// Guid.Empty until set. It links to the parent work set by id only and keeps no reference
        /// to the parent object.
        /// </summary>
        private Guid _parentId;

        public Workset()
        {
            
        }

        public Workset(string name)
        {
           
        }

        #region props

        /// <summary>
        /// 工作集Id，guid类型
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// 工作集名称，默认与清单相同
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// 工作集的计量方式
        /// </summary>
        [DataMember]
        public ZuofaMode ZuofaMode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        /// <summary>
        /// 工程量数据集合
        /// </summary>
        [DataMember]
        public QuantityManager QuantityManager
        {
            get
            {
                return _quantityManager;
            }
            set
            {
                _quantityManager = value;
            }
        }

        /// <summary>
        /// 父工作集的ID
        /// </summary>
        [DataMember]
        public Guid ParentId
        {
            get
            {
                return _parentId;
            }
            set
            {
                _parentId = value;
            }
        }

        #endregion
    }
}
