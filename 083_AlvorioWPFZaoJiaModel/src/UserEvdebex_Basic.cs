/*
 * Stores a set of user settings as private fields, each exposed through a get/set property whose
 * setter stores the value as given, with no range check, no conversion and no call into ModelBase.
 * FontStyle is the only type used from System.Drawing, and it joins FontName and FontSize to
 * describe a font. The constructor is empty, so every setting holds its default until some caller
 * fills it: false for flags, 0 for counts, null for strings and IsRunInx86, and 0m for the decimal
 * values. Because the class is partial, it can span more than one source file.
 */
using System.Drawing;

namespace Alvorio.WPF.ZaoJia.Model
{
	public partial class UserEvdebex_Basic : ModelBase
	{
		/// <summary>
		/// A plain int with no enforced range; 0 until assigned.
		/// </summary>
		private int evdebexCzzt;

		private int dwgcNum;

		/// <summary>
		/// Kept as a string rather than a number, so its format is left entirely to callers; null
		/// until set.
		/// </summary>
		private string qdFrozenCol;

		private string csFrozenCol;

		private bool isBeiZhu;

		private bool isGlDe;

		private bool isHuansuan;

		/// <summary>
		/// This is independent of isHuansuan, and setting one never changes the other.
		/// </summary>
		private bool isHuansuanQD;

		private bool isShuaYou;

		private bool isZhuJiaoBan;

		private bool isMbGj;

		private bool isCgDw;

		private bool isAutoDingE;

		private bool isAutoQingDan;

		private bool isAutoInsertBlankQD;

		/// <summary>
		/// This is a separate flag from isAutoInsertBlankQD, and the two are stored and read
		/// independently.
		/// </summary>
		private bool isAutoInsertBlank;

		private bool isAutoDeSl;

		private bool isZcXf;

		/// <summary>
		/// Independent of isZcXf: nothing here keeps the two in step, so each must be set on its
		/// own.
		/// </summary>
		private bool showZcxf;

		private bool isAutoInsetFb;

		private bool isAutoSelfFb;

		private bool isJsshJscClear;

		private bool isZimuAuto;

		private bool isAnGuiFan;

		/// <summary>
		/// Has no bounds, so a negative or very large value is stored as given and reaches readers
		/// of GclDigital unchanged.
		/// </summary>
		private int gclDigital;

		/// <summary>
		/// Starts at 0 when never assigned; no minimum or maximum is applied here.
		/// </summary>
		private int undoRedos;

		private bool isBzjTz;

		private bool isQingDanDjTiShi;

		private bool ribbonFlag;

		/// <summary>
		/// A free-form string; any text, empty or null, is accepted without checks.
		/// </summary>
		private string winShow;

		private bool qdAutoDe;

		private bool qdCsxmTreeShow;

		private bool fzShow;

		private string xxjCity;

		/// <summary>
		/// Held as a string rather than an int, so a non-numeric value is accepted without error
		/// and any parsing happens wherever it is read.
		/// </summary>
		private string xxjYear;

		private bool adShow;

		private string theme;

		private int toolbarStyle;

		private bool isGlSj;

		private string fontName;

		/// <summary>
		/// A float, matching the em-size type that System.Drawing.Font takes; it stays 0 until a
		/// caller assigns a size.
		/// </summary>
		private float fontSize;

		/// <summary>
		/// A flags enum, so styles combine bitwise: Bold (1) | Italic (2) gives 3. The default 0 is
		/// FontStyle.Regular.
		/// </summary>
		private FontStyle fontStyle;

		private bool copyGcl;

		private bool copyKeepQ;

		/// <summary>
		/// An int rather than an enum, so any integer is accepted; 0 by default.
		/// </summary>
		private int deAddMode;

		private bool isScrollView;

		private bool isQingDanAutoBZJ;

		private bool isInsertDeByLongName;

		private bool checkJe;

		/// <summary>
		/// A decimal, so a value such as 0.1 is held exactly instead of being rounded as a float or
		/// double would be; 0m until set.
		/// </summary>
		private decimal djUp;

		private decimal zjUp;

		/// <summary>
		/// A plain int with no range check; 0 until assigned.
		/// </summary>
		private int gldeTzfs;

		private bool copyKeepYssj;

		private bool autoDelBlankRow;

		private bool notAutoDlfMc;

		private bool isTjfsSelNotified;

		private bool showGghs;

		/// <summary>
		/// Nullable so it has three states; its starting value, null, is distinct from an explicit
		/// false.
		/// </summary>
		private bool? isRunInx86;

