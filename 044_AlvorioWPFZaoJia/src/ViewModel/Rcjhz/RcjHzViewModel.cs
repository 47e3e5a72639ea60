/*
 * Holds the state of a WPF view model that derives from ModelBase and implements IViewModel,
 * IMvvmData and IDisposable. It declares bindable properties of Visibility, string, int, bool and
 * collection types. It also has private backing-style fields, and public and protected slots for
 * single entries, an UndoRedoData value, ListCollectionView instances and several families of
 * Cjzs_All collections, area lists, month lists and search strings. Only some fields get an
 * initial value: a few empty collections, one empty string, one enum value, one Visible and one
 * Collapsed setting, and a set of explicit false flags. Every other field starts at its type's
 * default (null, 0, false or Visible) until other code assigns it.
 */
namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Data;
    using C1.WPF.FlexGrid;
    using Alvorio.WPF.ZaoJia.Core;
    using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
    using Alvorio.WPF.ZaoJia.Model;
    using Alvorio.WPF.ZaoJia.Model.UndoRedos;

    public partial class RcjHzViewModel : ModelBase, Interface.IViewModel, Interface.IMvvmData, IDisposable {
        public string tagGuid {
            // MethodImplOptions.NoInlining stops the JIT from inlining this accessor. Each get or
            // set therefore remains a separate call frame, visible in stack traces and profilers;
            // the same attribute sits on every accessor in the class.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// No initializer, so it is null until assigned; anything that reads it before then must
        /// handle null.
        /// </summary>
        private string PendingFilter;
        /// <summary>
        /// The decimal fields start at 0 and the string at null. OldValue is public, while
        /// OldValueQt and OldString are protected, so only this class and derived classes can reach
        /// those two.
        /// </summary>
        public decimal OldValue;
        protected decimal OldValueQt;
        protected string OldString;
        /// <summary>
        /// Starts null, so callers must create it before use. With the default comparer, keys are
        /// compared ordinally and case-sensitively. Add with an existing key throws
        /// ArgumentException, while the indexer setter overwrites the stored flag.
        /// </summary>
        internal Dictionary<string, bool> CheckStates;

        /// <summary>
        /// Each of these three fields holds one entry of its own model type: a MainMaterialEntry,
        /// an AdjustmentItem and an AdjustmentEntry. All three are null until set.
        /// </summary>
        public MainMaterialEntry OldZgcl;
        public AdjustmentItem OldCecl;
        public AdjustmentEntry OldZscl;
        /// <summary>
        /// A single public UndoRedoData slot, null until assigned.
        /// </summary>
        public UndoRedoData cmdData;

        /// <summary>
        /// Protected, so derived view models share these two function objects; both are null until
        /// assigned.
        /// </summary>
        protected YssFunctions yssFun;
        protected FzFunctionsCore fzFunctionsCore;

        /// <summary>
        /// The explicit false initializers match the bool default, so leaving them out would not
        /// change the starting state.
        /// </summary>
        public bool bolDyState = false;
        public bool isSortByDe = false;

        public bool isSendMsg = false;

        public Visibility VisFrozen {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// Visibility.Visible is the enum's zero value (Visible = 0, Hidden = 1, Collapsed = 2).
        /// This initializer therefore gives the same result as leaving the field at its default.
        /// </summary>
        private Visibility ToolbarVisibility = Visibility.Visible;

        public int ZgSelection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// An int with no initializer, so it starts at 0, the first index of any zero-based list.
        /// </summary>
        private int ActiveTabIndex;

        public string IsZgDock {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The four string fields FirstSelectedName through FourthSelectedName all start null.
        /// </summary>
        private string FirstSelectedName;

        public string TotalShortName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private string SecondSelectedName;

        public string selectRcjHj {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private string ThirdSelectedName;

        public string RcjTreeTotalShortName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string RcjTreeFormulas {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private string FourthSelectedName;

        /// <summary>
        /// 取费比例
        /// </summary>
        public string proportion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The export and import file-name strings both start null.
        /// </summary>
        private string ExportFileName;

        public Visibility QsCjVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private string ImportFileName;

        public bool IsQsCjSelected {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// With no initializer this starts at default(Visibility), which is Visible (0), not
        /// Collapsed.
        /// </summary>
        private Visibility HeaderVisibility;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool selectionFlag;

        public Visibility GxxxjVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The eleven GroupOneVisibility through GroupElevenVisibility fields have no initializer,
        /// so each starts at Visible (0). Hidden keeps an element's layout space, while Collapsed
        /// removes it.
        /// </summary>
        private Visibility GroupOneVisibility;

        public Visibility RgfqVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupTwoVisibility;

        public Visibility GxjgxxVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupThreeVisibility;

        public Visibility GcclVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupFourVisibility;

        public Visibility GxjVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupFiveVisibility;

        public Visibility CljgxfVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupSixVisibility;

        public Visibility RcjxfVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupSevenVisibility;

        public Visibility ClslxfVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupEightVisibility;

        public Visibility VisOnlyXxj {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupNineVisibility;

        public Visibility AddDel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupTenVisibility;

        public Visibility ZgdyVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility GroupElevenVisibility;

        public bool IsChecked {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool IsBusy;

        public Visibility QtVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The six DetailOneVisibility through DetailSixVisibility fields start at Visible, the
        /// zero value of the enum.
        /// </summary>
        private Visibility DetailOneVisibility;

        public Visibility SelHjVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility DetailTwoVisibility;

        public Visibility JxtjVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility DetailThreeVisibility;

        public Visibility MyClk {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility DetailFourVisibility;

        public Visibility RggzShow {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility DetailFiveVisibility;

        public Visibility XzclVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility DetailSixVisibility;
        public int CztState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// Starts at 0.
        /// </summary>
        private int PageIndex;

        public string JjffText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(string);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// Starts null.
        /// </summary>
        private string PageTitle;

        public Visibility JmbVisibility {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The sixteen RowOneVisibility through RowSixteenVisibility fields all start at Visible
        /// because none has an initializer.
        /// </summary>
        private Visibility RowOneVisibility;

        public Visibility TongbuDj {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowTwoVisibility;

        public Visibility ChangeState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowThreeVisibility;

        public Visibility CFState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowFourVisibility;

        public Visibility ZgState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowFiveVisibility;

        public Visibility JgState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowSixVisibility;

        public Visibility JpState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowSevenVisibility;

        public Visibility CeState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowEightVisibility;

        public Visibility ZsState {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowNineVisibility;
        public Visibility ZgTabHidden {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowTenVisibility;

        public Visibility JgTabHidden {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowElevenVisibility;

        public Visibility JpTabHidden {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowTwelveVisibility;

        public Visibility CeTabHidden {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowThirteenVisibility;

        public Visibility ZsTabHidden {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowFourteenVisibility;

        public Visibility MxTabHidden {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowFifteenVisibility;
        public Visibility TabItemZbcl {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(Visibility);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private Visibility RowSixteenVisibility;

        public ObservableCollection<RcjLeibie> RcjTree {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ObservableCollection<RcjLeibie>);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// Null until assigned. ObservableCollection raises CollectionChanged on Add, Remove and
        /// Clear, so bound controls update for those changes. Replacing the whole reference raises
        /// no such event.
        /// </summary>
        private ObservableCollection<RcjLeibie> RcjLeibieItems;

        public RcjLeibie RcjTreeSel {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(RcjLeibie);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The currently held RcjLeibie item, null until assigned.
        /// </summary>
        private RcjLeibie SelectedRcjLeibie;

        public ObservableCollection<CostLineItem> RCJItems {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ObservableCollection<CostLineItem>);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public ListCollectionView ZgListView {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ListCollectionView);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        /// <summary>
        /// The three ListCollectionView fields start null. CollectionView derives from
        /// DispatcherObject, so each view belongs to the thread that creates it. A view applies a
        /// Filter or SortDescriptions change to its output only after a refresh, and a deferred
        /// refresh waits until its token is disposed.
        /// </summary>
        private ListCollectionView ZgCollectionView;

        public ListCollectionView JgView {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ListCollectionView);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private ListCollectionView JgCollectionView;

        public ListCollectionView JpListView {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return default(ListCollectionView);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        private ListCollectionView JpCollectionView;

        /// <summary>
        /// Three typed collections, one each for MainMaterialEntry, AdjustmentItem and
        /// AdjustmentEntry. All are null until assigned.
        /// </summary>
        private ObservableCollection<MainMaterialEntry> ZgRecords;

        private ObservableCollection<AdjustmentItem> CeRecords;

        private ObservableCollection<AdjustmentEntry> ZsRecords;

        /// <summary>
        /// A protected Window reference that starts null. A WPF Window cannot be shown again after
        /// it has been closed.
        /// </summary>
        protected Window _dydeView;

        /// <summary>
        /// Three separate MainMaterialEntry references, all null until assigned.
        /// </summary>
        private MainMaterialEntry ZgRecordOne;
        private MainMaterialEntry ZgRecordTwo;
        private MainMaterialEntry ZgRecordThree;

        private AdjustmentItem CeRecord;

        private AdjustmentEntry ZsRecord;

        /// <summary>
        /// The selection fields are non-generic IList. Their elements come back as object and must
        /// be cast to the row type before use, and all of them start null.
        /// </summary>
        private IList SelectedZgItems;

        private IList SelectedCeItems;

        protected IList _jpSelItems;

        private IList SelectedJgItems;

        private IList SelectedRcjItems;

        /// <summary>
        /// Created empty at construction, so items can be added or bound without a null check.
        /// JpNames, a List with no initializer, starts null by contrast.
        /// </summary>
        private ObservableCollection<string> ZgNames = new ObservableCollection<string>();
        private ObservableCollection<string> JgNames = new ObservableCollection<string>();
        private List<string> JpNames;
        /// <summary>
        /// The only Visibility field here that starts Collapsed, so its element takes no layout
        /// space until the field is set to Visible.
        /// </summary>
        private Visibility StatisticsVisibility = Visibility.Collapsed;
        /// <summary>
        /// The text starts null and the amount starts at 0.
        /// </summary>
        private string StatisticsText;
        private decimal StatisticsAmount;
        /// <summary>
        /// The summary, export, import and refresh visibilities have no initializers, so all four
        /// start at Visible.
        /// </summary>
        private Visibility SummaryVisibility;
        /// <summary>
        /// Public string slots that start null.
        /// </summary>
        public string SettingsPath;
        private Visibility ExportVisibility;
        private Visibility ImportVisibility;
        private Visibility RefreshVisibility;
        /// <summary>
        /// searchText starts null, while isFuzzySearch explicitly starts false.
        /// </summary>
        public string searchText;
        public string oldMonths;
        public string TabName;
        public bool isFuzzySearch = false;
        /// <summary>
        /// Two public month lists, both null until assigned.
        /// </summary>
        public List<string> lstGrkMonths;
        public List<string> lstQykMonths;

        // 地区
        public List<AreaList> ListArea;
        /// <summary>
        /// One current Cjzs_All item plus a public List of them, both null until set.
        /// </summary>
        public Cjzs_All Clcurrent;
        public List<Cjzs_All> lstCjzsAll;
        private ObservableCollection<Cjzs_All> CjzsItems;
        private Cjzs_All CurrentCjzsItem;

        /// <summary>
        /// The Grk group is a public ObservableCollection of Cjzs_All, a private item collection
        /// and its current item, plus a Cjzs_Tree collection. All start null.
        /// </summary>
        public ObservableCollection<Cjzs_All> lstCjzs_GrkAll;
        private ObservableCollection<Cjzs_All> GrkItems;
        private Cjzs_All CurrentGrkItem;
        private ObservableCollection<Cjzs_Tree> CjzsTreeItems;
        // 地区
        private ObservableCollection<AreaList> AreaListItems;
        /// <summary>
        /// The Grk area list, search text, month list and selected month also start null.
        /// </summary>
        private List<AreaList> GrkAreaList;
        private string GrkSearchText;
        private List<string> GrkMonths;
        private string GrkSelectedMonth;
        /// <summary>
        /// The Qyk group has the same field shape as the Grk group above it, and all of its fields
        /// start null.
        /// </summary>
        public ObservableCollection<Cjzs_All> lstCjzs_QykAll;
        private ObservableCollection<Cjzs_All> QykItems;
        private Cjzs_All CurrentQykItem;
        private ObservableCollection<Cjzs_Tree> QykTreeItems;
        // 地区
        private ObservableCollection<AreaList> QykAreaListItems;
        /// <summary>
        /// The Qyk area list, search text, month list and selected month, all null at start.
        /// </summary>
        private List<AreaList> QykAreaList;
        private string QykSearchText;
        private List<string> QykMonths;
        private string QykSelectedMonth;
        /// <summary>
        /// The Xxj group repeats the collection, current-item and tree pattern of the Grk and Qyk
        /// groups, and every field starts null.
        /// </summary>
        public ObservableCollection<Cjzs_All> lstCjzs_XxjAll;
        private ObservableCollection<Cjzs_All> XxjItems;
        private Cjzs_All CurrentXxjItem;
        private ObservableCollection<Cjzs_Tree> XxjTreeItems;
        // 地区
        private ObservableCollection<AreaList> XxjAreaListItems;
        private List<AreaList> XxjAreaList;

        /// <summary>
        /// Three public year lists that share the same name stem and differ only by suffix; all
        /// three start null.
        /// </summary>
        public List<string> lstCjzs_Xxj_Year;
        public List<string> lstCjzs_Xxj_YearBf1;
        public List<string> lstCjzs_Xxj_YearBf2;
        /// <summary>
        /// The three Xxj text fields for search and year values start null.
        /// </summary>
        private string XxjSearchText;
        private string XxjYearText;
        private string XxjYearBf1Text;

        /// <summary>
        /// The province and city area lists both start null.
        /// </summary>
        private List<AreaList> XxjProvinceList;
        private List<AreaList> XxjCityList;

        /// <summary>
        /// The three selected-year strings pair with the three year lists above, one per suffix.
        /// </summary>
        private string XxjSelectedYear;
        private string XxjSelectedYearBf1;
        private string XxjSelectedYearBf2;

        /// <summary>
        /// Each public all-month list pairs with a private month list for the same suffix, giving
        /// three pairs. All six start null.
        /// </summary>
        public List<string> lstCjzs_Xxj_AllMonth;
        private List<string> XxjMonths;
        public List<string> lstCjzs_Xxj_AllMonthBf1;
        private List<string> XxjMonthsBf1;
        public List<string> lstCjzs_Xxj_AllMonthBf2;
        private List<string> XxjMonthsBf2;

        /// <summary>
        /// The three private Fenqi strings start null, as do the three public Fenqi strings below.
        /// </summary>
        private string LatestFenqi;
        private string PreviousFenqi;
        private string PreviousFenqiBf1;
        // 当前期数
        public string Cjzs_Xxj_Fenqi;
        // 上期期数
        public string Cjzs_Xxj_FenqiBf1;
        // 上上期期数
        public string Cjzs_Xxj_FenqiBf2;
        /// <summary>
        /// The Info family holds a Cjzs_All collection with its current item, an Infolist
        /// collection, area collections, province and city lists, a month list and a selected
        /// month.
        /// </summary>
        private ObservableCollection<Cjzs_All> InfoCjzsItems;
        private Cjzs_All CurrentInfoItem;
        private ObservableCollection<Infolist> InfoListItems;
        private ObservableCollection<AreaList> InfoAreaListItems;
        private List<AreaList> InfoProvinceList;
        private List<AreaList> InfoCityList;
        /// <summary>
        /// The only search-text field that starts as string.Empty instead of null. Its Length and
        /// string methods can be used at once, while GrkSearchText, QykSearchText, XxjSearchText,
        /// SecondSearchText and searchText start null.
        /// </summary>
        private string InfoSearchText = string.Empty;
        private List<string> InfoMonths;
        private string InfoSelectedMonth;
        /// <summary>
        /// The Second family repeats the collection, current-item, area, search and month layout of
        /// the Info family, and all of its fields start null.
        /// </summary>
        private ObservableCollection<Cjzs_All> SecondCjzsItems;
        private Cjzs_All SecondCurrentItem;
        private ObservableCollection<AreaList> SecondAreaListItems;
        private List<AreaList> SecondAreaList;
        private string SecondSearchText;
        private List<string> SecondMonths;
        private string SecondSelectedMonth;

        /// <summary>
        /// IsJssh starts false, and jssh starts at the EnumJssh member named NULL.
        /// </summary>
        protected bool IsJssh;
        public EnumJssh jssh = EnumJssh.NULL;

        /// <summary>
        /// Capacity 0 allocates no backing array. List&lt;T&gt; grows a zero-capacity list to 4 on
        /// the first Add and then doubles it, so adding five flags moves the capacity 0, then 4,
        /// then 8.
        /// </summary>
        internal List<bool> MergeFlags = new List<bool>(0);

        /// <summary>
        /// Both collections are created empty here, so they can be bound or filled straight after
        /// construction.
        /// </summary>
        private ObservableCollection<RcjHzMx> RcjHzMxItems = new ObservableCollection<RcjHzMx>();
        private ObservableCollection<SalesData> SalesDataItems = new ObservableCollection<SalesData>();

        /// <summary>
        /// Starts null. System.Threading.Timer runs its callback on a thread-pool thread, so a
        /// callback that touches the ListCollectionView fields or bound collections has to marshal
        /// through the dispatcher. The timer is IDisposable, and disposing it stops further
        /// callbacks.
        /// </summary>
        private System.Threading.Timer RefreshTimer = null;

        /// <summary>
        /// Starts null. A Stopwatch measures elapsed time with the high-resolution performance
        /// counter when one is available, and it counts only after Start or StartNew.
        /// </summary>
        private Stopwatch RefreshStopwatch = null;
    }
}
