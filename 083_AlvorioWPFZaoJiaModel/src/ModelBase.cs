// Own code written for the build: the base of the model classes (no part holds it). Written from its callers and
// from the simpler copy in 062 (PririNia.Model.GlobalZaoJia.ModelBase): change notification on two channels
// and per-property error text; also OnValueEventArgs and the filter type codes its callers name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class ModelBase : INotifyPropertyChanged, INotifyPropertyChanging, IDataErrorInfo
    {
        /// <summary>A second change channel carrying DataEventArgs; raised only through OnChangedEx.</summary>
        [NonSerialized]
        public FastSmartWeakEvent<EventHandler<DataEventArgs>> PropertyChangedEx;

        /// <summary>Set when a value shown in a tree changed, so the tree is rebuilt.</summary>
        [NonSerialized]
        protected bool bupdatetree;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [field: NonSerialized]
        public event PropertyChangingEventHandler PropertyChanging;

        private Dictionary<string, string> _errors = new Dictionary<string, string>();

        [Browsable(false)]
        public virtual bool HasErrors { get { return _errors != null && _errors.Count > 0; } }

        public void SetError(string propertyName, string errorMessage)
        {
            _errors[propertyName] = errorMessage;
            OnPropertyChanged(propertyName);
        }

        public void OnChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>Several values changed: bound views are told of each name in turn.</summary>
        public void OnChanged(object[] propertyNames)
        {
            foreach (object name in propertyNames)
                OnPropertyChanged(Convert.ToString(name));
        }

        public void OnChangedEx(string propertyName)
        {
            OnPropertyChangedEx(propertyName);
        }

        public void ClearBinding()
        {
            PropertyChanged = null;
            PropertyChanging = null;
            PropertyChangedEx = null;
        }

        public void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void OnPropertyChanging(string propertyName)
        {
            var handler = PropertyChanging;
            if (handler != null)
                handler(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>A value changed: bound views are told through PropertyChanged under the args' name.</summary>
        public void OnValueChanged(object sender, OnValueEventArgs e)
        {
            OnPropertyChanged(e.Name);
        }

        public void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>Raises PropertyChanged with the name of the property the expression reads (() =&gt; Name).</summary>
        public void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            OnPropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        public void TriggerChanging(string propertyName)
        {
            OnPropertyChanging(propertyName);
        }

        public void TriggerChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>As RaisePropertyChanged(() =&gt; Name).</summary>
        public void NotifyPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            RaisePropertyChanged(property);
        }

        public void Notify(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        public void PropertyHasChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>Stores a new value in the field and, when it differs, raises PropertyChanged; true when it changed.</summary>
        protected bool SetProperty<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChangedEx(string propertyName)
        {
            if (PropertyChangedEx != null)
                PropertyChangedEx.Raise(this, new DataEventArgs(propertyName, enumDataType.Default));
        }

        protected void ClearError(string propertyName)
        {
            _errors.Remove(propertyName);
        }

        protected void ClearAllErrors()
        {
            var names = new List<string>(_errors.Keys);
            _errors.Clear();
            foreach (string p in names)
                OnPropertyChanged(p);
        }

        [Browsable(false)]
        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {
                if (_errors == null)
                    _errors = new Dictionary<string, string>();
                string error;
                return _errors.TryGetValue(columnName, out error) ? error : string.Empty;
            }
        }
    }

    /// <summary>Which value of a model changed (its property name) and, where given, the new value as text.</summary>
    public class OnValueEventArgs : EventArgs
    {
        public OnValueEventArgs(string name, string value = null)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    /// <summary>Type codes of the model's filters.</summary>
    public enum FilterTypeEnum { ListFilter, ListStatus }

    /// <summary>Type code of the tree filter.</summary>
    public enum FilterEnum { TreeSelect }
}
