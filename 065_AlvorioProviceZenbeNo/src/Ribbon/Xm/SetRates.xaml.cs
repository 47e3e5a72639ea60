/*
 * Applies fee rates to engineering entries. On construction the window loads a rate list into
 * FlItems and binds XmTrees to the FgXmTree grid. Rates are matched to entries by name, rounded to
 * two decimals into GCRATE, and each applied rate stamps a fresh EVENTUUID. btnSave sends the unit
 * projects of the first rate entry through the registered download extension and reports the
 * result in a message box. gclbData reloads a project's unit entries, merges entries flagged "01"
 * with the matching "02" entry under each type "07" item, writes the results into stored control
 * records, then saves the whole project and runs warning checks.
 */
using Alvorio.Provice.ZenbeNo.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.Provice.ZenbeNo.View.Jjcx;
using Alvorio.Provice.ZenbeNo.ViewModel;
using Alvorio.WPF.ZaoJia.Ribbon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Ribbon.Common;
using Alvorio.WPF.ZaoJia.Print;
using Alvorio.WPF.ZaoJia.View.Cloud;

namespace Alvorio.Provice.ZenbeNo.Ribbon.Xm
{
    /// <summary>
    /// SetRates.xaml 的交互逻辑
    /// </summary>
    public partial class SetRates : Window
    {
        #region 字段------------------------

        /// <summary>
        /// Grid row last handled by FgXmTree_CellEditEnded: one less than the top selected row, so
        /// it can be -1.
        /// </summary>
        public int nRow;

        /// <summary>
        /// Backing list for XmTrees; GetRates binds whatever this holds at construction time to the
        /// grid.
        /// </summary>
        private ObservableCollection<XmTree> _lstXm;
        public ObservableCollection<XmTree> XmTrees
        {
            get
            {
                return _lstXm;
            }
            set
            {
                _lstXm = value;
            }
        }

