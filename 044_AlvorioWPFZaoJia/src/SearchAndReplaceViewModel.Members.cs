// Own code written for the build: what 044's SearchAndReplaceViewModel (find and replace in the open cost document)
// reaches, which no part holds: its values kept by name, the category choices of its two groups, the open JSON
// document with its resource categories, the home view it refreshes, the main project view (its property grid and
// status bar), and the message that closes the dialog.
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class SearchAndReplaceViewModel
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>The value stored under the name; one never set reads as its type's default, a collection or other
        /// class with a parameterless constructor as a new empty one, kept from then on.</summary>
        public T GetValue<T>(string name)
        {
            object v;
            if (values.TryGetValue(name, out v))
                return (T)v;
            Type t = typeof(T);
            if (t.IsClass && t != typeof(string) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                T created = Activator.CreateInstance<T>();
                values[name] = created;
                return created;
            }
            return default(T);
        }

        public void SetValue<T>(string name, T value)
        {
            values[name] = value;
            OnPropertyChanged(name);
        }

        /// <summary>MatchMode 1: labour, material, machinery, other.</summary>
        public SearchScopeOption SdRgj { get; } = new SearchScopeOption();
        public SearchScopeOption SdCl { get; } = new SearchScopeOption();
        public SearchScopeOption SdJsj { get; } = new SearchScopeOption();
        public SearchScopeOption SdQt { get; } = new SearchScopeOption();
        /// <summary>MatchMode 2: building, municipal, installation, tunnel works.</summary>
        public SearchScopeOption SdJzgc { get; } = new SearchScopeOption();
        public SearchScopeOption SdSzgc { get; } = new SearchScopeOption();
        public SearchScopeOption SdAzgc { get; } = new SearchScopeOption();
        public SearchScopeOption SdSdgc { get; } = new SearchScopeOption();
    }

    /// <summary>A category choice of the find/replace dialog (bound to its radio button).</summary>
    public class SearchScopeOption : ModelBase
    {
        public bool Checked { get; set; }
    }

    /// <summary>The open cost document: its JSON content; Close ends it.</summary>
    public class ZaoJiaJsonDocument
    {
        public ZaoJia_Json _ZaoJia_Json { get; set; } = new ZaoJia_Json();
        public bool IsClosed { get; private set; }
        public event EventHandler Closed;

        public void Close()
        {
            IsClosed = true;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A cost document's JSON content: its resource categories (工程资源类别).</summary>
    public class ZaoJia_Json
    {
        public List<CostItem> GCZYSLB { get; set; } = new List<CostItem>();
    }

    /// <summary>The home view: FindAndRelpate tells it the document's entries were searched or replaced.</summary>
    public class ZaoJiaHomeViewModel : ModelBase
    {
        public event EventHandler FoundOrReplaced;

        public void FindAndRelpate()
        {
            FoundOrReplaced?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The main project view: its property grid and status bar text.</summary>
    public class MainProjectView : ModelBase
    {
        public ZJPropertyGridState ZJPropertyGrid { get; } = new ZJPropertyGridState();
        public string StatusText { get; private set; }

        public void statusBarShowText(string text)
        {
            StatusText = text;
            OnPropertyChanged("StatusText");
        }
    }

    /// <summary>The property grid's edit state: ExitEditMode commits the pending edit.</summary>
    public class ZJPropertyGridState
    {
        public event EventHandler EditEnding;
        public bool IsEditing { get; set; }

        public void ExitEditMode()
        {
            if (!IsEditing)
                return;
            EditEnding?.Invoke(this, EventArgs.Empty);
            IsEditing = false;
        }
    }

    /// <summary>The objects the pages reach once they exist: the open document, the home view and the main project view.</summary>
    public static class LazilyInitializer
    {
        public static ZaoJiaJsonDocument ownerDocument { get; set; } = new ZaoJiaJsonDocument();
        public static ZaoJiaHomeViewModel zaoJiaHomeViewModel { get; set; } = new ZaoJiaHomeViewModel();
        private static readonly MainProjectView mainProject = new MainProjectView();

        public static MainProjectView GetMainProject()
        {
            return mainProject;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Message
{
    /// <summary>Asks the dialog of that tagGuid to close (token "Close_ComplexDialog").</summary>
    public class Close_Message
    {
        public string tagGuid { get; set; }
    }
}
