// Own code written for the build: the 3020-standard field service and model helper 044's ProjectInfoRecord reads
// (_3020Service.GetField/SetField, _ModelHelper.Ejdm/CurrentEjdm/ReportParamService), and the finders of its
// attribute lists (DicProperty.FindInGCXX/FindInCheck/FindInPrecsion). A field is kept by its sheet (检查信息,
// or the pricing sheet CurrentEjdm), the unit's second-level code (Ejdm) and its name; an unset field reads "".
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.BriraLin.BriraLinModel.Model;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.IService.Gcxx
{
    public class GcxxModelHelper
    {
        /// <summary>The unit's second-level code its fields are kept under.</summary>
        public string Ejdm { get; set; }

        /// <summary>The sheet the pricing fields (计价方式, 计税方式) are kept on.</summary>
        public string CurrentEjdm { get; set; }

        public ReportParamService ReportParamService { get; } = new ReportParamService();

        /// <summary>The field values, by sheet, Ejdm and name.</summary>
        public Dictionary<Tuple<string, string, string>, string> Fields { get; } = new Dictionary<Tuple<string, string, string>, string>();

        /// <summary>Recalculates the project's amounts (sheet, whether only the sheet); set by whatever owns the project.</summary>
        public Action<string, bool> Recalculate { get; set; }
    }

    public class Gcxx3020Service
    {
        public string GetField(string name, string sheet, GcxxModelHelper helper)
        {
            return GetField(name, sheet, helper.Ejdm, helper);
        }

        public string GetField(string name, string sheet, string ejdm, GcxxModelHelper helper)
        {
            string value;
            return helper.Fields.TryGetValue(Tuple.Create(sheet, ejdm, name), out value) ? value : "";
        }

        public void SetField(string name, string sheet, GcxxModelHelper helper, string value)
        {
            SetField(name, sheet, helper.Ejdm, value, helper);
        }

        public void SetField(string name, string sheet, string ejdm, string value, GcxxModelHelper helper)
        {
            helper.Fields[Tuple.Create(sheet, ejdm, name)] = value;
        }
    }

    public static class PropertyListFinders
    {
        /// <summary>The project-information group (工程信息, 结算信息, 招投标信息) named key; null when no list holds it.</summary>
        public static Dictionary<string, List<_Property>> FindInGCXX(this List<Dictionary<string, List<_Property>>> lists, string key)
        {
            return Find(lists, key);
        }

        /// <summary>The check-information group (检查信息).</summary>
        public static Dictionary<string, List<_Property>> FindInCheck(this List<Dictionary<string, List<_Property>>> lists, string key)
        {
            return Find(lists, key);
        }

        /// <summary>The precision group (精度信息).</summary>
        public static Dictionary<string, List<_Property>> FindInPrecsion(this List<Dictionary<string, List<_Property>>> lists, string key)
        {
            return Find(lists, key);
        }

        private static Dictionary<string, List<_Property>> Find(List<Dictionary<string, List<_Property>>> lists, string key)
        {
            return lists.FirstOrDefault(d => d != null && d.ContainsKey(key));
        }
    }
}
