/*
 * Exported to MEF as IWorksetManager with the NonShared creation policy, so each import gets its
 * own instance and its own workset state. Worksets are held by Guid, and a second map lists the
 * child ids for each parent id. The active workset can be changed only from inside the class.
 */
using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV2.Zaojia;
using BriraLin.GclZaojiaAPIV2.DB;
using System.ComponentModel.Composition;

namespace GclZaojiaAPI.ServiceManagerV2.SuanLiang
{
    [Export(typeof(IWorksetManager))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class clsWorksetManager : IWorksetManager
    {
        private readonly IDictionary<Guid, Workset> worksets;
        /// <summary>
        /// Maps a parent workset id to the ids of its child worksets.
        /// </summary>
        private readonly IDictionary<Guid, IList<Guid>> childIds;
        /// <summary>
        /// The setter is private, so outside code goes through SetActiveWorkset.
        /// </summary>
        public Workset ActiveWorkset { get; private set; }
        public void AddWorkset(Workset workset, bool overwrite) { }
        private void AddNoCheck(Workset workset) { }
        public bool RemoveWorkset(Workset workset) { return true; }
        public Workset GetWorkset(Guid id) { return null; }
        private Workset getWorksetInner(Guid id) { return null; }
        public IList<Workset> GetAllWorksets() { return null; }
        public IList<Workset> GetChildWorksets(Guid id) { return null; }
        public IList<Workset> GetRootWorksets() { return null; }
        public Workset Exist(string name, Guid parentId) { return null; }
        public void SetActiveWorkset(Workset workset) { }
        private void SetActiveWorksetNoCheck(Workset workset, string reason) { }
    }
}
