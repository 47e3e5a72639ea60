// Own code written for the build: the V2 API's cost-side contracts (namespace Zaojia, which no part holds),
// written from 064, whose ZaojiaSession, GclApplication and clsWorksetManager implement them. 049 holds the
// V3 versions.
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.Gcl;

namespace BriraLin.GclZaojiaAPIV2.Zaojia
{
    public interface IWorksetManager
    {
        Workset ActiveWorkset { get; }
        void AddWorkset(Workset workset, bool overwrite);
        bool RemoveWorkset(Workset workset);
        Workset GetWorkset(Guid id);
        IList<Workset> GetAllWorksets();
        IList<Workset> GetChildWorksets(Guid id);
        IList<Workset> GetRootWorksets();
        Workset Exist(string name, Guid parentId);
        void SetActiveWorkset(Workset workset);
    }

    public interface IZaojiaSession
    {
        IWorksetManager WorksetManager { get; }
        string Area { get; set; }
        void ActivateZaoJia();
        void MinimizeZaoJia();
        void OpenLastWorkset(Guid guid);
        void RegisterDoc(Guid guid);
        void DestroyDocId(Guid guid);
        void Save();
        bool TestConnect();
        void OnShutdown();
        bool IsProjectOpenedInZaoJia(ProjectInfo proInfo);
        bool OpenProjectExistedInZaoJia(Guid docId);
    }

    /// <summary>Finds the quantity program's session of a document.</summary>
    public delegate IGclSession delGetGclSession(Guid guid);
}

namespace BriraLin.GclZaojiaAPIV2.Gcl
{
    /// <summary>The quantity program's session: its id and the project it has open.</summary>
    public interface IGclSession
    {
        Guid guid { get; }
        IGclProject Project { get; }
        /// <summary>The signed-in user of the quantity program.</summary>
        IGclUser User { get; }
        /// <summary>The worksets of the open project.</summary>
        IEnumerable<IGclWorkset> ListWorkSet();
    }

    /// <summary>The project a quantity session has open.</summary>
    public interface IGclProject
    {
        Guid ID { get; }
        string Area { get; }
        string LibraryName { get; }
        /// <summary>The project's first workset.</summary>
        IGclWorkset WorksetFirst { get; }
    }

    public interface IGclUser
    {
        string Name { get; }
    }

    /// <summary>A workset as the quantity program lists it: what opens it, its kind, owner and last save.</summary>
    public interface IGclWorkset
    {
        string Metadata { get; }
        /// <summary>Comma-separated markers ("0" marks an appended workset).</summary>
        string AppendInfo { get; }
        DateTime lastStateSave { get; }
        bool IsSuanLiang { get; }
        string Owner { get; }
    }

    public static class GclWorksetExtensions
    {
        /// <summary>The quantity-takeoff worksets.</summary>
        public static IEnumerable<IGclWorkset> GetSuanLiang(this IEnumerable<IGclWorkset> worksets)
        {
            foreach (IGclWorkset w in worksets)
                if (w.IsSuanLiang) yield return w;
        }

        /// <summary>The worksets the user owns.</summary>
        public static IEnumerable<IGclWorkset> GetOwner(this IEnumerable<IGclWorkset> worksets, string owner)
        {
            foreach (IGclWorkset w in worksets)
                if (w.Owner == owner) yield return w;
        }
    }

    /// <summary>The quantity program's entry to the cost side (exported through MEF).</summary>
    public interface IGclApplication
    {
        BriraLin.GclZaojiaAPIV2.Zaojia.IZaojiaSession OnStartup(IGclSession gclSession);
        void OnShutdown();
        BriraLin.GclZaojiaAPIV2.Zaojia.IZaojiaSession TestZaojiaSession();
    }
}

