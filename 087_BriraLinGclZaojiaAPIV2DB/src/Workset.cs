/*
 * Describes one workset as a serializable data contract: an Id, a Name, a ZuofaMode, the
 * QuantityManager that holds its quantity combinations, and a ParentId linking it to a parent
 * workset. Properties are plain field accessors with no checks.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using BriraLin.GclZaojiaAPIV2.DB.Enum;
using BriraLin.GclZaojiaAPIV2.DB.Quantity;
using BriraLin.GclZaojiaAPIV2.DB.QuantityCombination;
using BriraLin.GclZaojiaAPIV2.Utility;

namespace BriraLin.GclZaojiaAPIV2.DB
{
    [DataContract]
    [Serializable]
    [ServiceKnownType(typeof(Workset))]
    public class Workset
    {
        private Guid _id;
        private string _name;
        private ZuofaMode _zuofaMode;
        private QuantityManager _quantityManager;
        private Guid _parentId;

        #region 属性
        [DataMember]
        public Guid Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public ZuofaMode ZuofaMode
        {
            get { return _zuofaMode; }
            set { _zuofaMode = value; }
        }

        [DataMember]
        public QuantityManager QuantityManager
        {
            get { return this._quantityManager; }
            set { this._quantityManager = value; }
        }

        /// <summary>
        /// 工作集父级Id，根级则是空
        /// </summary>
        [DataMember]
        public Guid ParentId
        {
            get { return this._parentId; }
            set { this._parentId = value; }
        }
        #endregion

        /// <summary>
        /// Leaves every field at its default, so Id and ParentId are Guid.Empty and QuantityManager
        /// is null until a caller assigns one.
        /// </summary>
        public Workset()
        { }

        /// <summary>
        /// Sets only Name; Id stays Guid.Empty and no QuantityManager is created.
        /// </summary>
        public Workset(string name)
        {
            this.Name = name;
        }
        
    }
}
