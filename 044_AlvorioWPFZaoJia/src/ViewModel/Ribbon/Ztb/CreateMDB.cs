#pragma warning disable 1591

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    using Alvorio.WPF.ZaoJia.Core;
    using Alvorio.WPF.ZaoJia.Core.Helper;
    using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
    using Alvorio.WPF.ZaoJia.Model;
    using Alvorio.WPF.ZaoJia.Common;
    using Alvorio.WPF.ZaoJia.Common.Helpers;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using Alvorio.WPF.ZaoJia.Common.utility;
    using Alvorio.WPF.ZaoJia.Model.Bg;

    using Alvorio.WPF.ZaoJia.ConnectCQS;

    public partial class CreateMDB : ModelBase
    {
        /// <summary>
        /// Protected so subclasses can read or assign them; nothing shown assigns them, so they
        /// hold null, 0 and null until a subclass does.
        /// </summary>
        protected Window view;
        protected int iFace;
        protected CommonFunctions comFunctions;

        /// <summary>
        /// The body is empty, so _view and _iFace are not copied into view or iFace; a subclass
        /// constructor that needs them must store them itself.
        /// </summary>
        public CreateMDB(Window _view, int _iFace)
        {

        }

        private ObservableCollection<ZaoJia_GC_Dwhz> _lstGchz;
        /// <summary>
        /// The setter only stores the value and raises no change notification; the backing list
        /// starts null.
        /// </summary>
        public ObservableCollection<ZaoJia_GC_Dwhz> LstGchz
        {
            get { return _lstGchz; }
            set { _lstGchz = value; }
        }

        /// <summary>
        /// Returns true without reading LstGc, _xmxx or desPath, so a caller that treats true as
        /// success gets success for any input, including null or empty lists.
        /// </summary>
        public virtual bool CreateZB(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string desPath)
        {
            return true;
        }


        /// <summary>
        /// The step hooks from here on do nothing by default. Each receives the caller's DBHelper;
        /// nothing in this class opens or disposes it.
        /// </summary>
        protected virtual void CreateZbDwgc(ZaoJia_Property gc, string tmpFloder, bool IsZB)
        {

        }
        protected virtual void CreateZB_Qdxm(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateZB_Csxm1(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateZB_Csxm2(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void Create_Clzg(ZaoJia_Property gc, DBHelper db, bool IsZb)
        {

        }
        protected virtual void Create_Jrg(ZaoJia_Property gc, DBHelper db, bool IsZB)
        {

        }




        /// <summary>
        /// The out parameter must be assigned before returning, so tbPaths is set to null; callers
        /// must check for null before iterating it.
        /// </summary>
        public virtual bool CreateTB(List<ZaoJia_Gc> LstGc, ZaoJia_Property _xmxx, string desPath, out List<string> tbPaths)
        {
            tbPaths = null;
            return true;
        }

        /// <summary>
        /// Unlike its neighbours, this step takes a ZaoJia_Gc and a folder path rather than a
        /// ZaoJia_Property and a DBHelper.
        /// </summary>
        protected virtual void CreateTbDwgc(ZaoJia_Gc gc, string tmpFloder)
        {

        }

        protected virtual void CreateTB_Qdxm(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateTB_Csxm1(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateTB_Csxm2(ZaoJia_Property gc, DBHelper db)
        {

        }

        protected virtual void Create_Fywj(ZaoJia_Property gc, DBHelper db, bool IsZB)
        {

        }

        protected virtual void CreateTB_RcjHz(ZaoJia_Property gc, DBHelper db)
        {

        }


        /// <summary>
        /// Takes the whole list and a temporary path instead of one item, so an override sees every
        /// item at once.
        /// </summary>
        protected virtual void CreateTB_Zj(List<ZaoJia_Gc> LstGc, string TempPath)
        {

        }




        /// <summary>
        /// Same contract as CreateTB: tbPaths comes back null and the result is true, whatever
        /// LstGc holds.
        /// </summary>
        public virtual bool CreateHA(List<ZaoJia_Gc_HA> LstGc, string desPath, out List<string> tbPaths)
        {
            tbPaths = null;
            return true;
        }

        /// <summary>
        /// Works on ZaoJia_Gc_HA items, while several of the following HA steps take
        /// ZaoJia_Property.
        /// </summary>
        protected virtual void CreateHADwgc(ZaoJia_Gc_HA gc, string tmpFloder)
        {

        }


        protected virtual void CreateHA_Gcxx(ZaoJia_Gc_HA gc, DBHelper db)
        {

        }
        protected virtual void CreateHA_Gfsj(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateHA_Fywj(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateHA_Qdxm(ZaoJia_Gc_HA gc, DBHelper db)
        {

        }
        protected virtual void CreateHA_Csxm1(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void CreateHA_Csxm2(ZaoJia_Gc_HA gc, DBHelper db)
        {

        }

        protected virtual void CreateHA_RcjHz(ZaoJia_Property gc, DBHelper db)
        {

        }

        protected virtual void CreateHA_Zj(List<ZaoJia_Gc_HA> LstGc, string TempPath)
        {

        }




        /// <summary>
        /// These shared steps take a ZaoJia_Property and a DBHelper, and some also take a bool
        /// flag; by default the flag changes nothing.
        /// </summary>
        protected virtual void Create_Gcxx(ZaoJia_Property gc, DBHelper db)
        {

        }

        protected virtual void Create_Zlje(ZaoJia_Property gc, DBHelper db)
        {

        }

        protected virtual void Create_Fbrgycl(ZaoJia_Property gc, DBHelper db, bool IsZb)
        {

        }
        protected virtual void Create_Zygczg(ZaoJia_Property gc, DBHelper db)
        {

        }
        protected virtual void Create_Qtxm(ZaoJia_Property gc, DBHelper db, bool IsZb)
        {

        }
        protected virtual void Create_Zcbfwf(ZaoJia_Property gc, DBHelper db, bool IsZb)
        {

        }

        protected virtual void Create_Gfsj(ZaoJia_Property gc, DBHelper db, bool IsZB)
        {

        }



        /// <summary>
        /// Public, unlike the step hooks, so callers outside a subclass can invoke it directly with
        /// their own DBHelper.
        /// </summary>
        public virtual void Create_ZSM(DBHelper db)
        {

        }

        /// <summary>
        /// Returns true without touching dwgc, db or xm, so no Accept* step runs unless an override
        /// calls it.
        /// </summary>
        public virtual bool AcceptDwgc(ZaoJia_Property dwgc, DBHelper db, XmProject_Data xm)
        {
            return true;
        }
        protected virtual void AcceptGcxx(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptQdxm(ZaoJia_Property dwgc, DBHelper db)
        {

        }
        protected virtual void AcceptCsxm1(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptCsxm2(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptQtxm(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptZlje(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptZgcl(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptFbrgycl(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptZygczg(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptJrg(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptZcbfwf(ZaoJia_Property dwgc, DBHelper db)
        {


        }
        protected virtual void AcceptGfsj(ZaoJia_Property dwgc, DBHelper db)
        {


        }


        /// <summary>
        /// Takes the same XmProject_Data and DBHelper pair as AcceptDwgc, in reverse parameter
        /// order.
        /// </summary>
        public virtual void AcceptZSM(XmProject_Data xm, DBHelper db)
        {
        }

        /// <summary>
        /// The nRow argument is ignored by default.
        /// </summary>
        protected virtual void ChangeXh(int nRow)
        {

        }

        /// <summary>
        /// QdId and Ysid are ignored by default; InitGznr below takes the same three arguments.
        /// </summary>
        protected virtual void InitQdtz(ZaoJia_Property dwgc, int QdId, int Ysid)
        {

        }

        protected virtual void InitGznr(ZaoJia_Property dwgc, int QdId, int Ysid)
        {

        }
    }
}
