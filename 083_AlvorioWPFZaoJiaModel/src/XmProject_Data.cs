/*
 * Holds one project's data: an observable list of ZaoJia_Property items (gGcList), a list of
 * BillItem entries, and state such as file names, temporary GUIDs and the active item. Custom
 * serialization writes and reads instance fields by reflection under their field names, and
 * OnDesered then points every item's Data.objParent back at this project. SetRelationship and
 * SetGcListRel rebuild the parent links between items, their gWjList children and the project.
 * RestoreDwgc runs those links before SetOriginalData, which matches an item against entries of
 * the first item's dlxmData_List. SetSaveAs works out a version string from database rows and
 * rewrites the first item's code and GUIDs according to save flags.
 */
using ActiproSoftware.Windows.Controls.PropertyGrid;
using ActiproSoftware.Windows.Controls.PropertyGrid.Attributes;
using BriraLin.GclZaojiaAPI.DB;
using Alvorio.WPF.IWin32Service;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.CountService;
using Alvorio.WPF.ZaoJia.DbHelper;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model.Model;
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using GclZaojiaAPI.ServiceManager;
using GclZaojiaAPI.ServiceManagerV2;
using GclZaojiaAPI.ServiceManagerV3;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Forms;
using ZaoJiaCalculation;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class XmProject_Data : ModelBase, ISerializable, IMvvmData, IDisposable, ICloneable
    {
        /// <summary>
        /// Backing store for gGcList. SetOriginalData and SetSaveAs read gGcList[0], so they need
        /// at least one item in it.
        /// </summary>
        private ObservableCollection<ZaoJia_Property> bab;
        internal List<QuoteCalculator> originalDataList;
        public bool IsXm;
        public string m_path;
        public string m_name;
        public bool gIsXmActive;

        [NonSerialized]
        public System.Windows.Controls.UserControl m_dwgcpage;

        public byte[] GuidSign;

        public string TempGuid;

        public bool CanSave;

        public bool isCloseDwgc;

        /// <summary>
        /// Clone copies this value, and OnDesered turns a stored -1 into 0.
        /// </summary>
        int version;

        /// <summary>
        /// Clone gives the copy its own array via ToArray, so later changes to one project's key
        /// bytes do not show in the other.
        /// </summary>
        public byte[] m_dezckey;
        private ObservableCollection<BillItem> _dlxm;
        public EnumJssh TabJssh;
        public CtrlChangeEnum CtrlChange;
        public bool needSum;
        private List<KeyValuePair<string, decimal>> _CtrlPrice;
        public ObservableCollection<ZaoJia_Property> gGcList {
            get
            {
                return bab;
            }
            set
            {
                bab = value;
            }
        }
         
        public ObservableCollection<BillItem> DlxmList
        {
            get { return _dlxm; }
        }



        public bool IsSuanliang;



        public List<KeyValuePair<string, decimal>> CtrlPrice {
            get
            {
                return _CtrlPrice; 
            }
        }

        public ProjectInfo ProInfoSL;

        /// <summary>
        /// Starts with empty item and bill lists, no active item, no file info and needSum off.
        /// NewXmGuid gives each new instance its own temporary GUID.
        /// </summary>
        public XmProject_Data(bool _isxm=true)
        {

            IsXm = _isxm;          
            _dlxm = new ObservableCollection<BillItem>();
           
            this.gGcList = new ObservableCollection<ZaoJia_Property>();

            this.gGcList.CollectionChanged += gGcList_CollectionChanged;
                      
            this.gLastActiveDwgc = null;
            this.NewXmGuid();
            this.m_fileinfo = null;
            this.needSum = false;
        }

        /// <summary>
        /// The same new GUID string goes into TempGuid and tagGuid, and its upper-case form into
        /// strTmpXMGuid. Every bill item then gets a new temporary GUID as well.
        /// </summary>
        public void NewXmGuid()
        {
            this.TempGuid = Guid.NewGuid().ToString();
            this.strTmpXMGuid = this.TempGuid == null ? null : this.TempGuid.ToUpper();
            this.tagGuid = this.TempGuid;
            foreach (BillItem dlxm in _dlxm)
            {
                dlxm.NewDlxmTempGuid();
            }
        }

        /// <summary>
        /// Builds a new instance, so the copy carries the fresh GUID from the constructor, not this
        /// project's TempGuid. Items and bill entries are copied one by one through their own Clone
        /// methods. Fields not set here, such as IsSuanliang, gActiveDwgc and m_fileinfo, keep the
        /// constructor's values.
        /// </summary>
        public object Clone()
        {
            var _cur_xm = this;
            var k = new XmProject_Data(_cur_xm.IsXm);
            k._dlxm.Clear();
            _cur_xm._dlxm.ForEach(dl => k._dlxm.Add(dl.Clone() as BillItem));
            k.CanSave = _cur_xm.CanSave;
            k.ProInfoSL = this.ProInfoSL;
            k.gGcList.Clear();
            _cur_xm.gGcList.ForEach(zj =>
            {
                var _newzj = zj.Clone() as ZaoJia_Property;
                k.gGcList.Add(_newzj);
            });
            k.m_dezckey = _cur_xm.m_dezckey.ToArray  ();
            k.m_name = _cur_xm.m_name;
            k.m_path = _cur_xm.m_path;
            k.needSum = _cur_xm.needSum;
            k.TabJssh = _cur_xm.TabJssh;
            k.version = _cur_xm.version;
            return k;
        }

        /// <summary>
        /// Deserialization constructor: every instance field is looked up by its name and declared
        /// type. A field absent from the stream, or whose value cannot be read or set, keeps its
        /// default value.
        /// </summary>
        public XmProject_Data(SerializationInfo info, StreamingContext stream)
        {
            Type t = this.GetType(); // 获取当前类的类型  
            System.Reflection.FieldInfo[] fii = t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic); // 取回所有的字段  

            foreach (System.Reflection.FieldInfo fi in fii)
            {
                try
                {
                    fi.SetValue(this, info.GetValue(fi.Name, fi.FieldType));
                }
                catch
                {
                    continue;
                }
            }

            // Whatever was stored, a loaded project is always treated as a project (IsXm true).
            IsXm = true;

            // The change handler is attached only when the list has to be created here.
            if (gGcList == null)
            {

                gGcList = new ObservableCollection<ZaoJia_Property>();

                this.gGcList.CollectionChanged += gGcList_CollectionChanged;

                this.gLastActiveDwgc = null;
            }
             
            // Each load gets a new temporary GUID rather than the stored one, and so does each
            // bill item.
            NewXmGuid();
        }


        /// <summary>
        /// Writes every instance field not marked non-serialized, private ones included, under its
        /// field name, so it pairs with the constructor above. A field whose value cannot be added is skipped.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext stream)
        {
            Type t = this.GetType(); // 获取当前类的类型  
            System.Reflection.FieldInfo[] fii = t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic); // 取回所有的字段  

            foreach (System.Reflection.FieldInfo fi in fii)
            {
                // Skips the [NonSerialized] fields: m_dwgcpage, _cal, gCloudFileVar and the
                // backing field of the SaveXM event.
                if (fi.IsNotSerialized) continue;
                try
                {
                    info.AddValue(fi.Name, fi.GetValue(this));
                }
                catch
                {
                    continue;
                }
            }

        }




        /// <summary>
        /// Runs once the whole object graph has been read, so the items in gGcList exist when their
        /// parent link is set.
        /// </summary>
        [OnDeserialized]
        void OnDesered(StreamingContext sc)
        {
            if (version == -1) version = 0;

            foreach (ZaoJia_Property zj in gGcList)
            {
                zj.Data.objParent = this;
            }
        }

        #region //增加为2017.9.22
        [OnSerialized]
        void OnSered(StreamingContext sc)
        {
        }
        #endregion


        /// <summary>
        /// Every item is passed to del_nouse_zaojia_data, but only items at position index or later
        /// get their links reset. With index 2 and five items, all five are processed and items 2
        /// to 4 are relinked.
        /// </summary>
        public int SetRelationship(int index, IList<ZaoJia_Property> lst)
        {
            int n = 0;

            int i = 0;

            foreach (ZaoJia_Property zj in lst)
            {
                del_nouse_zaojia_data(zj);
                if (i++ < index) continue;
                zj.Data.objParent = this;
                foreach (ZaoJia_Property wj_zj in zj.Data.gWjList)
                {
                     
                    // Each child's gParent is the outer item. Through it, the outer item's
                    // gactive_Project and the child's own gZaoJia.Data.objParent are both pointed
                    // at this project.
                    wj_zj.Data.gParent = zj;
                    wj_zj.Data.gParent.gactive_Project = this;
                    wj_zj.Data.gZaoJia.Data.objParent = this;
                }

            }

            return n;
        }

        /// <summary>
        /// Same linking as SetRelationship over the whole of gGcList, without calling
        /// del_nouse_zaojia_data.
        /// </summary>
        public void SetGcListRel()
        {
            foreach (ZaoJia_Property zj in gGcList)
            {
                zj.Data.objParent = this;
                foreach (ZaoJia_Property wj_zj in zj.Data.gWjList)
                {
                    wj_zj.Data.gParent = zj;
                    wj_zj.Data.gParent.gactive_Project = this;
                    wj_zj.Data.gZaoJia.Data.objParent = this;
                }

            }
        }

        void gGcList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {

        }

        public void InitInformation()
        {
        }

        /// <summary>
        /// pro.Data is first replaced with the result of MvvmData.DeClone. All items are then
        /// relinked before SetOriginalData searches the lists; the bool it returns is not used
        /// here.
        /// </summary>
        public void RestoreDwgc(ZaoJia_Property pro)
        {
            pro.Data = MvvmData.DeClone<ZjcsProConfigData>(pro.Data);
            SetRelationship(0, gGcList);
            SetGcListRel();
            SetOriginalData(pro);
        }

        public bool SetOriginalData(ZaoJia_Property pro)
        {
            // Candidates are the first item's dlxmData_List entries whose gclgs_type is 18.
            IEnumerable<QuoteCalculator> lst = gGcList[0].gZaoJia.Data.dlxmData_List.Where(s => s.gclgs_type == 18); //找到对应单据
            // pro2 is the first item, across all candidates' gcList, with the same Code and DlGuid
            // as pro.
            ZaoJia_Property pro2 = lst.SelectMany(s => s.gcList).FirstOrDefault(s => s.Data.Code == pro.Data.Code && s.Data.DlGuid == pro.Data.DlGuid);
            // Takes the last candidate whose gclguid text appears in pro.Data.ChildGuid, else the
            // first candidate. The result is null only when no candidate exists, and the method
            // then returns false.
            QuoteCalculator originalData = lst.LastOrDefault(s=>pro.Data.ChildGuid.Contains(s.gclguid.ToString())) ?? lst.FirstOrDefault();

            if (originalData != null)
            {
                byte[] key = pro.Data.DeSer("WKGCLCODEKEY"); //获取对应的代码
                // Looks for an item with pro's DlGuid whose Code, passed through DeEncrypt with
                // the key read from pro, matches pro's own Code passed through DeEncrypt the same
                // way.
                ZaoJia_Property pro0 = originalData.gcList.FirstOrDefault(
                    s =>
                    (s.Data.DlGuid == pro.Data.DlGuid)
                    && pro.gZaoJia.DeEncrypt(key, s.Data.Code) == pro.gZaoJia.DeEncrypt(key, pro.Data.Code));
                // With no such match, pro's config is cloned and pro takes GuidSign and DlGuid
                // from pro2. Its Data is then added to originalzjlist of every entry whose
                // cl_dbgdl_guid equals that DlGuid.
                if (pro0 == null)
                {
                    pro.gZaoJia.Clone_ZjcsConfig(pro.Data);
                    pro.Data.GuidSign = pro2.Data.GuidSign;
                    pro.Data.DlGuid = pro2.Data.DlGuid;
                    pro.Data.GuidSign = pro2.Data.GuidSign;
                    IEnumerable<QuoteCalculator> ls0 = gGcList[0].gZaoJia.Data.dlxmData_List.Where(
                        s0 => s0.cl_dbgdl_guid == pro2.Data.DlGuid);
                    ls0.ForEach(
                        s => s.originalzjlist.Add(pro.Data));
                }

                // Whether or not a match was found, a calculator built from pro is given
                // originalData's name and GUID, and a clone of it is added to dlxmDataInfo_List.
                QuoteCalculator aa = new QuoteCalculator(pro.Data, (enumgcls)originalData.gType, pro.gZaoJia);
                aa.dlxmname = originalData.cl_dbgdl_name;
                aa.dlguid = originalData.cl_dbgdl_guid;
                this.gGcList[0].gZaoJia.Data.dlxmDataInfo_List.Add(aa.Clone() as QuoteCalculator);
            }
            else return false;
            return true;
        }


        public bool SetSaveAs(SaveOptionalEnum senum)
        {
            // One GUID is shared by the Enum2 and Enum3 branches below.
            Guid g = Guid.NewGuid();
            bool f = false;
            origindata_container oc2 = new origindata_container();
            // dd is the template row whose id equals the first item's xm_mb_id or
            // xm_mbparser_mbid.
            origindata_container.owca dd = oc2.Queryowca3().ToList().FirstOrDefault(s => s.id == gGcList[0].gZaoJia.Data.xm_mb_id || s.id == gGcList[0].gZaoJia.Data.xm_mbparser_mbid);
            PROJECTINFO_CONTAINER pc = new PROJECTINFO_CONTAINER();
            // lsa holds rows of the same STANDARD_YS_VERSION. ls narrows them to the same standard
            // type version, template type, template id and project code; the template id is
            // parser_mb_id when that is set, else PROJECT_TEMPLET_ID.
            var lsa = pc.Queryinfo().Where(s => s.STANDARD_YS_VERSION == gGcList[0].gZaoJia.Data.guid_Xg_type).ToList();
            var ls = pc.Queryinfo().
                 Where(
                s => s.STANDARD_YS_VERSION == gGcList[0].gZaoJia.Data.guid_Xg_type &&
                        s.STANDARD_TYPE_VERSION == dd.YS_STANDARD_TYPE_VERSION && s.TemplateType == dd.ts_type
                      && (string.IsNullOrEmpty(s.parser_mb_id) && s.PROJECT_TEMPLET_ID == dd.id ||
                      !string.IsNullOrEmpty(s.parser_mb_id) && s.parser_mb_id == dd.id)
                     && s.Project_Code == gGcList[0].gZaoJia.Data.xmbh).ToList();
            var ls2 = lsa.FirstOrDefault(s => s.Project_Code == gGcList[0].gZaoJia.Data.xmbh);
            // Sorted highest version first, so FirstOrDefault gives the latest. When ls has rows,
            // lsa has them too, so that call finds one.
            lsa = lsa.OrderByDescending(s => s.PROJECT_VERSION, Comparer<string>.Create(CompareVersion)).ToList();

            string versionforx = string.Empty;

            // Numeric text of enumxdw.nsbb, compared with the xm_xing values as strings.
            string a1 = ((int)(enumxdw.nsbb)).ToString();

            // The latest version string is kept as it is for enumxdw.nsbb projects. Otherwise the last ".0"
            // becomes "." so that the "0.0" suffix below yields the next level, e.g. "V2.0" ->
            // "V2." -> "V2.0.0".
            if (a1 == this.gGcList[0].gZaoJia.Data.xm_xing.ToString() || (ls.Count == 0 && ls2 != null && a1 != ls2.xm_xing.ToString()))
                versionforx = ls.Count == 0 ? "V1.0" : lsa.FirstOrDefault().PROJECT_VERSION;
            else versionforx = ls.Count == 0 ? "V1.0" : ReplaceLastDotZero(lsa.FirstOrDefault().PROJECT_VERSION);


            // Enum1 depends only on senum, while Enum2 and Enum3 also need their bit in
            // MvvmData.SaveOptionalEnum2. The branches run in order, so with both Enum2 and Enum3
            // the "copy" suffix is overwritten by Enum3's code. With no matching rows, "V1.0"
            // becomes "V1.00.0".
            if ((senum & SaveOptionalEnum.Enum1) != 0)
            {
                this.gGcList[0].gZaoJia.Data.xmbh = versionforx.Contains("V") ? versionforx + "0.0" : versionforx;
                f = true;
            }

            if (((senum & SaveOptionalEnum.Enum2) & MvvmData.SaveOptionalEnum2) != 0)
            {
                this.gGcList[0].gZaoJia.Data.guid_Xg_type = g.ToString().ToUpper();

                this.gGcList[0].gZaoJia.Data.xmbh += "copy";
                f = true;
            }

            if (((senum & SaveOptionalEnum.Enum3) & MvvmData.SaveOptionalEnum2) != 0)
            {
                this.gGcList[0].gZaoJia.Data.guid_Xg_type = g.ToString().ToUpper();
                this.gGcList[0].gZaoJia.Data.guid_InstanceId = g.ToString().ToUpper();
                this.gGcList[0].gZaoJia.Data.xmbh = versionforx.Contains("V") ? versionforx + "0.0" : versionforx;
                f = true;
            }


            // True if at least one branch changed the data.
            return f;
        }

        /// <summary>
        /// Strips a leading V or v and compares the dot-separated parts as numbers. Missing or
        /// non-numeric parts count as 0, and null counts as an empty string. "V2.10" against "V2.9"
        /// gives 10 &gt; 9, so positive. For "V2" against "V2.0" the parts tie, and the longer
        /// string ranks higher.
        /// </summary>
        private static int CompareVersion(string x, string y)
        {
            string[] px = (x ?? "").TrimStart('V', 'v').Split('.');
            string[] py = (y ?? "").TrimStart('V', 'v').Split('.');
            for (int i = 0; i < Math.Max(px.Length, py.Length); i++)
            {
                long nx, ny;
                long.TryParse(i < px.Length ? px[i] : "0", out nx);
                long.TryParse(i < py.Length ? py[i] : "0", out ny);
                if (nx != ny) return nx.CompareTo(ny);
            }
            return px.Length.CompareTo(py.Length);
        }

        /// <summary>
        /// Removes the "0" after the last ".0", so "V2.0" becomes "V2.". A string without ".0",
        /// such as "V3", is returned unchanged.
        /// </summary>
        private static string ReplaceLastDotZero(string v)
        {
            int k = v.LastIndexOf(".0");
            return k < 0 ? v : v.Remove(k + 1, 1);
        }

        [field: NonSerialized]
        public event SaveProjectEvent SaveXM;

        /// <summary>
        /// Raises SaveXM with the given project. Nothing happens when no handler is attached.
        /// </summary>
        public void OnSaveProjectEvent(XmProject_Data xm)
        {
            if (SaveXM != null) SaveXM(xm);
        }

        [NonSerialized]
        private ICalculate _cal;

        public ICalculate Calculator
        {
            get { return _cal; }
        }

        public FileInfo m_fileinfo;

        /// <summary>
        /// The calculator is always cleared. The items' controllers are cleared only when this
        /// instance is a project (IsXm).
        /// </summary>
        public void RemoveCalculate()
        {
            _cal = null;
            if (!IsXm) return;
            foreach (ZaoJia_Property pro in gGcList)
            {
                pro.gcontroller = null;
            }
        }

        public ZaoJia_Property gLastActiveDwgc;

        private ZaoJia_Property _gActiveDwgc;

        public ZaoJia_Property gActiveDwgc
        {
            get { return _gActiveDwgc; }
            set { _gActiveDwgc = value; }
        }

        public string strTmpXMGuid;

        private ZaoJia_Xt_ZsConfig _ZszbConfig;

        /// <summary>
        /// 当前项目选择的造价指标
        /// </summary>
        public ZaoJia_Xt_ZsConfig ZszbConfig
        {
            get
            {
                return _ZszbConfig;
            }
            set
            {
                _ZszbConfig = value;
            }
        }
  
        
        [NonSerialized]
        public CloudFileVar gCloudFileVar;

        private void SetInfo()
        {
        }

        public void Dispose()
        {
            // Drops every handler attached to SaveXM.
            this.SaveXM = null;
            this.gGcList.ForEach(f =>
            {
                f.Save -= (a) => { };
                if (f.gWjList != null)
                {
                    f.gWjList.ForEach(f1 =>
                    {
                        f1.Save -= (a) => { };
                    }
                        );
                }
            }
             );
        }

        /// <summary>
        /// NewXmGuid keeps this equal to TempGuid.
        /// </summary>
        public string tagGuid
        {
            set;
            get;
        }
    }


}
