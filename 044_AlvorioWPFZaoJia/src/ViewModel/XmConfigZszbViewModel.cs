/*
 * Holds the state for editing a ZaoJia_Xt_ZsConfig: the config and its ConfigZsZbAssert wrapper,
 * the selected tree node, six ListCollectionViews over the Fbfx, Gcl and Xhl lists and their ZC
 * variants, and an integer maximum for each list. LoadData takes the wrapper and a template path.
 * Dispose and the button handlers do nothing, and each NewConfig method returns null.
 */
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using Alvorio.WPF.ZaoJia.Model;
using System.Windows.Data;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.CQS;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ConnectCQS.LinqToSql;
using Alvorio.WPF.ZaoJia.Assert;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class XmConfigZszbViewModel: ModelBase
    {
        private ConfigZsZbAssert configZsZbAssert;

        /// <summary>
        /// ZszbConfigAssert and ZszbConfig are independent members, so setting one changes neither
        /// the other nor the ZszbConfig held inside the wrapper.
        /// </summary>
        public ConfigZsZbAssert ZszbConfigAssert { get { return configZsZbAssert; } set { configZsZbAssert = value; } }
        public ZaoJia_Xt_ZsConfig ZszbConfig { get; set; }
        ZaoJia_Xt_ZsConfigTree currentTree;
        public ZaoJia_Xt_ZsConfigTree CurrentTree { get { return currentTree; } set { currentTree = value; } }

        /// <summary>
        /// Each maximum shares its prefix and ZC suffix with one list view below; nothing in this
        /// class sets them.
        /// </summary>
        public int FbfxMax;
        public int FbfxZCMax;
        public int GclMax;
        public int GclZCMax;
        public int XhlMax;
        public int XhlZCMax;
        public string strMBPath;

        ListCollectionView fbfxCv;
        public ListCollectionView FbfxCv { get { return fbfxCv; } set { fbfxCv = value; } }
        ListCollectionView gclCv;
        public ListCollectionView GclCv { get { return gclCv; } set { gclCv = value; } }
        ListCollectionView xhlCv;
        public ListCollectionView XhlCv { get { return xhlCv; } set { xhlCv = value; } }
        ListCollectionView fbfxZCCv;
        public ListCollectionView FbfxZCCv { get { return fbfxZCCv; } set { fbfxZCCv = value; } }
        ListCollectionView gclZCCv;
        public ListCollectionView GclZCCv { get { return gclZCCv; } set { gclZCCv = value; } }
        ListCollectionView xhlZCCv;
        public ListCollectionView XhlZCCv { get { return xhlZCCv; } set { xhlZCCv = value; } }

        /// <summary>
        /// Inside this body the parameter strMBPath hides the field of the same name, so storing it
        /// needs this.strMBPath.
        /// </summary>
        public void LoadData(ConfigZsZbAssert GcZsConfigAssert,string strMBPath)
        {
        }

        public void Dispose()
        {
        }

        public void btnNew13_Click()
        {
        }
        public void btnNew08_Click()
        {
        }
        public void btnNewDe_Click()
        {
        }

        public ZaoJia_Xt_ZsConfigFbfx NewConfigFbfx(string strZyid, int intKey)
        {
            return null;
        }

        /// <summary>
        /// The ZC variants take their parent record as a third argument after strZyid and intKey.
        /// </summary>
        public ZaoJia_Xt_ZsConfigFbfxZC NewConfigFbfxZC(string strZyid, int intKey, ZaoJia_Xt_ZsConfigFbfx ParentFbfx)
        {
            return null;
        }

        public ZaoJia_Xt_ZsConfigGcl NewConfigGcl(string strZyid, int intKey)
        {
            return null;
        }

        public ZaoJia_Xt_ZsConfigGclZC NewConfigGclZC(string strZyid, int intKey, ZaoJia_Xt_ZsConfigGcl ParentGcl)
        {
            return null;
        }

        public ZaoJia_Xt_ZsConfigXhl NewConfigXhl(string strZyid, int intKey)
        {
            return null;
        }

        /// <summary>
        /// Overloads NewConfigGclZC: the compiler picks this one when the parent argument is a
        /// ZaoJia_Xt_ZsConfigXhl.
        /// </summary>
        public ZaoJia_Xt_ZsConfigXhlZC NewConfigGclZC(string strZyid, int intKey, ZaoJia_Xt_ZsConfigXhl ParentXhl)
        {
            return null;
        }

    }
}
