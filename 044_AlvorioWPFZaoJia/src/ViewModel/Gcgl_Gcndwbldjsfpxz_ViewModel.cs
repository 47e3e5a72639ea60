/*
 * Holds the bindable state for choosing a category: a list of labels with a selected label, a list
 * of CsFl_View rows with a selected row, a full row list, and two further string lists. Most list
 * and selection setters store the value and then raise NotifyChanged with the property name.
 * CurrentGC reads LstZhys and SelZhys, which are declared elsewhere in this partial class. The
 * loading and selection methods are empty virtual hooks.
 */
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Linq;
using System.Collections.Generic;
using Interface;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class CsflViewModel : ModelBase,IMvvmData, IDisposable
    {
        public string tagGuid { get; set; }
        private string _SelCsflLb;
        /// <summary>
        /// 当前选中项目类别
        /// </summary>
        public string SelCsflLb
        {
            get
            {
                return _SelCsflLb;
            }
            set
            {
                _SelCsflLb = value;
            }
        }

        /// <summary>
        /// The backing field differs from the property only by the case of its last letter;
        /// assigning the field directly skips NotifyChanged.
        /// </summary>
        private List<string> LstCsflLB;     
        public List<string> LstCsflLb
        {
            get
            {
                return LstCsflLB;
            }
            set
            {
                LstCsflLB = value;
                NotifyChanged("LstCsflLb");
            }
        }

        private List<CsFl_View> lstCsfl;
        /// <summary>
        /// This is a plain field, so replacing it notifies nothing.
        /// </summary>
        public List<CsFl_View> LstAllCsfl;
        public List<CsFl_View> LstCsfl
        {
            get
            {
                return lstCsfl;
            }
            set
            {
                // The property is notified only when the whole list is replaced; adding to or
                // removing from the existing List<T> raises no event.
                lstCsfl = value;
                NotifyChanged("LstCsfl");
            }
        }
        private CsFl_View _SelCsfl;
        public CsFl_View SelCsfl
        {
            get
            {
                return _SelCsfl;
            }
            set
            {
                _SelCsfl = value;
                NotifyChanged("SelCsfl");
            }
        }

        private List<string> csdqlist;
        public List<string> CsDqList
        {
            get
            {
                return csdqlist;
            }
            set
            {
                csdqlist = value;
                NotifyChanged("CsDqList");
            }
        }

        private List<string> cszylist;
        public List<string> CsZyList
        {
            get
            {
                return cszylist;
            }
            set
            {
                cszylist = value;
                NotifyChanged("CsZyList");
            }
        }
        public int CslbXf;


        public decimal HValue
        {
            get;
            set;
        }

        public decimal RjHl
        {
            get;
            set;
        }
        public decimal RgBl
        {
            get;
            set;
        }
        public decimal JxBl
        {
            get;
            set;
        }

        public ZaoJia_Property CurrentGC
        {
            // Finds the LstZhys entry whose Guid equals SelZhys.Guid and returns its CurGc, so
            // that entry must exist.
            get { return LstZhys.FirstOrDefault(v => v.Guid == SelZhys.Guid).CurGc; }
        }

        /// <summary>
        /// The body is empty, so calling it does nothing unless a derived class overrides it.
        /// </summary>
        public virtual void LoadData(CostItem SelZhys)
        {

        }

        /// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
        {
        }

        public virtual void ShowCsfl(int Index, string Dq, string Zy)
        {

        }

        /// <summary>
        /// 引选措施类别
        /// </summary>
        public virtual void ChooseCsFl(int Lb)
        {
       
        }

        public void ChangeBl(int bj)
        {
            
        }
    }

    public class CsFl_View : ModelBase
    {
        public CsFl csfl { get; set; }//措施费类别
        /// <summary>
        /// The three level flags are independent properties; nothing here keeps them mutually
        /// exclusive.
        /// </summary>
        public bool IsMin { get; set; }//最小级
        public bool IsMid { get; set; }
        public bool IsMax { get; set; }//最大级
    }
}
