/*
 * Keeps a serializable change record, ZaoJia_GC_HuanSuanEx, that collects edited, added and
 * deleted entries as HsModel items together with a list of codes, a note and an edit time.
 * EditDezcInfo, AddDezc and DeleteDezc first compare the stored note with the entry's Dezmx, after
 * both have marker characters removed. If the note is blank or the two differ, the user is asked
 * for a note and the call returns without recording the change. The static GetHuanSuan overloads
 * find or lazily create the record held by a PricingBasis or by the ZaoJia_Property. AddToList
 * then appends the record to that property's Cur_ListModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public class ZaoJia_GC_HuanSuanEx
    {
        private int _Xh;
        public int SerialNumber { get { return _Xh; } set { _Xh = value; } }

        /// <summary>
        /// Starts at -1, but the constructor and both GetHuanSuan overloads overwrite it.
        /// </summary>
        public int Ysid = -1;
        public HuanSuan HsLb;
        private string _HuansuanSm;



        /// <summary>
        /// Codes are appended by AddDezc, DeleteDezc and DealBzInfo with no duplicate check.
        /// </summary>
        public List<string> ListBzBh = new List<string>();


        public string HuansuanSm { get { return _HuansuanSm; } set { _HuansuanSm = value; } }

        public List<HsModel> ListDezcData = new List<HsModel>();

        private DateTime _EditTime = DateTime.Now;
        public DateTime EditTime { get { return _EditTime; } set { _EditTime = value; } }

        /// <summary>
        /// Binary serialization skips this field, so a deserialized copy has it null until it is
        /// set again.
        /// </summary>
        [NonSerialized]
        private ZaoJia_Property CurrentGc = null;

        /// <summary>
        /// The constructor is private, so records are created only by the GetHuanSuan overloads.
        /// </summary>
        private ZaoJia_GC_HuanSuanEx(ZaoJia_Property cur, string _HuansuanSm, DateTime _EditTime, int ysid)
        {
            this._HuansuanSm = _HuansuanSm;
            this._EditTime = _EditTime;
            CurrentGc = cur;
            Ysid = ysid;
        }

        /// <summary>
        /// The note is stored when it is not blank or once at least one line change or code has
        /// been recorded; a blank note on an empty record is dropped.
        /// </summary>
        public void SetShuoming(string str)
        {
            if (!string.IsNullOrWhiteSpace(str) || this.ListDezcData.Count > 0 || this.ListBzBh.Count > 0)
            {
                HuansuanSm = str; 
            }
        }

        /// <summary>
        /// Strips ♂, ♀ and $ so that note comparisons ignore them; for example "A$B♂" becomes "AB",
        /// and null stays null.
        /// </summary>
        private string ConvertStr(string str)
        {
            if (str == null)
                return null;
            string rtn = str.Replace("♂", "");
            rtn = rtn.Replace("♀", "");
            rtn = rtn.Replace("$", "");
            return rtn;
        }

        /// <summary>
        /// 将变动后的dezc对象添加到列表中保存  如果当前变动对象已经存在 则只更新后面的部分信息
        /// </summary>
        public void EditDezcInfo(QuotaItemDetail dezc, string boundname, string oldv, string newv)
        {
            // This passes only when the note is non-blank and equals Dezmx after stripping; for
            // example, the note "X$" matches a Dezmx of "X".
            if (string.IsNullOrWhiteSpace(HuansuanSm) || ConvertStr(dezc.ZaoJia_GC_JsjgDez.Dezmx) != ConvertStr(HuansuanSm))
            {
                 // The prompt is prefilled with the stripped Dezmx, and the reply goes through
                 // SetShuoming; the edit itself is not recorded on this call.
                 SetShuoming(MessageCollection.InputBox("检测到清单发生了变动,由于变动将会进入换算，请填写换算说明!","增加换算说明",ConvertStr(dezc.ZaoJia_GC_JsjgDez.Dezmx)) as string) ;
                 return;
            }
            
            HsModel model = new HsModel(dezc.RcjID, boundname, oldv, newv);
            // Entries are matched by RcjID, and only the first match is updated.
            var moldel = this.ListDezcData.Where(o => o.RcjID == model.RcjID).ToList();
            if (moldel.Count == 0)
            {
                this.ListDezcData.Add(model);
            }
            else
            {
                var m = moldel[0];
                // The stored entry takes the incoming boundname and new value, so the branch
                // follows the property that was actually edited.
                m.BoundPropertyName = model.BoundPropertyName;
                m.newValue = model.newValue;
                // Only these five property names are copied into typed fields; any other name only
                // updates newValue. The Rcjlb and Sl conversions throw on text that is not
                // numeric.
                if (m.BoundPropertyName == "Rcjlb")
                    m.Rcjlb = Convert.ToInt32(model.newValue);
                else if (m.BoundPropertyName == "Mc")
                    m.Mc = model.newValue;
                else if (m.BoundPropertyName == "Bh")
                    m.Bh = model.newValue;
                else if (m.BoundPropertyName == "Sl")
                    m.Sl = Convert.ToDecimal(model.newValue);
                else if (m.BoundPropertyName == "Gcs")
                    m.RefModel = Alvorio.WPF.ZaoJia.Model.RuleClass.ZaoJia_GCFFCore_GC_Jssbl.calc(dezc.ZaoJia_GC_JsjgDez.GclJss.Formula, dezc.ZaoJia_GC_JsjgDez).ConvertAll<int>(o => o.RcjID);
            }
        }
        /// <summary>
        /// 添加清单
        /// </summary>
        /// <param name="dezc"></param>
        public void AddDezc(QuotaItemDetail dezc)
        {
            // Uses the same note gate as EditDezcInfo, so a change is recorded only when the note
            // already matches.
            if ((string.IsNullOrWhiteSpace(HuansuanSm) || ConvertStr(dezc.ZaoJia_GC_JsjgDez.Dezmx) != ConvertStr(HuansuanSm)) && (ListDezcData.Count+ListBzBh.Count>=0))
            {
                SetShuoming(MessageCollection.InputBox("检测到清单发生了变动,由于变动将会进入换算，请填写换算说明!", "增加换算说明", ConvertStr(dezc.ZaoJia_GC_JsjgDez.Dezmx)) as string);
                return;
            }
            string bh = dezc.Bh;
            // Records the new entry's code, category and quantity with HuanSuan.Add, and also
            // appends its code to ListBzBh.
            HsModel model = new HsModel(dezc.RcjID, bh, dezc.Rcjlb, dezc.Sl, HuanSuan.Add);
            ListDezcData.Add(model);
            ListBzBh.Add(bh);
        }
        /// <summary>
        /// 删除清单  如果删除的清单是本来就有的清单 就需要生成将sl变为0  如果本来不存在  非删除
        /// </summary>
        /// <param name="dezc"></param>
        public void DeleteDezc(QuotaItemDetail dezc)
        {
            if (string.IsNullOrWhiteSpace(HuansuanSm) || ConvertStr(dezc.ZaoJia_GC_JsjgDez.Dezmx) != ConvertStr(HuansuanSm))
            {
                SetShuoming(MessageCollection.InputBox("检测到清单发生了变动,由于变动将会进入换算，请填写换算说明!", "增加换算说明", ConvertStr(dezc.ZaoJia_GC_JsjgDez.Dezmx)) as string); 
                 return;
            }
            string bh = dezc.Bh;
            HuanSuan hs =HuanSuan.Delete;
            // A deletion is recorded as an entry with quantity 0 and HuanSuan.Delete, even if an
            // entry for the same RcjID already exists.
            HsModel model = new HsModel(dezc.RcjID, bh, dezc.Rcjlb, 0, hs);
            ListDezcData.Add(model);
           ListBzBh.Add(bh);
          
        }


        /// <summary>
        /// The hs argument is not used; only the code is appended.
        /// </summary>
        public void DealBzInfo(HuanSuan hs, string bh)
        {
           
                ListBzBh.Add(bh);
            
        }

        public void EditZhysInfo(string boundname, string oldv, string newv)
        {
        }


        /// <summary>
        /// A null basis shows a message and returns null. Otherwise a record is created on the
        /// basis once, using its ZhysID, and an existing record keeps its own note.
        /// </summary>
        public static ZaoJia_GC_HuanSuanEx GetHuanSuan(ZaoJia_Property cur, PricingBasis selzhys, string _HuansuanSm)
        {
            if (selzhys == null)
            {
                MessageBox.Show("指标已被删除，无法进行换算。");
                return null;
            }

            ZaoJia_GC_HuanSuanEx hs;
            if (selzhys.ZaoJia_GC_HuanSuan == null)
                selzhys.ZaoJia_GC_HuanSuan = new ZaoJia_GC_HuanSuanEx(cur, _HuansuanSm, DateTime.Now, selzhys.ZhysID);

            hs = selzhys.ZaoJia_GC_HuanSuan as ZaoJia_GC_HuanSuanEx;
            return hs;

        }

        /// <summary>
        /// Looks up the basis by ZhysID. An unmatched 10000 falls back to the property's own
        /// record, and any other unmatched id returns null. A matched basis without a record
        /// receives a new one whose Ysid comes from the first basis with ParentID 9999.
        /// </summary>
        public static ZaoJia_GC_HuanSuanEx GetHuanSuan(ZaoJia_Property cur, int ysid, string _HuansuanSm)
        {

            ZaoJia_GC_HuanSuanEx hs = null;
            List<PricingBasis> list = cur.GC_Zhys.Where(o => o.ZhysID == ysid).ToList();
            if (list.Count != 0)
            {
            hs = list.First().ZaoJia_GC_HuanSuan as ZaoJia_GC_HuanSuanEx;
            }
            else
            {
                if (ysid == 10000)
                {
                    hs = cur.ZaoJia_GC_HuanSuan as ZaoJia_GC_HuanSuanEx;
                    hs.Ysid = 10000;
                }
                else if (list.Count == 0)
                {
                    return null;
                }
            }
            if (hs == null)
            {
                hs = new ZaoJia_GC_HuanSuanEx(cur, _HuansuanSm, DateTime.Now, cur.GC_Zhys.Where(o => o.ParentID == 9999).ToList().First().ZhysID);
                list.First().ZaoJia_GC_HuanSuan = hs;
            }
            // Whatever was found, the returned record's Ysid is set to the requested id.
            hs.Ysid = ysid;
            return hs;
        }

        /// <summary>
        /// Appends without checking, so calling this twice adds the record twice.
        /// </summary>
        public void AddToList()
        {
           
                CurrentGc.Cur_ListModel.Add(this);
        }
    }

    /// <summary>
    /// The first constructor builds add and delete entries, and the second builds property edits;
    /// the fields of the other shape keep their defaults.
    /// </summary>
    [Serializable]
    public class HsModel
    {
        public HsModel(int rcjid, string bh, int rcjlb, decimal sl, HuanSuan lb, string mc="")
        {
            RcjID = rcjid;
            Bh = bh;

            Rcjlb = rcjlb;
            Sl = sl;
            Hslb = lb;

            this.Mc = mc;
        }

        public HsModel(int rcjid, string boundname, string oldval, string newval)
        {
            RcjID = rcjid;
            BoundPropertyName = boundname;
            oldValue = oldval;
            newValue = newval;
        }

        public int RcjID;
        public string Bh;

        /// <summary>
        /// Data stored without Mc deserializes with Mc left null.
        /// </summary>
        [OptionalField(VersionAdded = 16)]
        public string Mc;
        public int Rcjlb;
        public decimal Sl;
        public HuanSuan Hslb;



        public string BoundPropertyName;
        public string oldValue;
        public string newValue;

        /// <summary>
        /// This is set only for "Gcs" edits, as the RcjIDs returned by calc over the entry's
        /// formula.
        /// </summary>
        public List<int> RefModel;
    }
}
