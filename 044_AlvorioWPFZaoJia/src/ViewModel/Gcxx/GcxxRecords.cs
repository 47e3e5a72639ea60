// Own code written for the build: the other halves of the project-information records (单项 / 单位工程信息)
// that their property grids edit: values kept by key (a property's number and its descriptive name), whether
// a write changed the value, and the two change notices (PropertyChanged under the property's name, then the
// model's second channel).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gcxx
{
    public partial class SubItemRecord
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        private string GetValue(string key)
        {
            string v;
            return _values.TryGetValue(key, out v) ? v : null;
        }

        /// <summary>Stores the value under the key; true when it differs from what was stored.</summary>
        private bool SetValue(string key, object value)
        {
            string text = value == null ? null : value.ToString();
            if (_values.ContainsKey(key) && _values[key] == text) return false;
            _values[key] = text;
            return true;
        }

        private new void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged2([CallerMemberName] string propertyName = null)
        {
            OnPropertyChangedEx(propertyName);
        }
    }

    public partial class UnitRecord
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        private string GetValue(string key)
        {
            string v;
            return _values.TryGetValue(key, out v) ? v : null;
        }

        /// <summary>Stores the value under the key; true when it differs from what was stored.</summary>
        private bool SetValue(string key, object value)
        {
            string text = value == null ? null : value.ToString();
            if (_values.ContainsKey(key) && _values[key] == text) return false;
            _values[key] = text;
            return true;
        }

        private new void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged2([CallerMemberName] string propertyName = null)
        {
            OnPropertyChangedEx(propertyName);
        }
    }
}
