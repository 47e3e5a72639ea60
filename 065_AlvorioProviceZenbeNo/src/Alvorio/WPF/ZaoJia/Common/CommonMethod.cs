// Own code written for the build: the store of the project-overview values (工程概况, 计价依据, 工程特征 …)
// that the province's property-grid models (ZaoJia_Gc_Szgl, ZaoJia_Gc_Szqlgc, ZaoJia_Gc_Jzgc) read and
// write by key and sheet code. The values live in the open unit project's property sheets
// (TreeParameter.CurrentGcxx.DicProperty: sheet code -> rows with Bm and Value), read and written by 083's
// ZaoJia_Property.GetValue/SetValue; here only what those lack: the open project, a missing row (null on
// reading, added on first write) and the write of a plain row.
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Common
{
    public class CommonMethod
    {
        static readonly CommonMethod method = new CommonMethod();

        public static CommonMethod GetMethod()
        {
            return method;
        }

        /// <summary>The value of key on sheet bm of the open unit project (ZaoJia_Property.GetValue); null when it has none.</summary>
        public string GetValue(string key, string bm)
        {
            var gcxx = TreeParameter.CurrentGcxx;
            return Find(gcxx, key, bm, false) == null ? null : gcxx.GetValue(key, bm);
        }

        /// <summary>Stores value under key on sheet bm of the open unit project. ZaoJia_Property.SetValue writes a
        /// sheet's formula rows only: a plain row, or one missing yet, is written here.</summary>
        public bool SetValue(string key, string bm, string value)
        {
            var gcxx = TreeParameter.CurrentGcxx;
            if (gcxx == null)
                throw new InvalidOperationException("no unit project is open");
            var row = Find(gcxx, key, bm, true);
            if (row.IsDataStyle)
                return gcxx.SetValue(key, bm, value);
            row.Value = value;
            return true;
        }

        /// <summary>The row of key on sheet bm; added (empty) when add is set and it is missing.</summary>
        internal static _Property Find(ZaoJia_Property gcxx, string key, string bm, bool add)
        {
            if (gcxx == null)
                return null;
            if (gcxx.DicProperty == null)
            {
                if (!add) return null;
                gcxx.DicProperty = new Dictionary<string, List<_Property>>();
            }
            List<_Property> sheet;
            if (!gcxx.DicProperty.TryGetValue(bm, out sheet))
            {
                if (!add) return null;
                gcxx.DicProperty[bm] = sheet = new List<_Property>();
            }
            var row = sheet.Find(p => p.Bm == key);
            if (row == null && add)
            {
                row = new _Property(key, false);
                sheet.Add(row);
            }
            return row;
        }
    }

    /// <summary>Tells the views that a value of the project template (工程模板) changed.</summary>
    public class CommonModel
    {
        static readonly CommonModel model = new CommonModel();

        public static CommonModel GetModel()
        {
            return model;
        }

        public event EventHandler GcmbValueChanged;

        public void OpenGcmbValueChanged()
        {
            GcmbValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
