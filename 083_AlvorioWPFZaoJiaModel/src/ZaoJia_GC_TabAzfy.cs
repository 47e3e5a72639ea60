/*
 * ZaoJia_GC_TabAzfy holds a selected CostGroup, CostValue and CostDetail plus a default flag. Each
 * setter assigns and raises OnValueChanged under its property name only when the new value
 * differs.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;

using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model.Core;


namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class ZaoJia_GC_TabAzfy : ModelBase
    {
        /// <summary>
        /// The constructor assigns through the properties, so a non-null group or detail raises its
        /// change event during construction. SelValue starts null and isDefault starts false.
        /// </summary>
        public ZaoJia_GC_TabAzfy(CostGroup azfy,CostDetail mx)
        {
            SelAzfy = azfy;
            SelectedDetail = mx;
        }
        private bool _isDefault;
        public bool isDefault
        {
            get { return _isDefault; }
            set
            {
                if (value != _isDefault)
                {
                    _isDefault = value;
                    OnValueChanged(this, new OnValueEventArgs("isDefault"));
                }
            }
        }

        private CostGroup _SelAzfy;
        public CostGroup SelAzfy
        {
            get { return _SelAzfy; }
            set
            {
                if (value != _SelAzfy)
                {
                    _SelAzfy = value;
                    OnValueChanged(this, new OnValueEventArgs("SelAzfy"));
                }
            }
        }

        private CostValue _SelValue;
        public CostValue SelValue
        {
            get { return _SelValue; }
            set
            {
                if (value != _SelValue)
                {
                    _SelValue = value;
                    OnValueChanged(this, new OnValueEventArgs("SelValue"));
                }
            }
        }

        private CostDetail _mx;
        /// <summary>
        /// The property is backed by _mx but notifies as "SelectedDetail".
        /// </summary>
        public CostDetail SelectedDetail
        {
            get { return _mx; }
            set
            {
                if (value != _mx)
                {
                    _mx = value;
                    OnValueChanged(this, new OnValueEventArgs("SelectedDetail"));
                }
            }
        }
    }
}
