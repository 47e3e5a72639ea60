// Own code written for the build: the calls the cost program's session (ZaojiaSession) makes on the manager of
// the quantity program's link, written from ZaojiaSession. Those that match the link's existing operations
// hand on to them; the others keep what the session asked for (the mode, the elements and the workset to open).
using System;
using System.Collections.Generic;

namespace GclZaojiaAPI.ServiceManagerV2
{
    public partial class GclManager
    {
        /// <summary>The level the quantity program's worksets are opened at (0 until it reports one).</summary>
        public int LoginLevel { get; set; }

        /// <summary>Whether the link is in quantity-takeoff mode (SetSuanLiang).</summary>
        public bool IsSuanLiang { get; private set; }

        /// <summary>The elements last asked to be opened in the quantity program.</summary>
        public IList<string> OpenedElements { get; private set; }

        /// <summary>The workset last asked to be opened, with its level and its extra argument.</summary>
        public string OpenedWorkset { get; private set; }

        public void SetSuanLiang()
        {
            IsSuanLiang = true;
        }

        public void OpenElementSuanLiang(IList<string> pdbIds)
        {
            OpenedElements = pdbIds == null ? new List<string>() : new List<string>(pdbIds);
        }

        public void OpenWorkset(string metadata, int level, string extra)
        {
            OpenedWorkset = metadata;
            LoginLevel = level;
        }

        public void AppActivate()
        {
            SetZaoJiaActive();
        }

        public void AppMinimize()
        {
            SetZaoJiaHide();
        }

        public void Finished()
        {
            CloseZaoJiaApp();
        }

        public void docRegist(Guid docId)
        {
            RegisterDoc(docId);
        }

        public void docDestroyid(Guid docId)
        {
            DestroyDocId(docId);
        }
    }
}

namespace GclZaojiaAPI.ServiceManagerV2.ZaoJia
{
    public partial class SLArgs
    {
        /// <summary>The elements (PDB ids) of the workset that the quantity program opens on return.</summary>
        public List<string> PDBIDs { get; set; }
    }
}
