// Own code written for the build: the view model of the bill guidance (清单指引) pane that a province overrides
// (065 QdzyZdyViewModel_Hun): the guidance tree of the selected bill (Dezy), the project type that decides which
// bill codes take guidance, and the two steps a province changes. Only what the callers use is here.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>工程类型 of a project as the guidance pane tells them apart (value chosen: only Jz is named).</summary>
    public enum EngType
    {
        Jz = 0,
    }
}

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>A node of the guidance tree: its header.</summary>
    public class ZyServicesTree : ModelBase
    {
        public string Header { get; set; }
    }

    public static class ZyCollectionExtensions
    {
        /// <summary>Adds the items at the end of the collection, in order.</summary>
        public static void AddFrom<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }
    }

    public class QdzyZdyViewModel : ModelBase
    {
        private readonly ObservableCollection<ZyServicesTree> _dezy = new ObservableCollection<ZyServicesTree>();

        /// <summary>The guidance tree shown for the selected bill.</summary>
        public ObservableCollection<ZyServicesTree> Dezy { get { return _dezy; } }

        /// <summary>The type of the project the bill belongs to.</summary>
        public EngType ProjectType { get; set; }

        /// <summary>Loads the quota list linked to the guidance (the standard pane loads none).</summary>
        public virtual void LoadDeList()
        {
        }

        /// <summary>Fills Dezy with the guidance of bill nQdID (code Qdbh); the standard pane shows none.</summary>
        protected virtual void ShowZyForCall(int nQdID, string Qdbh, bool IsDelIsShow = false)
        {
            Dezy.Clear();
        }
    }
}
