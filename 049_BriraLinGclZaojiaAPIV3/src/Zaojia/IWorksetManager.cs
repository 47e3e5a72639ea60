/*
 * Declares a contract for storing Workset objects by Guid, grouped as root and child entries under
 * a parent id, with one marked active through SetActiveWorkset and read back through
 * ActiveWorkset.
 */
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV3.DB;

namespace BriraLin.GclZaojiaAPIV3.Zaojia
{
    public interface IWorksetManager
    {
        Workset ActiveWorkset { get; }
        void AddWorkset(Workset workset, bool overwrite = true);
        bool RemoveWorkset(Workset workset);
        Workset GetWorkset(Guid id);
        IList<Workset> GetAllWorksets();
        IList<Workset> GetChildWorksets(Guid id);
        IList<Workset> GetRootWorksets();
        /// <summary>
        /// Matches on a name and a parent id, and returns the Workset itself rather than a bool.
        /// </summary>
        Workset Exist(string name, Guid parentId);
        void SetActiveWorkset(Workset workset);
    }
}
