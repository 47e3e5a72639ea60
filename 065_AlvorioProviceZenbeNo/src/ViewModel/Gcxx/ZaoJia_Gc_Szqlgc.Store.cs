// Own code written for the build: the members ZaoJia_Gc_Szqlgc's GetValue/SetValue call to reach the
// open unit project's overview values (CommonMethod's store).
using System;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    public partial class ZaoJia_Gc_Szqlgc
    {
        /// <summary>One edit of a value: A the text before, B the text given.</summary>
        public class ValueEdit
        {
            public string A { get; set; }
            public string B { get; set; }
        }

        /// <summary>The unit project whose values the grid shows.</summary>
        ZaoJia_Property CurrObj
        {
            get { return TreeParameter.CurrentGcxx; }
        }

        /// <summary>Gives key a row on sheet bm of the current project, so that reading it finds one.</summary>
        void AddKeyValue(string key, string bm)
        {
            CommonMethod.Find(CurrObj, key, bm, CurrObj != null);
        }

        /// <summary>Stores on obj, under key on sheet bm, the text pick chooses from the edit (old A, given B).</summary>
        bool For(ZaoJia_Property obj, string key, string value, Func<ValueEdit, string> pick, string bm)
        {
            if (obj == null)
                return false;
            var row = CommonMethod.Find(obj, key, bm, true);
            row.Value = pick(new ValueEdit { A = row.Value, B = value });
            return true;
        }
    }
}
