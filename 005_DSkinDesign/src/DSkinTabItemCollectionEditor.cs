/*
 * Collection editor for tab items that offers DSkinTabItem as the first choice of new item type,
 * ahead of the types the base editor offers.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;
using DSkin.DirectUI;
using DSkin.Controls;

namespace DSkin.Design
{
    public class DSkinTabItemCollectionEditor : DuiControlCollectionEditor
    {
        public DSkinTabItemCollectionEditor(Type type)
            : base(type)
        {            
        }
        protected override Type[] CreateNewItemTypes()
        {
            Type[] types = base.CreateNewItemTypes();
            // Shifts the base types one slot: base [A, B] becomes [DSkinTabItem, A, B].
            Type[] innertypes = new Type[types.Length + 1];
            innertypes[0] = typeof(DSkinTabItem);
            for (int i = 1; i < innertypes.Length; i++)
            {
                innertypes[i] = types[i - 1];
            }
            return innertypes;
        }
    }
}
