/*
 * Holds the state of a find-and-replace dialog and runs its search and replace over the cost items
 * in the owner document's GCZYSLB list. Every bound property is stored through the base class's
 * GetValue/SetValue under its own name. Search and Replace pick the categories to visit from
 * MatchMode and the Sd… radio controls, then test the code, name and unit-price fields chosen by
 * the three Search flags. Search marks matching entries by setting Search to true, while Replace
 * rewrites the matching text in place. Both calls then add the used texts to the history lists,
 * and Dispose closes the document and asks the dialog to close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Core.Command;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.Message;
using Alvorio.WPF.ZaoJia.Common.UtilsLib;
using GalaSoft.MvvmLight.Messaging;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class SearchAndReplaceViewModel : ModelBase, Interface.IMvvmData, IDisposable
    {
        /// <summary>
        /// Identifies this dialog instance; Dispose sends it in the close message so only the
        /// matching dialog reacts.
        /// </summary>
        public string tagGuid { get; set; }

        /// <summary>
        /// Read-only view of the value stored under "_property"; nothing in this class writes it.
        /// </summary>
        private ZaoJia_Property _property
        {
            get { return this.GetValue<ZaoJia_Property>("_property"); }
        }

        public string SearchText
        {
            get { return this.GetValue<string>("SearchText"); }
            set { this.SetValue<string>("SearchText", value); }
        }
        /// <summary>
        /// History of search texts; Search and Replace append the current text only when it is not
        /// already in the list, so entries stay unique.
        /// </summary>
        public ObservableCollection<string> LstSearchText
        {
            get { return this.GetValue<ObservableCollection<string>>("LstSearchText"); }
            set { this.SetValue<ObservableCollection<string>>("LstSearchText", value); }
        }

        public string ReplaceText
        {
            get { return this.GetValue<string>("ReplaceText"); }
            set { this.SetValue<string>("ReplaceText", value); }
        }

        public ObservableCollection<string> LstReplaceText
        {
            get { return this.GetValue<ObservableCollection<string>>("LstReplaceText"); }
            set { this.SetValue<ObservableCollection<string>>("LstReplaceText", value); }
        }

        /// <summary>
        /// The three flags choose the fields tested: SearchBh the code (_zbgj_BIAOZHUNBH), SearchMc
        /// the name (_zbgj_MINGCHENG), SearchDj the unit price (_zbgj_DANJIA); with none set, both
        /// Search and Replace stop with a status-bar message.
        /// </summary>
        public bool SearchBh
        {
            get { return this.GetValue<bool>("SearchBh"); }
            set { this.SetValue<bool>("SearchBh", value); }
        }
        public bool SearchMc
        {
            get { return this.GetValue<bool>("SearchMc"); }
            set { this.SetValue<bool>("SearchMc", value); }
        }
        public bool SearchDj
        {
            get { return this.GetValue<bool>("SearchDj"); }
            set { this.SetValue<bool>("SearchDj", value); }
        }

        public int SearchDerection
        {
            get { return this.GetValue<int>("SearchDerection"); }
            set { this.SetValue<int>("SearchDerection", value); }
        }
        /// <summary>
        /// Scope of the operation: 0 visits every category with entries, 1 and 2 visit one category
        /// chosen by radio buttons, and 3 or any other value changes nothing.
        /// </summary>
        public int MatchMode
        {
            get { return this.GetValue<int>("MatchMode"); }
            set { this.SetValue<int>("MatchMode", value); }
        }


        protected string SettingsPath;
        public SearchAndReplaceViewModel()
        {

        }
        /// <summary>
        /// Closes the owner document, calls FindAndRelpate on the home view model, then sends a
        /// Close_Message under the "Close_ComplexDialog" token carrying tagGuid.
        /// </summary>
        public void Dispose()
        {
            LazilyInitializer.ownerDocument.Close();
            LazilyInitializer.zaoJiaHomeViewModel.FindAndRelpate();
            Messenger.Default.Send(new Close_Message() { tagGuid = this.tagGuid }, "Close_ComplexDialog");
        }



        /// <summary>
        /// Linear scan for the cost item whose objectType equals a; if several match, the last one
        /// wins, and if none match a new empty CostItem is returned, so callers never get null.
        /// </summary>
        private CostItem GetGcZysModelByIndex(int a)
        {
            CostItem m = new CostItem();
            for (int sot = 0; sot < LazilyInitializer.ownerDocument._ZaoJia_Json.GCZYSLB.Count; sot++)
            {
                if (a == LazilyInitializer.ownerDocument._ZaoJia_Json.GCZYSLB[sot].objectType)
                {
                    m = LazilyInitializer.ownerDocument._ZaoJia_Json.GCZYSLB[sot];
                }
            }
            return m;
        }
        /// <summary>
        /// Marks entries whose selected field contains SearchText (ordinal, case-sensitive); it
        /// only ever sets Search to true, so marks left by an earlier search are not cleared here.
        /// </summary>
        private void ActionSearch(CostItem m)
        {
            if (SearchBh)
            {
                m.OBJECTBH.ForEach(y =>
                {
                    // Example: with SearchText "01", a code of "A01-3" matches and is marked,
                    // while "a0-1" does not.
                    if (y._zbgj_BIAOZHUNBH.Contains(SearchText))
                    {
                        y.Search = true;
                    }
                });
            }
            if (SearchMc)
            {
                m.OBJECTMC.ForEach(y =>
                {
                    if (y._zbgj_MINGCHENG.Contains(SearchText))
                    {
                        y.Search = true;
                    }
                });
            }
            if (SearchDj)
            {
                m.OBJECTDJ.ForEach(y =>
                {
                    if (y._zbgj_DANJIA.Contains(SearchText))
                    {
                        y.Search = true;
                    }
                });
            }
        }
        /// <summary>
        /// Highlights matches without changing any text; Replace uses the same checks and category
        /// choice but edits the fields instead.
        /// </summary>
        public void Search()
        {

            // Ends any edit in progress in the property grid before the data is read.
            LazilyInitializer.GetMainProject().ZJPropertyGrid.ExitEditMode();
            // An empty search text returns silently, without a message and without touching the
            // history lists.
            if (string.IsNullOrEmpty(SearchText))
            {
                return;
            }
            if (SearchMc == false && SearchBh == false && SearchDj == false)
            {
                LazilyInitializer.GetMainProject().statusBarShowText("请选择查找范围！");
                return;
            }
            #region 查找、替换、高亮
            // Keeps only categories with at least one code, name or unit-price entry; the query is
            // lazy and runs when ForEach enumerates it.
            IEnumerable<CostItem> childList = from d in LazilyInitializer.ownerDocument._ZaoJia_Json.GCZYSLB
                                                    where d.OBJECTBH.Count > 0 ||
                                                    d.OBJECTDJ.Count > 0 ||
                                                    d.OBJECTMC.Count > 0
                                                    select d;
            if (childList != null)
            {
                switch (MatchMode)
                {
                    case 0:
                        childList.ForEach(e =>
                        {
                            ActionSearch(e);
                        });
                        break;
                    case 1:
                        // Maps the first radio group to objectType values 1, 2, 4 or 7, tested in
                        // that order; if none is checked, a stays 0 and the lookup searches for
                        // objectType 0.
                        int a = 0;
                        if (SdRgj.Checked)
                        {
                            a = 1;
                        }
                        else if (SdCl.Checked)
                        {
                            a = 2;
                        }
                        else if (SdJsj.Checked)
                        {
                            a = 4;
                        }
                        else if (SdQt.Checked)
                        {
                            a = 7;
                        }
                        // If no category has that objectType, the empty CostItem from the lookup
                        // is searched, which marks nothing.
                        ActionSearch(GetGcZysModelByIndex(a));
                        break;
                    case 2:
                        // Second radio group maps to objectType 3, 5, 6 or 8; with none checked, b
                        // stays 0.
                        int b = 0;
                        if (SdJzgc.Checked)
                        {
                            b = 3;
                        }
                        else if (SdSzgc.Checked)
                        {
                            b = 5;
                        }
                        else if (SdAzgc.Checked)
                        {
                            b = 6;
                        }
                        else if (SdSdgc.Checked)
                        {
                            b = 8;
                        }
                        ActionSearch(GetGcZysModelByIndex(b));
                        break;
                    // Mode 3 and unknown modes skip the search but still record the texts in the
                    // history below.
                    case 3:
                        break;
                    default:
                        break;
                }
                // The replace text is recorded here too, so running only Search still adds it to
                // the replace history.
                if (!LstSearchText.Contains(SearchText))
                    LstSearchText.Add(SearchText);
                if (!LstReplaceText.Contains(ReplaceText))
                    LstReplaceText.Add(ReplaceText);
            }
            #endregion
        }
        /// <summary>
        /// Rewrites the selected fields in place for the categories chosen by MatchMode; the field
        /// flag is checked per entry inside each loop, so unselected fields are still iterated but
        /// left unchanged.
        /// </summary>
        public void Replace()
        {
            LazilyInitializer.GetMainProject().ZJPropertyGrid.ExitEditMode();
            if (string.IsNullOrEmpty(SearchText))
            {
                return;
            }
            if (SearchMc == false && SearchBh == false && SearchDj == false)
            {
                LazilyInitializer.GetMainProject().statusBarShowText("请选择查找范围！");
                return;
            }
            #region 查找、替换、高亮
            IEnumerable<CostItem> childList = from d in LazilyInitializer.ownerDocument._ZaoJia_Json.GCZYSLB
                                                    where d.OBJECTBH.Count > 0 ||
                                                    d.OBJECTDJ.Count > 0 ||
                                                    d.OBJECTMC.Count > 0
                                                    select d;

            if (childList != null)

                switch (MatchMode)
                {
                    // In this branch every category's code, name and unit price are rewritten,
                    // each only when its field checkbox is ticked.
                    case 0:
                        childList.ForEach(e =>
                        {
                            e.OBJECTBH.ForEach(y =>
                            {
                                if (SearchBh && y._zbgj_BIAOZHUNBH.Contains(SearchText))
                                {
                                    // string.Replace swaps every occurrence, not just the first:
                                    // with SearchText "0" and ReplaceText "9", the code "01-001"
                                    // becomes "91-991".
                                    y._zbgj_BIAOZHUNBH = y._zbgj_BIAOZHUNBH.Replace(SearchText, ReplaceText);
                                }
                            });
                            e.OBJECTMC.ForEach(y =>
                            {
                                if (SearchMc && y._zbgj_MINGCHENG.Contains(SearchText))
                                {
                                    y._zbgj_MINGCHENG = y._zbgj_MINGCHENG.Replace(SearchText, ReplaceText);
                                }
                            });
                            e.OBJECTDJ.ForEach(y =>
                            {
                                if (SearchDj && y._zbgj_DANJIA.Contains(SearchText))
                                {
                                    y._zbgj_DANJIA = y._zbgj_DANJIA.Replace(SearchText, ReplaceText);
                                }
                            });
                        });
                        break;
                    case 1:
                        int a = 0;
                        if (SdRgj.Checked)
                        {
                            a = 1;
                        }
                        else if (SdCl.Checked)
                        {
                            a = 2;
                        }
                        else if (SdJsj.Checked)
                        {
                            a = 4;
                        }
                        else if (SdQt.Checked)
                        {
                            a = 7;
                        }
                        // Same category choice as in Search; when no objectType matches, the edits
                        // apply to a new empty CostItem that is not in the document.
                        CostItem g = GetGcZysModelByIndex(a);
                        g.OBJECTBH.ForEach(y =>
                        {
                            if (SearchBh && y._zbgj_BIAOZHUNBH.Contains(SearchText))
                            {
                                y._zbgj_BIAOZHUNBH = y._zbgj_BIAOZHUNBH.Replace(SearchText, ReplaceText);
                            }
                        });
                        g.OBJECTMC.ForEach(y =>
                        {
                            if (SearchMc && y._zbgj_MINGCHENG.Contains(SearchText))
                            {
                                y._zbgj_MINGCHENG = y._zbgj_MINGCHENG.Replace(SearchText, ReplaceText);
                            }
                        });
                        g.OBJECTDJ.ForEach(y =>
                        {
                            if (SearchDj && y._zbgj_DANJIA.Contains(SearchText))
                            {
                                y._zbgj_DANJIA = y._zbgj_DANJIA.Replace(SearchText, ReplaceText);
                            }
                        });
                        break;
                    case 2:
                        int b = 0;
                        if (SdJzgc.Checked)
                        {
                            b = 3;
                        }
                        else if (SdSzgc.Checked)
                        {
                            b = 5;
                        }
                        else if (SdAzgc.Checked)
                        {
                            b = 6;
                        }
                        else if (SdSdgc.Checked)
                        {
                            b = 8;
                        }
                        // Category from the second radio group; the three loops below repeat those
                        // of mode 1 on this item.
                        CostItem m = GetGcZysModelByIndex(b);
                        m.OBJECTBH.ForEach(y =>
                        {
                            if (SearchBh && y._zbgj_BIAOZHUNBH.Contains(SearchText))
                            {
                                y._zbgj_BIAOZHUNBH = y._zbgj_BIAOZHUNBH.Replace(SearchText, ReplaceText);
                            }
                        });
                        m.OBJECTMC.ForEach(y =>
                        {
                            if (SearchMc && y._zbgj_MINGCHENG.Contains(SearchText))
                            {
                                y._zbgj_MINGCHENG = y._zbgj_MINGCHENG.Replace(SearchText, ReplaceText);
                            }
                        });
                        m.OBJECTDJ.ForEach(y =>
                        {
                            if (SearchDj && y._zbgj_DANJIA.Contains(SearchText))
                            {
                                y._zbgj_DANJIA = y._zbgj_DANJIA.Replace(SearchText, ReplaceText);
                            }
                        });
                        break;
                    case 3:
                        break;
                    default:
                        break;
                }
            // Unlike in Search, these history updates sit outside the null check, so they run for
            // every MatchMode once the early checks pass.
            if (!LstSearchText.Contains(SearchText))
                LstSearchText.Add(SearchText);
            if (!LstReplaceText.Contains(ReplaceText))
                LstReplaceText.Add(ReplaceText);
            #endregion
        }

    }
}
