/*
 * Designer action list that exposes a component's Items collection, read through the component's
 * type descriptor rather than a typed reference, so any component with a matching property can use
 * it.
 */
using DSkin.Common;
using DSkin.Controls;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DSkin.Design
{
    class DSkinDynamicListBoxDesignerActionList : DesignerActionList
    { 
        public DSkinDynamicListBoxDesignerActionList(IComponent c)
            : base(c)
        { 
        }
        public Collection<DSkinDynamicListBoxItem> Items
        {
            // The cast throws InvalidCastException if the property holds a different collection
            // type.
            get { return (Collection<DSkinDynamicListBoxItem>)GetPropertyByName("Items").GetValue(base.Component); }
        }
        private PropertyDescriptor GetPropertyByName(string propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(Component)[propName];
            if (null == prop)
                throw new ArgumentException("property not found!", propName);
            else
                return prop;
        }
    }
}
