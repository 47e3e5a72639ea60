/*
 * Declares one part of a serializable data class. Fields marked NonSerialized hold runtime state
 * only and come back as default values after deserialization. Fields marked OptionalField may be
 * absent from older serialized data, so they can be null or zero after loading.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System.Runtime.Serialization;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Model
{
	[Serializable]
	public partial class Dwgc_Data : IDisposable
	{
		/// <summary>
		/// Data written before version 8 lacks this field, so DeSerType reads as 0 there.
		/// </summary>
		[OptionalField(VersionAdded=8)]
		public Int32 DeSerType;
		
		/// <summary>
		/// Not serialized, so RefParent is null after deserialization until assigned again.
		/// </summary>
		[NonSerialized]
		public ZaoJia_Property RefParent;
		public bool hasDezc;
		/// <summary>
		/// Static, so it is shared by all instances and is not part of any serialized object.
		/// </summary>
		public static UInt64 iKey;
		
		[NonSerialized]
		private FlushEvent flushHandler;
		
		[NonSerialized]
		private DezcFlushEvent dezcFlushHandler;
		public Int32 Ysid;
		public Data_Jjcx JjcxInfo;
		
		[PrintSource("综合预算", "gZhys", 3, 0)]
		public Data_Zhys gZhys;
		
		[PrintSource("其他项目", "gQtxm", 3, 0)]
		public Data_Qtxm gQtxm;
		
		[PrintSource("工程汇总", "gGchz", 3, 0)]
		public Data_Gchz gGchz;
		
		[OptionalField(VersionAdded=16)]
		public List<ExpandModel> ExpandObjList;
		
		[OptionalField(VersionAdded=14)]
		private Int32 AutoClid;
		
		/// <summary>
		/// Added in version 9, so these dictionaries are null when older data is loaded.
		/// </summary>
		[OptionalField(VersionAdded=9)]
		public Dictionary<Guid, BriraLin.GclZaojiaAPI.DB.Workset> DicWorkset;
		
		[OptionalField(VersionAdded=9)]
		public Dictionary<Guid, BriraLin.GclZaojiaAPIV2.DB.Workset> DicWorksetV2;
		
		[OptionalField(VersionAdded=17)]
		public Dictionary<Guid, BriraLin.GclZaojiaAPIV3.DB.Workset> DicWorksetV3;
		
		[OptionalField(VersionAdded=9)]
		public RangeObservableCollection<WorksetNodeData> StaticWorksetItems;
		
		[NonSerialized]
		[OptionalField(VersionAdded=9)]
		public List<PricingBasis> AllQuantityItems;
		
		[OptionalField(VersionAdded=9)]
		public Dictionary<Guid, Int32> Pair;
		
		[OptionalField(VersionAdded=17)]
		public RangeObservableCollection<ZaoJia_GC_Workset> WorksetItems;
		public Decimal AmountTotal;
		
		/// <summary>
		/// Runtime flags that always return to false after deserialization.
		/// </summary>
		[NonSerialized]
		public Boolean DicIsCalculated;
		
		[NonSerialized]
		public Boolean gDicCalBlOnly;
		
		[NonSerialized]
		public Boolean gDicNeedRefresh;
		
		[NonSerialized]
		public string strTmpDWGuid;
		public List<ZaoJia_GC_Azfyjs> InstallFeeItems;
		
		[OptionalField(VersionAdded=14)]
		public List<ZaoJia_GC_Backup> gBackupValue;
		
		/// <summary>
		/// Not serialized, so rcjDic is null after loading.
		/// </summary>
		[NonSerialized]
		private Dictionary<int, ResourceSummary> rcjDic;
		
		public Dwgc_Data()
		{
		}
		
		/// <summary>
		/// Releases nothing.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
