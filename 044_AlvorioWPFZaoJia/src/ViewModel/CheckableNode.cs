/*
 * Models filter-tree nodes that each hold a name and a check state, and lets listeners hear when a
 * node of a given kind becomes checked. Setting IsChecked stores the value, raises a property
 * change, then calls the virtual RaiseIsChecked hook. The Group, Layer and ComponentName
 * subclasses each keep their own static Action, fire it from that hook when the node is now
 * checked, and also let callers fire it directly through RaiseEvent.
 */
using System;
using Alvorio.WPF.ZaoJia.ViewModel;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CheckableNodeForFilter : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        private bool _isChecked;
        private string _name;

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // No equality check is made, so assigning the same value again still raises the
                // change and calls the hook.
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
                // The hook runs after the field is stored, so an override that reads IsChecked
                // sees the new value.
                RaiseIsChecked();
            }
        }

        /// <summary>
        /// The base hook does nothing, so ComponentBhCheckableNode, which overrides nothing,
        /// notifies no static listener when checked.
        /// </summary>
        protected virtual void RaiseIsChecked()
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }
    }

    public class GroupCheckableNode : Alvorio.WPF.ZaoJia.ViewModel.CheckableNodeForFilter
    {
        /// <summary>
        /// Because the list is static, one set of handlers is shared by every GroupCheckableNode.
        /// Each subclass declares its own list, so a Group subscriber never hears Layer or
        /// ComponentName nodes.
        /// </summary>
        private static Action somethingChanged;
        public static event Action SomethingChanged
        {
            add { somethingChanged += value; }
            remove { somethingChanged -= value; }
        }

        /// <summary>
        /// Fires whatever any node's check state is, and does nothing when no handler is
        /// subscribed.
        /// </summary>
        public static void RaiseEvent()
        {
            if (somethingChanged != null)
            {
                GroupCheckableNode.somethingChanged();
            }
        }

        protected override void RaiseIsChecked()
        {
            // Only a change to checked fires; unchecking a node notifies no one.
            if (this.IsChecked)
            {
                if (somethingChanged != null)
                {
                    GroupCheckableNode.somethingChanged();
                }
            }
        }
    }

    public class LayerCheckableNode : Alvorio.WPF.ZaoJia.ViewModel.CheckableNodeForFilter
    {
        private static Action somethingChanged;
        public static event Action SomethingChanged
        {
            add { somethingChanged += value; }
            remove { somethingChanged -= value; }
        }

        public static void RaiseEvent()
        {
            if (somethingChanged != null)
            {
                LayerCheckableNode.somethingChanged();
            }
        }

        protected override void RaiseIsChecked()
        {
            if (this.IsChecked)
            {
                if (somethingChanged != null)
                {
                    LayerCheckableNode.somethingChanged();
                }
            }
        }
    }

    public class ComponentNameCheckableNode : Alvorio.WPF.ZaoJia.ViewModel.CheckableNodeForFilter
    {
        private static Action somethingChanged;
        public static event Action SomethingChanged
        {
            add { somethingChanged += value; }
            remove { somethingChanged -= value; }
        }

        public static void RaiseEvent()
        {
            if (somethingChanged != null)
            {
                ComponentNameCheckableNode.somethingChanged();
            }
        }

        protected override void RaiseIsChecked()
        {
            if (this.IsChecked)
            {
                if (somethingChanged != null)
                {
                    ComponentNameCheckableNode.somethingChanged();
                }
            }
        }
    }

    public class ComponentBhCheckableNode : Alvorio.WPF.ZaoJia.ViewModel.CheckableNodeForFilter
    {
    }
}