        /// <summary>
        /// Rate entries loaded by GetRates. ApplyFl and the cell-edit handler look up rates here by
        /// CANAME, and btnSave reads the unit projects of the first entry.
        /// </summary>
        private ObservableCollection<Fltz_Hun> _lstFl;
        public ObservableCollection<Fltz_Hun> FlItems
        {
            get
            {
                return _lstFl;
            }
            set
            {
                _lstFl = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raising with an empty name tells WPF bindings that every property may have changed.
        /// </summary>
        private void OnPropertyChanged(string info)
        {


            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
      
        bool _IsCurGc;
        public bool IsCurGc
        {
            get
            {
                return this._IsCurGc;
            }
            set
            {
                this._IsCurGc = value;
            }
        }
        bool _IsAllGc;
        public bool IsAllGc
        {
            get
            {
                return this._IsAllGc;
            }
            set
            {
                this._IsAllGc = value;
            }
        }
        /// <summary>
        /// Init must run after InitializeComponent, because GetRates writes to the FgXmTree control
        /// that XAML creates.
        /// </summary>
        public SetRates()
        {
            InitializeComponent();


            Init();



        }
        /// <summary>
        /// Rates are reloaded from the operator on each call, so the previous FlItems list is
        /// replaced, not merged.
        /// </summary>
        private void GetRates()
        {


            Fltz_Hun_Operator opr = new Fltz_Hun_Operator();
            FlItems = opr.GetList();

            this.FgXmTree.ItemsSource = XmTrees;

        }
        private void Init()
        {
            this.GetRates();
        }
        private void FgXmTree_SelectionChanged(object sender, CellRangeEventArgs e)
        {
           
           
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {


        }
        /// <summary>
        /// Does nothing when no rate has a CANAME equal to ch.CANAME. Otherwise it takes the first
        /// match, rounds it through a two-decimal string (12.3456 becomes "12.35", then 12.35m) and
        /// builds PAGENAME from CABH followed by CANAME.
        /// </summary>
        public void ApplyFl(AssessmentRecord ch, ZaoJia_Property CurrentDwgc)
        {
            int X = 0;

            X = FlItems.Where(o => o.CANAME == ch.CANAME).ToList().Count();
            if (X > 0)
            {

                double ratezh = Convert.ToDouble(FlItems.Where(o => o.CANAME == ch.CANAME).FirstOrDefault().RATEZH);
                CurrentDwgc.GCRATE = Convert.ToDecimal(ratezh.ToString("0.00"));
                CurrentDwgc.PAGENAME = ch.CABH + ch.CANAME;
                Alvorio.WPF.ZaoJia.Core.Common.IdentifyHelper IH = new Alvorio.WPF.ZaoJia.Core.Common.IdentifyHelper();
                // The event id joins SGSID, PROJCODE and DATAGUID with a newly generated id, so
                // every applied rate gets a new value.
                CurrentDwgc.EVENTUUID = CurrentDwgc.SGSID + CurrentDwgc.PROJCODE + CurrentDwgc.DATAGUID + IH.Generate38();
            }


        }
        /// <summary>
        /// Reads FlItems[0], so FlItems needs at least one entry whenever the download extension is
        /// registered.
        /// </summary>
        public void btnSave()
        {
            #region 单位工程，下载

            // The download is looked up by name in the current extension. If it is not registered,
            // the whole save does nothing.
            IExecute download = Alvorio.WPF.ZaoJia.Core.ExtensionHelper.CurExtension.GetData("单位工程下载");

            if (download != null)
            {

                List<string> lst = new List<string>();
                // Distinct DWIDs in first-seen order, e.g. 5, 5, 9 gives "5", "9", which the loop
                // below joins into "5,9".
                lst = FlItems[0].ZaoJia_Property.Select(q => q.DWID.ToString()).ToList().Distinct().ToList();
                string strDwid = "";
                foreach (var item in lst)
                { strDwid += item + ","; }
                // Drops the trailing comma; an empty list leaves the string empty.
                if (strDwid != "")
                    strDwid = strDwid.Remove(strDwid.Length - 1, 1);


                Dictionary<string, List<ZaoJia_Schema>> dic = new Dictionary<string, List<ZaoJia_Schema>>();

                List<ZaoJia_Schema> listDwBqgy = new List<ZaoJia_Schema>();

                ZaoJia_Schema one = new ZaoJia_Schema();
                one.SCHENAME = "Dwgc";
                one.SCHENAMEVALUES = strDwid;
                one.SCN = "Dwgc";
                listDwBqgy.Add(one);

                // The extension receives a single schema group under key "01", naming the Dwgc
                // units to download.
                dic.Add("01", listDwBqgy);


                this.OnPropertyChanged("");

                if (download(FlItems[0].ZaoJia_Property, dic, true, true,true))
                {
                    MessageBox.Show("单位工程下载成功");
                }
                else
                {
                    MessageBox.Show("单位工程下载失败");
                }


                // The handler is attached after the download and once per call, so repeated saves
                // attach repeated handlers.
                this.FlItems[0].PropertyChanged += (sender, e) => { this.OnPropertyChanged(""); };
            }

            #endregion

        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Each type "07" item gets its own fresh copy of the unit list. An item's "01" entries
        /// take their rate and classification from that copy's first "02" entry only when the
        /// entry's ISXDZ is "02". Otherwise they are folded into the item's list with RFMONEY set
        /// to the item's GC_ZONG.
        /// </summary>
        private void gclbData(XmProject_Data a)
        {
            Dwgc_Operator opr_dwgc = new Dwgc_Operator();
            a.ZaoJia_Property = opr_dwgc.GetList(ExtensionHelper.CurExtension.CurrentByScheMa, Common.SearchToken.Instance.Filter(ExtensionHelper.CurExtension.CurrentByScheMa));
            ObservableCollection<ZaoJia_Property> lstzhgc = new ObservableCollection<ZaoJia_Property>();
            foreach (XmGc_Data item in a.lisGc.Where(o => o.GCLX == "07"))
            {
                item.lisGc = opr_dwgc.GetList(ExtensionHelper.CurExtension.CurrentByScheMa, Common.SearchToken.Instance.Filter(ExtensionHelper.CurExtension.CurrentByScheMa));
                foreach (ZaoJia_Property m in a.ZaoJia_Property.Where(o => o.ISZHGC == "01" && o.DWID == item.DWID))
                {
                    if (item.lisGc.Where(o => o.ISZHGC == "02").Count() > 0 && m.ISXDZ == "02")
                    {
                        ZaoJia_Property model = item.lisGc.Where(o => o.ISZHGC == "02").FirstOrDefault();
                        m.GCRATE = model.GCRATE;
                        // The direction is reversed here: the "02" entry takes its page name from
                        // the "01" entry.
                        model.PAGENAME = m.PAGENAME;
                        m.VSTAGE = model.VSTAGE;
                        m.PROJTYPECODE = model.PROJTYPECODE;
                        m.PROJTYPENAME = model.PROJTYPENAME;
                        m.PROJCATECODE = model.PROJCATECODE;
                        m.PROJCATENAME = model.PROJCATENAME;
                        lstzhgc.Add(m);

                    }
                    else
                    {
                        m.RFMONEY = item.GC_ZONG;
                        item.ISZHGC = m.ISZHGC;
                        item.ISXDZ = m.ISXDZ;

                        item.lisGc.Add(m);
                        // m.RFMONEY was set from GC_ZONG just above, so GC_ZONG keeps its value.
                        item.GC_ZONG = m.RFMONEY;

                    }


                }




            }
            Alvorio.WPF.ZaoJia.Core.Common.IdentifyHelper IH = new Alvorio.WPF.ZaoJia.Core.Common.IdentifyHelper();
            foreach (ZaoJia_Property m in lstzhgc)
            {
                // Merged entries are restamped: DATAFROM "08", a new event id, RFMONEY reset to 0,
                // and keys taken from CurrentByScheMaSXKey. The event id, however, is built from
                // CurrentByScheMa.
                m.DATAFROM = "08";
                m.EVENTUUID = ExtensionHelper.CurExtension.CurrentByScheMa.SGSID + ExtensionHelper.CurExtension.CurrentByScheMa.PROJCODE + ExtensionHelper.CurExtension.CurrentByScheMa.DATAGUID + IH.Generate38();
                m.RFMONEY = 0;
                m.OPERATEUSERID = ExtensionHelper.CurExtension.CurrentByScheMaSXKey.OPERATEUSERID;
                m.DATAGUID = ExtensionHelper.CurExtension.CurrentByScheMaSXKey.DATAGUID;
                m.PROJCODE = ExtensionHelper.CurExtension.CurrentByScheMaSXKey.PROJCODE;
                m.SGSID = ExtensionHelper.CurExtension.CurrentByScheMaSXKey.SGSID;

            }
            #region
            // Only the first "02" entry is removed from the project's list.
            ZaoJia_Property mo = new ZaoJia_Property();
            mo = a.ZaoJia_Property.Where(o => o.ISZHGC == "02").FirstOrDefault();
            a.ZaoJia_Property.Remove(mo);
            #endregion
            // The rebuilt list holds every "01" entry, followed by the merged entries.
            List<ZaoJia_Property> lst = new List<ZaoJia_Property>();
            a.ZaoJia_Property.Where(o => o.ISZHGC == "01").ToList().ForEach(q => lst.Add(q));
            lstzhgc.ToList().ForEach(q => lst.Add(q));
            a.ZaoJia_Property = new ObservableCollection<ZaoJia_Property>(lst);

            // The model database is opened with the MDLONLY of lst[0], so lst must not be empty.
            // The callback ignores its success and error arguments.
            WpfHelper.CurdXmMdlObj.DirectlyForceOpenDB(lst[0].MDLONLY, (success, error, syncInfos, info) =>
            {
                foreach (ZaoJia_Property m in lst)
                {
                    // Matches the schema whose SNID equals the entry's ONLYDATAID. If several
                    // match, only the controls of the first one are updated.
                    List<ZaoJia_Schema> lstSchema = WpfHelper.XmMdlObjDB.SchemaCRUD.Retrieve(scheme => { return scheme.SNID == m.ONLYDATAID; }); ;
                    if (lstSchema.Count > 0)
                    {
                        List<ZaoJia_Control> lstContorl = WpfHelper.XmMdlObjDB.ContorlCRUD.Retrieve(scheme => { return scheme.SCHEID == lstSchema[0].SCHEID; });
                        foreach (ZaoJia_Control o in lstContorl)
                        {
                            if (o.CONTROLNAME == "RFMONEY")
                            {
                                o.CONTROLVALUE = m.RFMONEY.ToString();

                            }
                            if (o.CONTROLNAME == "GCRATE")
                            {
                                o.CONTROLVALUE = m.GCRATE.ToString();

                            }
                            if (o.CONTROLNAME == "PAGENAME")
                            {
                                // A null PAGENAME leaves the stored control value unchanged, while
                                // RFMONEY and GCRATE are always written.
                                if(m.PAGENAME!=null)
                                { o.CONTROLVALUE = m.PAGENAME; }
                               

                            }
                        }
                        WpfHelper.XmMdlObjDB.ContorlCRUD.Update(lstContorl);
                    }
                }
            }); 
            #region 存储工程信息               
            ProjectExtension aa = new ProjectExtension();
            // This is a static setting, so the full-save option stays in effect for later saves
            // elsewhere.
            ProjectExtension.CurSaveOptional = SaveOptionalEnum.全部保存;
            aa.SavePrint(a);



            // Warnings are checked only after the project has been saved.
            foreach (ZaoJia_Property m in lst)
            {
                m.CheckWarn(null);
            };
            #endregion
        }
        #endregion
        /// <summary>
        /// After a cell edit, rates are reapplied to every entry of the edited row, except those
        /// whose ISZHGC and ISXDZ are both "02".
        /// </summary>
        private void FgXmTree_CellEditEnded(object sender, CellEditEventArgs e)
        {
            Alvorio.WPF.ZaoJia.Core.Common.IdentifyHelper IH = new Alvorio.WPF.ZaoJia.Core.Common.IdentifyHelper();
            List<XmTree> lst = new List<XmTree>();

            // This filtered list only decides whether to continue; the row itself is taken from
            // the unfiltered XmTrees at nRow.
            lst = XmTrees.Where(o => o.GCID != null && o.XmGc_Data.Count() > 0).ToList();
            nRow = this.FgXmTree.Selection.TopRow - 1;
            int X=0;

            if (nRow >= 0 && lst.Count() > 0)
            {

                // Here the rate is matched by the entry's PAGENAME, not by CANAME as in ApplyFl.
                // Entries with no matching rate keep their GCRATE and EVENTUUID.
                XmTrees[nRow].XmGc_Data.FirstOrDefault().lisGc.Where(o => o.ISZHGC != "02" || o.ISXDZ != "02").ToList().ForEach(q => { X = FlItems.Where(j => j.CANAME == q.PAGENAME).ToList().Count();
                if (X > 0)
                {
                    // The rate is rounded the same way as in ApplyFl: 12.3456 becomes 12.35m.
                    double ratezh=Convert.ToDouble(FlItems.Where(j => j.CANAME == q.PAGENAME).FirstOrDefault().RATEZH);
                    q.EVENTUUID = q.SGSID + q.PROJCODE + q.DATAGUID + IH.Generate38();
                    q.GCRATE=Convert.ToDecimal(ratezh.ToString("0.00"));
                }
                
                });

            }

        }
    }
}
