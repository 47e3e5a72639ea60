/*
 * ZaoJia_GC_JssBl is a ModelBase item with a name, a quantity and a GclJss reference. Each setter
 * reports its change through OnValueChanged. It is marked for both binary serialization and
 * protobuf-net.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model.Core.Property.Jsscsz;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// With SkipConstructor, protobuf-net does not run the constructor. With
    /// ImplicitFields.AllFields, every field, private ones included, gets a tag from 500 upward, so
    /// adding or renaming fields can shift the tags of stored data.
    /// </summary>
    [Serializable,ProtoBuf.ProtoContract(SkipConstructor = true, AsReferenceDefault = true, ImplicitFields = ProtoBuf.ImplicitFields.AllFields, ImplicitFirstTag = 500)]
    public class ZaoJia_GC_JssBl : ModelBase
    {

        public ZaoJia_GC_Gcljss GclJss;
        public ZaoJia_GC_JssBl()
        {
       
        }

        private string _Mc;
        /// <summary>
        /// A change is reported under "Mc", not "Name", so listeners must key on "Mc".
        /// </summary>
        public string Name
        {
            get { return _Mc; }
            set
            {
                if (value != _Mc)
                {
                    _Mc = value;
                    OnValueChanged(this, new OnValueEventArgs("Mc"));
                }
            }
        }

        private decimal _Sl;
        /// <summary>
        /// On a change, "Sl" is raised carrying the new value as text. It is followed by
        /// notifications for the cost total names and their unit-price counterparts.
        /// </summary>
        public decimal Quantity
        {
            get { return _Sl; }
            set
            {
                if (value != _Sl)
                {
                    _Sl = value;
                    OnValueChanged(this, new OnValueEventArgs("Sl", _Sl.ToString()));
                    OnValueChanged(this, new OnValueEventArgs("Rgf"));
                    OnValueChanged(this, new OnValueEventArgs("Clf"));
                    OnValueChanged(this, new OnValueEventArgs("Jxf"));
                    OnValueChanged(this, new OnValueEventArgs("Qt1"));
                    OnValueChanged(this, new OnValueEventArgs("Zj"));
                    OnValueChanged(this, new OnValueEventArgs("Gljfy"));
                    OnValueChanged(this, new OnValueEventArgs("Glf"));
                    OnValueChanged(this, new OnValueEventArgs("Lrf"));
                    OnValueChanged(this, new OnValueEventArgs("Qt2"));
                    OnValueChanged(this, new OnValueEventArgs("Qt2"));
                    OnValueChanged(this, new OnValueEventArgs("Hj"));                   
                    OnValueChanged(this, new OnValueEventArgs("Rgj"));
                    OnValueChanged(this, new OnValueEventArgs("Clj"));
                    OnValueChanged(this, new OnValueEventArgs("Jxj"));
                    OnValueChanged(this, new OnValueEventArgs("Qt1dj"));
                    OnValueChanged(this, new OnValueEventArgs("Zjdj"));
                    OnValueChanged(this, new OnValueEventArgs("Gljfydj"));
                    OnValueChanged(this, new OnValueEventArgs("Gldj"));
                    OnValueChanged(this, new OnValueEventArgs("Lrdj"));
                    OnValueChanged(this, new OnValueEventArgs("Qt2dj"));
                    OnValueChanged(this, new OnValueEventArgs("Hjdj"));
                }

                // "Zj" is raised on every assignment, including when the quantity is unchanged.
                OnValueChanged(this, new OnValueEventArgs("Zj"));
            }
        }



    }

}
