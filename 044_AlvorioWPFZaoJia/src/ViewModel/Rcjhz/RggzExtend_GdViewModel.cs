/*
 * Loads the labour-wage rows of one project for display. LoadData looks up the project overview by
 * guid and uses its ApproveCode and ProjectGuid to query the wage list. It keeps only the rows
 * that match the filter and turns each one into an RggzItem holding an area class, the area name
 * and an amount. RggzLst stays null until LoadData runs, so the view must call LoadData before it
 * reads the list. ReceiveMessage takes part in the message routing but acts on no message.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.WPF.ZaoJia.Dialog;
using Alvorio.WPF.ZaoJia.Message;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Service;
using Alvorio.WPF.ZaoJia.View.Utilities;
using Alvorio.WPF.ZaoJia.ViewModel.Assistants;
using Interface;

#endregion

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    public class RggzExtend_GdViewModel : ModelBase, IViewModel
    {
        public RggzExtend_GdViewModel VM;
        private string _tagGuid;
        private ObservableCollection<RggzItem> _rggzlst;
        private RggzItem _rggzSel;

        public string tagGuid
        {
            get { return _tagGuid; }
            set
            {
                _tagGuid = value;
                OnPropertyChanged("tagGuid");
            }
        }

        public ObservableCollection<RggzItem> RggzLst
        {
            get { return _rggzlst; }
            set
            {
                _rggzlst = value;
                OnPropertyChanged("RggzLst");
            }
        }

        public RggzItem RggzSel
        {
            get { return _rggzSel; }
            set
            {
                _rggzSel = value;
                OnPropertyChanged("RggzSel");
            }
        }

        public RggzExtend_GdViewModel()
        {
        }

        public void LoadData(string guid)
        {
            tagGuid = guid;
            var xmgkInfo = new XmgkService().ZaoJia_Gc_XmGk_Select(tagGuid, false);
            var rggzlist = new RggzService().ZaoJia_RggzInfo_SelectList(xmgkInfo.ApproveCode,xmgkInfo.ProjectGuid).Items;
            // A row is kept if any one of three conditions holds: TeamType equals "工队", or
            // LaborDanwei is "X", or LaborDanwei is "J". Rows that meet none of them are dropped.
            var rggzlist_gd = rggzlist.Where(o => o.TeamType == "工队" || o.LaborDanwei == "X" || o.LaborDanwei == "J").ToList();

            // Each call builds a new collection and replaces the old one, and the setter notifies
            // the view so it switches to the new list; the earlier items are discarded.
            RggzLst = new ObservableCollection<RggzItem>();
            foreach (var rggz in rggzlist_gd)
            {
                // Only "城市区" and "块状经济区" pass through as Code; any other Area, including null,
                // becomes "农村区". A null Amount is stored as 0, so a row with Area null and Amount
                // null gives Code "农村区", Name null and Amount 0.
                RggzLst.Add(new RggzItem()
                {
                    Code = rggz.Area == "城市区" ? "城市区" : (rggz.Area == "块状经济区" ? "块状经济区" : "农村区"),
                    Name = rggz.Area,
                    Amount = rggz.Amount == null ? 0 : (decimal)rggz.Amount,
                });
            }
        }

        /// <summary>
        /// The view model holds no resources to release, so there is nothing to dispose.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 分发消息
        /// </summary>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            Action handle = () =>
            {
                switch (args.Item1)
                {
                }
            };
            // The handler goes through SwitchDispatcher instead of running inline. Because the
            // switch has no cases, the call changes nothing, and the method returns true for every
            // message.
            handle.SwitchDispatcher();

            return true;
        }

        /// <summary>
        /// One display row. Each of its setters raises OnPropertyChanged with its own property
        /// name, so edits to Code, Name or Amount refresh the bound cells.
        /// </summary>
        public class RggzItem : ModelBase
        {
            private string _dqlb;
            private string _sydq;
            private decimal _rgdj;

            public string Code
            {
                get { return _dqlb; }
                set
                {
                    _dqlb = value;
                    OnPropertyChanged("Code");
                }
            }

            public string Name
            {
                get { return _sydq; }
                set
                {
                    _sydq = value;
                    OnPropertyChanged("Name");
                }
            }

            public decimal Amount
            {
                get { return _rgdj; }
                set
                {
                    _rgdj = value;
                    OnPropertyChanged("Amount");
                }
            }
        }
    }
}
