/*
 * Designer for DirectUI controls that, on initialization, replaces the type descriptor filter
 * service in the designer's service container with a wrapper. The wrapper forwards attribute,
 * event and property filtering to the service it replaced. For a DirectUI control nested in
 * another DirectUI control, it then marks Location browsable so the property grid lists it. Each
 * initialization wraps whichever service is registered at that moment, which may already be a
 * wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms.Design.Behavior;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using DSkin.DirectUI;
using System.Collections;
using System.Windows.Forms;
using DSkin.Controls;

namespace DSkin.Design
{
    public class DuiBaseControlDesigner : ComponentDesigner
    {      
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            
            var services = (IServiceContainer)GetService(typeof(IServiceContainer));
            if (services != null)
            {
                var old = (ITypeDescriptorFilterService)GetService(typeof(ITypeDescriptorFilterService));
                if (old != null)
                    services.RemoveService(typeof(ITypeDescriptorFilterService));
                services.AddService(typeof(ITypeDescriptorFilterService),new TypeDescriptorFilterService(old));
            }
        }
        /// <summary>
        /// Fetched from the designer's services on first use and cached in the field below.
        /// </summary>
        protected BehaviorService BehaviorService
        {
            get
            {
                if (behaviorService == null)
                {
                    behaviorService = GetService(typeof(BehaviorService)) as BehaviorService;
                }
                return behaviorService;
            }
        }

        private BehaviorService behaviorService = null;
    }      

    class TypeDescriptorFilterService : ITypeDescriptorFilterService
    {
        public TypeDescriptorFilterService(ITypeDescriptorFilterService old)
        {
            this.old = old;
        }

        public bool FilterAttributes(IComponent component, IDictionary attributes)
        {
            return old.FilterAttributes(component, attributes);
        }

        public bool FilterEvents(IComponent component, IDictionary events)
        {
            return old.FilterEvents(component, events);
        }

        private ITypeDescriptorFilterService old = null;
        public bool FilterProperties(IComponent component, IDictionary properties)
        {
            var result = true;           
            // The wrapped service's result is ignored, and this method always returns true, which
            // under the filter service contract marks the filtered properties as cacheable.
            old.FilterProperties(component, properties);           
            var ctrl = component as DuiBaseControl;
            if (ctrl != null && ctrl.Parent is DuiBaseControl)
            {
                var locationProperty = properties["Location"] as PropertyDescriptor;
                if (locationProperty != null)
                {
                    // CreateProperty copies the existing descriptor with BrowsableAttribute.Yes
                    // added, replacing the entry in the dictionary the property grid reads.
                    properties["Location"] = TypeDescriptor.CreateProperty(locationProperty.ComponentType, locationProperty, 
                        new Attribute[] { BrowsableAttribute.Yes });
                }
            }
            return result;
        }
    }
}
