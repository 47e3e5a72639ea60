using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TorveRex;
using TorveRex.Bizlogic;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>
    /// 018-026: each area plug-in lands beside the program under the name the splash's plug-in scan
    /// (001 frmScreen) loads ("Alvorio*.dll"), and the scan's rule (BaseForm or IRunner types, each
    /// [TBUI] key, a later type replacing an earlier one only with ReplaceBZB) registers its forms.
    /// </summary>
    public class PluginScanTests
    {
        /// <summary>The splash's registration of one DLL's types over what is registered already.</summary>
        static void Scan(string dll, Dictionary<string, Type> formTypes)
        {
            foreach (Type tp in Assembly.LoadFrom(dll).GetTypes())
            {
                if (!ComFunction.IsBaseOfType(tp, typeof(BaseForm)) && !ComFunction.IsBaseOfType(tp, typeof(IRunner)))
                {
                    continue;
                }
                foreach (TBUIAttribute attr in tp.GetCustomAttributes(typeof(TBUIAttribute), true))
                {
                    if (!formTypes.ContainsKey(attr.DisplayType))
                    {
                        formTypes.Add(attr.DisplayType, tp);
                    }
                    else if (attr.ReplaceBZB)
                    {
                        formTypes[attr.DisplayType] = tp;
                    }
                }
            }
        }

        [Fact]
        public void Each_area_dll_registers_its_forms_over_the_base_ui()
        {
            var expected = new[]
            {
                new[] { "Alvorio.TorveRex.UI.SelriRex.dll", "-104", "TorveRex.UI.SelriRex.frmViewZBFile" },
                new[] { "Alvorio.TorveRex.UI.DQBiaoKai.dll", "-100", "TorveRex.UI.DQBiaoKai.GenTouBiaoFile" },
                new[] { "Alvorio.TorveRex.UI.DQBiaoKai.dll", "M_NewFile", "TorveRex.UI.DQBiaoKai.frmNew" },
                new[] { "Alvorio.TorveRex.UI.TelmeLin.dll", "M_GetHYInfo", "TorveRex.UI.TelmeLin.GetHuiYuanInfo" },
                new[] { "Alvorio.TorveRex.UI.DQEvnoLin.dll", "26", "TorveRex.UI.DQEvnoLin.frmHWQDNew" },
                new[] { "Alvorio.TorveRex.UI.CYLETOR.dll", "M_NewFile", "TorveRex.UI.CYLETOR.frmNew" },
                new[] { "Alvorio.TorveRex.UI.FenreVik.dll", "25", "TorveRex.UI.FenreVik.MeterialImport" },
                new[] { "Alvorio.TorveRex.UI.TellaFen.dll", "M_NewFile", "TorveRex.UI.TellaFen.frmNew" },
                new[] { "Alvorio.TorveRex.UI.MIREVEX.dll", "M_ExpQD", "TorveRex.UI.MIREVEX.ZBQDExp" },
                new[] { "Alvorio.TorveRex.UI.DQQualeVioYKT.dll", "22", "TorveRex.UI.DQQualeVioYKT.HtmlShowForm" },
            };
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string[] row in expected)
            {
                string dll = Path.Combine(bin, row[0]);
                Assert.True(File.Exists(dll), row[0]);
                Assert.StartsWith("Alvorio", Path.GetFileName(dll));
                var formTypes = new Dictionary<string, Type>();
                Scan(dll, formTypes);
                Assert.Equal(row[2], formTypes[row[1]].FullName);
            }
        }
    }
}
