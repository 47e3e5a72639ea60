// Own code written for the build: the names the settlement project page (XmPageViewModel_Jssh, XmPageView_Jssh) calls
// and no part holds, written from those callers: its enums (values chosen, each one differing from its siblings), its
// messages, the file-command processor it sends its commands to, the rows it passes about, the layer (土层) parameters
// it compares and applies, and the workflow states a networked project is opened under.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>The kinds of files the settlement page opens: a settlement file or a resource (人材机) file.</summary>
    public enum EnumLxEpt { Jssh, Rcj }

    /// <summary>The sources of a settlement-program row.</summary>
    public enum EnumZalremex { Composite, bottomIndustry, WithIndustry }

    public enum EnumLoadModel { wbs }

    /// <summary>The commands the page sends to the file-command processor.</summary>
    public enum EnumFileCommand { ZalremexInfoById, CreateSchemeJssh, DeleteScheme, DispatchPage, ApplyScheme, PageFileClose }

    public enum EnumTreeItem { Jssh }

    public enum EnumBottom { Project }

    public enum EnumModule { Jssh }

    /// <summary>Where an import is started from: the menu or the project tree.</summary>
    public enum EnumImport { Menu, Tree }

    /// <summary>The frames of the main window a page is dispatched to.</summary>
    public enum FrameMain { DispatchPage }

    /// <summary>The kinds of a unit project's father node.</summary>
    public enum DwgcType { Dwgc, Multi, Signle }

    /// <summary>The workflow states of a project; from BuJunZhunJinRu on it may be opened.</summary>
    public enum EnumFillWorkState { None = 0, BuJunZhunJinRu = 1 }

    /// <summary>The page's messages and the area expression of its SQL (texts chosen from their names).</summary>
    public static class EnumSys
    {
        public const string JsshIsNot = "未找到结算方案";
        public const string JsshIsNotRcj = "结算方案不在人材机库中";
        public const string NotFourJsshKz = "未找到对应的结算方案";
        public const string ApplyToOther = "确定将方案应用到其他工程？";
        public const string CheckXm = "工程检查未通过";
        public const string JsshRcj = "至少要保留一个方案";
        /// <summary>The area value of the cap-and-column expression: the column count (@counts) as text.</summary>
        public const string JzmjExpression_JSSH_GC_4 = "cast(@counts as nvarchar(200))";
    }

    /// <summary>The page's message box.</summary>
    public static class zd
    {
        public static class MessageBox_Static
        {
            public static void ShowMessageBox(string text)
            {
                MessageBox.Show(text, "提示");
            }
        }
    }

    /// <summary>Sends a page's file commands to the handler registered for each.</summary>
    public class FileCommandProcessor
    {
        private readonly Dictionary<EnumFileCommand, Func<object[], object>> handlers = new Dictionary<EnumFileCommand, Func<object[], object>>();

        public void Register(EnumFileCommand command, Func<object[], object> handler)
        {
            handlers[command] = handler;
        }

        /// <summary>The answer of the command's handler, or null when none is registered.</summary>
        public object Query(EnumFileCommand command, params object[] args)
        {
            Func<object[], object> handler;
            return handlers.TryGetValue(command, out handler) ? handler(args) : null;
        }

        public void Handle(int mode, EnumFileCommand command, params object[] args)
        {
            Query(command, args);
        }
    }

    public static class Application_Static
    {
        /// <summary>The file-command processor. It answers ZalremexInfoById itself: the scheme of a project node
        /// (args: scheme, project node guid, fixed id) holds the rows not deleted whose MX_pid is that node (the
        /// callers find a node's rows by MX_pid).</summary>
        public static FileCommandProcessor Processor { get; } = CreateProcessor();

        /// <summary>How the program runs (an EnumApplication name).</summary>
        public static string RunType { get; set; } = global::Interface.EnumApplication.ZaoJia.ToString();

        private static FileCommandProcessor CreateProcessor()
        {
            var processor = new FileCommandProcessor();
            processor.Register(EnumFileCommand.ZalremexInfoById, args =>
            {
                string node = args.Length > 1 ? Convert.ToString(args[1]) : null;
                return new global::Alvorio.WPF.ZaoJia.ViewModel.XmPageViewModel.Zalremex { Value = FindTable.FindAll<ZaoJia_GC_Zalremex>(o => !o.isDelete && string.Equals(o.MX_pid, node, StringComparison.OrdinalIgnoreCase)) };
            });
            return processor;
        }
    }

    public static class ConfigCommon__Static
    {
        /// <summary>The key of the configured control of a parameter type (type.name).</summary>
        public static object GetControlByParameterType(string type, string name)
        {
            return type + "." + name;
        }
    }

    /// <summary>What a page dispatch carries: the tree item, the bottom tab, the name, the frame and the module.</summary>
    public class Jxbt
    {
        public Jxbt(string treeItem, string bottom, string name, FrameMain frame, EnumModule module)
        {
            TreeItem = treeItem;
            Bottom = bottom;
            Name = name;
            Frame = frame;
            Module = module;
        }

        public string TreeItem { get; private set; }
        public string Bottom { get; private set; }
        public string Name { get; private set; }
        public FrameMain Frame { get; private set; }
        public EnumModule Module { get; private set; }
    }

    /// <summary>A selected cell of the settlement grid: its project node (pid), scheme (StrJssh), fixed id and column;
    /// strSelect holds the selected schemes, comma-separated.</summary>
    public class StructCeil
    {
        public string pid { get; set; }
        public string StrJssh { get; set; }
        public string FixedId { get; set; }
        public int Mcolumn { get; set; }
        public string strSelect { get; set; }
    }

    /// <summary>The summary row of a scheme's sheet.</summary>
    public static class SchemeContentVM
    {
        public static StrcutRcjHz GetStrcutRcjHz(ZaoJia_GC_Zalremex o, bool withValue)
        {
            return new StrcutRcjHz
            {
                strJscxmc = o.ProjectName,
                strJssh = o.guid.ToString(),
                JsshId = o.FixedId,
                strJslx = o.ZalremexName_VarDesc,
                strTclb = o.TclbName_VarDesc,
                JzmjValue = Convert.ToDouble(o.JzmjFullValue == null ? 0 : o.JzmjFullValue),
                lValue = withValue ? o.hzValue.ToString(CultureInfo.InvariantCulture) : null
            };
        }
    }

    /// <summary>A layer (土层) parameter: its name (Bz1) and thickness (Bz9), and the closure group it belongs to.</summary>
    public class StructAssemblyParameter
    {
        public StructAssemblyParameter()
        {
        }

        public StructAssemblyParameter(ZaoJia_GC_Zalremex row)
        {
            Bz1 = row.Bz1;
            Bz9 = row.Bz9;
        }

        public string Bz1 { get; set; }
        public string Bz9 { get; set; }
        public string BHDTBunch { get; set; }
    }

    /// <summary>Compares and applies layer parameters.</summary>
    public static class AssemblyParameter
    {
        private static decimal Thickness(StructAssemblyParameter p)
        {
            decimal d;
            return decimal.TryParse(p.Bz9, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>The layers' summary: [0] the number of layers, [1] the total thickness, [2] the total thickness of
        /// the layers not closed (with no name). The order is chosen; callers compare [1] and the last.</summary>
        public static IEnumerable<string> CalComponentDetail(List<StructAssemblyParameter> layers)
        {
            yield return layers.Count.ToString(CultureInfo.InvariantCulture);
            yield return layers.Sum(Thickness).ToString(CultureInfo.InvariantCulture);
            yield return layers.Where(o => string.IsNullOrEmpty(o.Bz1)).Sum(Thickness).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The layers of the scheme that the stored layers lack (by name and thickness).</summary>
        public static List<StructAssemblyParameter> DifferentSetNotOpen(List<StructAssemblyParameter> scheme, List<StructAssemblyParameter> stored)
        {
            return scheme.Where(o => !stored.Any(s => s.Bz1 == o.Bz1 && s.Bz9 == o.Bz9)).ToList();
        }

        /// <summary>Writes the layers onto the node's rows, in order, and saves the rows.</summary>
        public static void SaveApplyScheme(List<ZaoJia_GC_Zalremex> rows, List<object> heads, List<object> layerLists, string guid, bool isNew, bool save)
        {
            var layers = layerLists.OfType<List<StructAssemblyParameter>>().FirstOrDefault() ?? new List<StructAssemblyParameter>();
            for (int i = 0; i < rows.Count && i < layers.Count; i++)
            {
                rows[i].Bz1 = layers[i].Bz1;
                rows[i].Bz9 = layers[i].Bz9;
            }
            if (save)
            {
                rows.ForEach(FindTable.Save);
            }
        }
    }

    public static class JsshListExtensions
    {
        /// <summary>A copy of the list whose layer items are copies too.</summary>
        public static List<StructAssemblyParameter> Clone(this List<StructAssemblyParameter> list)
        {
            return list.Select(o => new StructAssemblyParameter { Bz1 = o.Bz1, Bz9 = o.Bz9, BHDTBunch = o.BHDTBunch }).ToList();
        }

        public static T DeserializeJson<T>(this string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }

    public static class ReplaceWord
    {
        /// <summary>The text with each part between the two marks (marks included) replaced by what the function makes
        /// of it: "[2*3]+1" with an evaluator gives "6+1".</summary>
        public static string ReplaceBetweenOneAndTwo(string text, string one, string two, Func<string, string> replace)
        {
            var sb = new StringBuilder();
            int pos = 0;
            while (true)
            {
                int start = text.IndexOf(one, pos, StringComparison.Ordinal);
                int end = start < 0 ? -1 : text.IndexOf(two, start + one.Length, StringComparison.Ordinal);
                if (end < 0)
                {
                    sb.Append(text.Substring(pos));
                    return sb.ToString();
                }
                sb.Append(text, pos, start - pos);
                sb.Append(replace(text.Substring(start + one.Length, end - start - one.Length)));
                pos = end + two.Length;
            }
        }
    }

    /// <summary>The workflow states of the networked projects, by project Id, as the workflow server hands them on
    /// when it signs in. No part holds that server: nothing fills them here, so networked opens are refused.</summary>
    public static class FillWorkHelper
    {
        public static Dictionary<int?, int> States { get; } = new Dictionary<int?, int>();

        public static Dictionary<int?, int> GetFillWorkStateById(int? id)
        {
            return States.Where(o => o.Key == id).ToDictionary(o => o.Key, o => o.Value);
        }

        public static int GetCurrentStatusById(int? id)
        {
            int state;
            return id != null && States.TryGetValue(id, out state) ? state : (int)EnumFillWorkState.None;
        }
    }

    public class WorkLoad_BLL
    {
        /// <summary>The name of the project's workflow state, empty when it has none.</summary>
        public string GetFlowStatusTextById(int? id)
        {
            int state = FillWorkHelper.GetCurrentStatusById(id);
            return state == (int)EnumFillWorkState.None ? string.Empty : ((EnumFillWorkState)state).ToString();
        }
    }
}