		public int EvdebexCzzt
		{
			get
			{
				return evdebexCzzt;
			}
			set
			{
				evdebexCzzt = value;
			}
		}

		public int DwgcNum
		{
			get
			{
				return dwgcNum;
			}
			set
			{
				dwgcNum = value;
			}
		}

		public string QdFrozenCol
		{
			get
			{
				return qdFrozenCol;
			}
			set
			{
				qdFrozenCol = value;
			}
		}

		public string CsFrozenCol
		{
			get
			{
				return csFrozenCol;
			}
			set
			{
				csFrozenCol = value;
			}
		}

		public bool IsBeiZhu
		{
			get
			{
				return isBeiZhu;
			}
			set
			{
				isBeiZhu = value;
			}
		}

		public bool IsGlDe
		{
			get
			{
				return isGlDe;
			}
			set
			{
				isGlDe = value;
			}
		}

		public bool IsHuansuan
		{
			get
			{
				return isHuansuan;
			}
			set
			{
				isHuansuan = value;
			}
		}

		public bool IsHuansuanQD
		{
			get
			{
				return isHuansuanQD;
			}
			set
			{
				isHuansuanQD = value;
			}
		}

		public bool IsShuaYou
		{
			get
			{
				return isShuaYou;
			}
			set
			{
				isShuaYou = value;
			}
		}

		public bool IsZhuJiaoBan
		{
			get
			{
				return isZhuJiaoBan;
			}
			set
			{
				isZhuJiaoBan = value;
			}
		}

		public bool IsMbGj
		{
			get
			{
				return isMbGj;
			}
			set
			{
				isMbGj = value;
			}
		}

		public bool IsCgDw
		{
			get
			{
				return isCgDw;
			}
			set
			{
				isCgDw = value;
			}
		}

		public bool IsAutoDingE
		{
			get
			{
				return isAutoDingE;
			}
			set
			{
				isAutoDingE = value;
			}
		}

		public bool IsAutoQingDan
		{
			get
			{
				return isAutoQingDan;
			}
			set
			{
				isAutoQingDan = value;
			}
		}

		public bool IsAutoInsertBlankQD
		{
			get
			{
				return isAutoInsertBlankQD;
			}
			set
			{
				isAutoInsertBlankQD = value;
			}
		}

		public bool IsAutoInsertBlank
		{
			get
			{
				return isAutoInsertBlank;
			}
			set
			{
				isAutoInsertBlank = value;
			}
		}

		public bool IsAutoDeSl
		{
			get
			{
				return isAutoDeSl;
			}
			set
			{
				isAutoDeSl = value;
			}
		}

		public bool IsZcXf
		{
			get
			{
				return isZcXf;
			}
			set
			{
				isZcXf = value;
			}
		}

		public bool ShowZcxf
		{
			get
			{
				return showZcxf;
			}
			set
			{
				showZcxf = value;
			}
		}

		public bool IsAutoInsetFb
		{
			get
			{
				return isAutoInsetFb;
			}
			set
			{
				isAutoInsetFb = value;
			}
		}

		public bool IsAutoSelfFb
		{
			get
			{
				return isAutoSelfFb;
			}
			set
			{
				isAutoSelfFb = value;
			}
		}

		public bool IsJsshJscClear
		{
			get
			{
				return isJsshJscClear;
			}
			set
			{
				isJsshJscClear = value;
			}
		}

		public bool IsZimuAuto
		{
			get
			{
				return isZimuAuto;
			}
			set
			{
				isZimuAuto = value;
			}
		}

		public bool IsAnGuiFan
		{
			get
			{
				return isAnGuiFan;
			}
			set
			{
				isAnGuiFan = value;
			}
		}

		public int GclDigital
		{
			get
			{
				return gclDigital;
			}
			set
			{
				gclDigital = value;
			}
		}

		public int UndoRedos
		{
			get
			{
				return undoRedos;
			}
			set
			{
				undoRedos = value;
			}
		}

		public bool IsBzjTz
		{
			get
			{
				return isBzjTz;
			}
			set
			{
				isBzjTz = value;
			}
		}

		public bool IsQingDanDjTiShi
		{
			get
			{
				return isQingDanDjTiShi;
			}
			set
			{
				isQingDanDjTiShi = value;
			}
		}

		public bool RibbonFlag
		{
			get
			{
				return ribbonFlag;
			}
			set
			{
				ribbonFlag = value;
			}
		}

		public string WinShow
		{
			get
			{
				return winShow;
			}
			set
			{
				winShow = value;
			}
		}

		public bool QdAutoDe
		{
			get
			{
				return qdAutoDe;
			}
			set
			{
				qdAutoDe = value;
			}
		}

		public bool QdCsxmTreeShow
		{
			get
			{
				return qdCsxmTreeShow;
			}
			set
			{
				qdCsxmTreeShow = value;
			}
		}

		public bool FzShow
		{
			get
			{
				return fzShow;
			}
			set
			{
				fzShow = value;
			}
		}

		public string XxjCity
		{
			get
			{
				return xxjCity;
			}
			set
			{
				xxjCity = value;
			}
		}

		public string XxjYear
		{
			get
			{
				return xxjYear;
			}
			set
			{
				xxjYear = value;
			}
		}

		public bool AdShow
		{
			get
			{
				return adShow;
			}
			set
			{
				adShow = value;
			}
		}

		public string Theme
		{
			get
			{
				return theme;
			}
			set
			{
				theme = value;
			}
		}

		public int ToolbarStyle
		{
			get
			{
				return toolbarStyle;
			}
			set
			{
				toolbarStyle = value;
			}
		}

		public bool IsGlSj
		{
			get
			{
				return isGlSj;
			}
			set
			{
				isGlSj = value;
			}
		}

		public string FontName
		{
			get
			{
				return fontName;
			}
			set
			{
				fontName = value;
			}
		}

		public float FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}

		/// <summary>
		/// Shares its name with the System.Drawing type; C# resolves a bare FontStyle inside this
		/// class to the type or the property depending on how it is used.
		/// </summary>
		public FontStyle FontStyle
		{
			get
			{
				return fontStyle;
			}
			set
			{
				fontStyle = value;
			}
		}

		public bool CopyGcl
		{
			get
			{
				return copyGcl;
			}
			set
			{
				copyGcl = value;
			}
		}

		public bool CopyKeepQ
		{
			get
			{
				return copyKeepQ;
			}
			set
			{
				copyKeepQ = value;
			}
		}

		public int DeAddMode
		{
			get
			{
				return deAddMode;
			}
			set
			{
				deAddMode = value;
			}
		}

		public bool IsScrollView
		{
			get
			{
				return isScrollView;
			}
			set
			{
				isScrollView = value;
			}
		}

		public bool IsQingDanAutoBZJ
		{
			get
			{
				return isQingDanAutoBZJ;
			}
			set
			{
				isQingDanAutoBZJ = value;
			}
		}

		public bool IsInsertDeByLongName
		{
			get
			{
				return isInsertDeByLongName;
			}
			set
			{
				isInsertDeByLongName = value;
			}
		}

		public bool CheckJe
		{
			get
			{
				return checkJe;
			}
			set
			{
				checkJe = value;
			}
		}

		public decimal DjUp
		{
			get
			{
				return djUp;
			}
			set
			{
				djUp = value;
			}
		}

		public decimal ZjUp
		{
			get
			{
				return zjUp;
			}
			set
			{
				zjUp = value;
			}
		}

		public int GldeTzfs
		{
			get
			{
				return gldeTzfs;
			}
			set
			{
				gldeTzfs = value;
			}
		}

		public bool CopyKeepYssj
		{
			get
			{
				return copyKeepYssj;
			}
			set
			{
				copyKeepYssj = value;
			}
		}

		public bool AutoDelBlankRow
		{
			get
			{
				return autoDelBlankRow;
			}
			set
			{
				autoDelBlankRow = value;
			}
		}

		public bool NotAutoDlfMc
		{
			get
			{
				return notAutoDlfMc;
			}
			set
			{
				notAutoDlfMc = value;
			}
		}

		public bool IsTjfsSelNotified
		{
			get
			{
				return isTjfsSelNotified;
			}
			set
			{
				isTjfsSelNotified = value;
			}
		}

		public bool ShowGghs
		{
			get
			{
				return showGghs;
			}
			set
			{
				showGghs = value;
			}
		}

		/// <summary>
		/// Readers must handle null, for example with ?? or HasValue, before using the value as a
		/// bool.
		/// </summary>
		public bool? IsRunInx86
		{
			get
			{
				return isRunInx86;
			}
			set
			{
				isRunInx86 = value;
			}
		}

		/// <summary>
		/// Public and parameterless, so an instance can be created with object-initializer syntax
		/// and its properties filled afterwards.
		/// </summary>
		public UserEvdebex_Basic()
		{
		}
	}
}
