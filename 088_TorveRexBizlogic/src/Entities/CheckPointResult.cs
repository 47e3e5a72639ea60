/*
 * Plain data holders for check-point catalogs, file records, file-to-catalog matches, payments,
 * invoices and platform records; every property only stores or returns its value, with no checks,
 * conversion or events. Check points form a tree: CheckMenu1 holds a list of CheckMenu2, each
 * CheckMenu2 holds a list of CheckPoint, and a CheckPoint can nest further entries in ChildCheck,
 * while OptimizeFormatIni pairs a version string with a flat CheckPoint list. No constructor is
 * written, so every string, list and array starts as null, every number as 0 and every bool as
 * false, and callers must create a list before adding to it. Setters keep the reference they are
 * given, so two holders handed the same list see each other's changes.
 */
namespace TorveRex.Bizlogic.Entities
{
	/// <summary>
	/// One check point in the tree; all of its values, even the flag-like ones, are strings, so
	/// code reading it must compare text rather than test booleans.
	/// </summary>
	public class CheckPoint
	{
		private string nodeValue;

		private string nodeName;

		private string nodeCode;

		private string nodeUnit;

		private string type;

		private string checkRequirementItem;

		/// <summary>
		/// IsRenGong, IsParent and AttriBute are free text; nothing here limits them to a fixed set
		/// of values or keeps IsParent in step with whether ChildCheck has entries.
		/// </summary>
		private string isRenGong;

		private string isParent;

		private string attriBute;

		/// <summary>
		/// The element type is object, so readers must cast each child; ChildCheckPoint has the
		/// same NodeValue, NodeName, NodeCode and Type members, but nothing here requires the
		/// children to be of that type.
		/// </summary>
		private System.Collections.Generic.List<object> childCheck;

		public string NodeValue
		{
			get
			{
				return nodeValue;
			}
			set
			{
				nodeValue = value;
			}
		}

		public string NodeName
		{
			get
			{
				return nodeName;
			}
			set
			{
				nodeName = value;
			}
		}

		public string NodeCode
		{
			get
			{
				return nodeCode;
			}
			set
			{
				nodeCode = value;
			}
		}

		public string NodeUnit
		{
			get
			{
				return nodeUnit;
			}
			set
			{
				nodeUnit = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string CheckRequirementItem
		{
			get
			{
				return checkRequirementItem;
			}
			set
			{
				checkRequirementItem = value;
			}
		}

		public string IsRenGong
		{
			get
			{
				return isRenGong;
			}
			set
			{
				isRenGong = value;
			}
		}

		public string IsParent
		{
			get
			{
				return isParent;
			}
			set
			{
				isParent = value;
			}
		}

		public string AttriBute
		{
			get
			{
				return attriBute;
			}
			set
			{
				attriBute = value;
			}
		}

		public System.Collections.Generic.List<object> ChildCheck
		{
			get
			{
				return childCheck;
			}
			set
			{
				childCheck = value;
			}
		}
	}

	public class CheckMenu1
	{
		// The three ways of choosing check points in 081's CtrChooseFileNew; each value is the Name
		// of its radio button there, which the control compares with the sender's Name (chosen).
		public const string ZBWJ = "radioZBWJ";
		public const string GCLX = "radioGCLX";
		public const string ZDY = "radioZDY";

		/// <summary>
		/// Top level of the catalog; the public names 目录名 and 二级目录 are what any caller that looks
		/// properties up by name will use, so renaming them changes that contract.
		/// </summary>
		private string catalogName;

		private System.Collections.Generic.List<CheckMenu2> subCatalogs;

		public string 目录名
		{
			get
			{
				return catalogName;
			}
			set
			{
				catalogName = value;
			}
		}

		public System.Collections.Generic.List<CheckMenu2> 二级目录
		{
			get
			{
				return subCatalogs;
			}
			set
			{
				subCatalogs = value;
			}
		}
	}

	/// <summary>
	/// Second catalog level; its 检测点 list holds the CheckPoint entries themselves, so the tree is
	/// two fixed menu levels above any ChildCheck nesting.
	/// </summary>
	public class CheckMenu2
	{
		private string catalogName;

		private System.Collections.Generic.List<CheckPoint> checkPoints;

		public string 目录名
		{
			get
			{
				return catalogName;
			}
			set
			{
				catalogName = value;
			}
		}

		public System.Collections.Generic.List<CheckPoint> 检测点
		{
			get
			{
				return checkPoints;
			}
			set
			{
				checkPoints = value;
			}
		}
	}

	/// <summary>
	/// Reduced shape of a check point with only value, name, code and type; it carries no unit,
	/// requirement, flags or children.
	/// </summary>
	public class ChildCheckPoint
	{
		private string nodeValue;

		private string nodeName;

		private string nodeCode;

		private string type;

		public string NodeValue
		{
			get
			{
				return nodeValue;
			}
			set
			{
				nodeValue = value;
			}
		}

		public string NodeName
		{
			get
			{
				return nodeName;
			}
			set
			{
				nodeName = value;
			}
		}

		public string NodeCode
		{
			get
			{
				return nodeCode;
			}
			set
			{
				nodeCode = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}

	/// <summary>
	/// Holds a version string next to a flat CheckPoint list; the list is not wrapped in CheckMenu1
	/// or CheckMenu2, so it carries no catalog grouping of its own.
	/// </summary>
	public class OptimizeFormatIni
	{
		private string versionValue;

		private System.Collections.Generic.List<CheckPoint> checkList;

		public string version
		{
			get
			{
				return versionValue;
			}
			set
			{
				versionValue = value;
			}
		}

		public System.Collections.Generic.List<CheckPoint> lstCheck
		{
			get
			{
				return checkList;
			}
			set
			{
				checkList = value;
			}
		}
	}

	public class CommonStructs
	{
		/// <summary>
		/// As a struct it is copied by value: assigning it or passing it copies the three strings
		/// and the array reference, so copies share one parameters array and changing an element
		/// through one copy shows in the other. Setting a member on a copy returned by a property
		/// or method does not change the stored value.
		/// </summary>
		public struct WebServiceParams
		{
			private string wsdlValue;

			private string typeNameValue;

			private string methodNameValue;

			/// <summary>
			/// Starts as null in a default-constructed struct; code that reads parameters must
			/// handle that before indexing.
			/// </summary>
			private string[] parameterValues;

			public string wsdl
			{
				get
				{
					return wsdlValue;
				}
				set
				{
					wsdlValue = value;
				}
			}

			public string typeName
			{
				get
				{
					return typeNameValue;
				}
				set
				{
					typeNameValue = value;
				}
			}

			public string methodName
			{
				get
				{
					return methodNameValue;
				}
				set
				{
					methodNameValue = value;
				}
			}

			public string[] parameters
			{
				get
				{
					return parameterValues;
				}
				set
				{
					parameterValues = value;
				}
			}
		}
	}

	/// <summary>
	/// Record for one file in a list; Xh is an int that callers assign, as nothing here numbers the
	/// records.
	/// </summary>
	public class FileInfoEntity
	{
		private int xh;

		private string filePath;

		private string fileName;

		private string fileNameWithoutEx;

		private string fileType;

		/// <summary>
		/// The creation date is kept as text, so its format is whatever the caller wrote and
		/// sorting compares strings, not dates.
		/// </summary>
		private string createDate;

		/// <summary>
		/// An int holds at most 2,147,483,647, so a byte count larger than about 2 GiB cannot be
		/// stored here without overflow or truncation by the caller.
		/// </summary>
		private int fileLength;

		/// <summary>
		/// The display size and its unit are kept as separate strings and are not derived from
		/// FileLength; the code that fills them must keep all three consistent.
		/// </summary>
		private string fileSize;

		private string fileSizeUnit;

		private int errorCount;

		/// <summary>
		/// ErrorCount and NewErrorCount are independent counters; nothing links them or sets either
		/// from the other.
		/// </summary>
		private int newErrorCount;

		/// <summary>
		/// Its property is named tempNewPath, starting in lower case unlike the other properties,
		/// and any name-based lookup must use that exact spelling.
		/// </summary>
		private string tempNewPathValue;

		public int Xh
		{
			get
			{
				return xh;
			}
			set
			{
				xh = value;
			}
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public string FileNameWithoutEx
		{
			get
			{
				return fileNameWithoutEx;
			}
			set
			{
				fileNameWithoutEx = value;
			}
		}

		public string FileType
		{
			get
			{
				return fileType;
			}
			set
			{
				fileType = value;
			}
		}

		public string CreateDate
		{
			get
			{
				return createDate;
			}
			set
			{
				createDate = value;
			}
		}

		public int FileLength
		{
			get
			{
				return fileLength;
			}
			set
			{
				fileLength = value;
			}
		}

		public string FileSize
		{
			get
			{
				return fileSize;
			}
			set
			{
				fileSize = value;
			}
		}

		public string FileSizeUnit
		{
			get
			{
				return fileSizeUnit;
			}
			set
			{
				fileSizeUnit = value;
			}
		}

		public int ErrorCount
		{
			get
			{
				return errorCount;
			}
			set
			{
				errorCount = value;
			}
		}

		public int NewErrorCount
		{
			get
			{
				return newErrorCount;
			}
			set
			{
				newErrorCount = value;
			}
		}

		public string tempNewPath
		{
			get
			{
				return tempNewPathValue;
			}
			set
			{
				tempNewPathValue = value;
			}
		}
	}

	/// <summary>
	/// Describes how one file matched a catalog entry; the match state, import flag and the two
	/// results are all strings, so their allowed values are set by the code that fills them.
	/// </summary>
	public class MatchFileCatalogInfo
	{
		private string fileCatalog;

		private string fileCatalogDisplayType;

		private string fileCatalogName;

		/// <summary>
		/// Kept beside FileCatalogName and DisplayFileCatalogName; three separate name fields let a
		/// caller show one name while keeping another, but nothing here copies one into another.
		/// </summary>
		private string orgFileCatalogName;

		private string filePath;

		private string matchStateValue;

		private string ifImportFile;

		private string displayFileCatalogName;

		private string matchResultValue;

		private string importResultValue;

		private string sckFileGuid;

		private string sckFilePath;

		private string sckFileName;

		private string sckFileType;

		public string FileCatalog
		{
			get
			{
				return fileCatalog;
			}
			set
			{
				fileCatalog = value;
			}
		}

		public string FileCatalogDisplayType
		{
			get
			{
				return fileCatalogDisplayType;
			}
			set
			{
				fileCatalogDisplayType = value;
			}
		}

		public string FileCatalogName
		{
			get
			{
				return fileCatalogName;
			}
			set
			{
				fileCatalogName = value;
			}
		}

		public string OrgFileCatalogName
		{
			get
			{
				return orgFileCatalogName;
			}
			set
			{
				orgFileCatalogName = value;
			}
		}

		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		public string matchState
		{
			get
			{
				return matchStateValue;
			}
			set
			{
				matchStateValue = value;
			}
		}

		public string IfImportFile
		{
			get
			{
				return ifImportFile;
			}
			set
			{
				ifImportFile = value;
			}
		}

		public string DisplayFileCatalogName
		{
			get
			{
				return displayFileCatalogName;
			}
			set
			{
				displayFileCatalogName = value;
			}
		}

		public string matchResult
		{
			get
			{
				return matchResultValue;
			}
			set
			{
				matchResultValue = value;
			}
		}

		public string importResult
		{
			get
			{
				return importResultValue;
			}
			set
			{
				importResultValue = value;
			}
		}

		public string SCKFileGuid
		{
			get
			{
				return sckFileGuid;
			}
			set
			{
				sckFileGuid = value;
			}
		}

		public string SCKFilePath
		{
			get
			{
				return sckFilePath;
			}
			set
			{
				sckFilePath = value;
			}
		}

		public string SCKFileName
		{
			get
			{
				return sckFileName;
			}
			set
			{
				sckFileName = value;
			}
		}

		public string SCKFileType
		{
			get
			{
				return sckFileType;
			}
			set
			{
				sckFileType = value;
			}
		}
	}

	/// <summary>
	/// Outcome of one payment; the amounts are text, so any sum or comparison needs parsing first.
	/// </summary>
	public class PaymentInfo
	{
		private string paymentNo;

		private string isZhiFu;

		private string zhiFuUrl;

		private string zhiFuDate;

		/// <summary>
		/// PaidSuccess and RestResult start as false, so a record that was never filled in reads as
		/// not paid and not successful; the string IsZhiFu is stored separately and nothing keeps
		/// it in step with PaidSuccess.
		/// </summary>
		private bool paidSuccess;

		private bool restResult;

		private string returnMsg;

		private string shouFeiMoney;

		private string shouXuMoney;

		private string jinEInfo;

		public string PaymentNo
		{
			get
			{
				return paymentNo;
			}
			set
			{
				paymentNo = value;
			}
		}

		public string IsZhiFu
		{
			get
			{
				return isZhiFu;
			}
			set
			{
				isZhiFu = value;
			}
		}

		public string ZhiFuUrl
		{
			get
			{
				return zhiFuUrl;
			}
			set
			{
				zhiFuUrl = value;
			}
		}

		public string ZhiFuDate
		{
			get
			{
				return zhiFuDate;
			}
			set
			{
				zhiFuDate = value;
			}
		}

		public bool PaidSuccess
		{
			get
			{
				return paidSuccess;
			}
			set
			{
				paidSuccess = value;
			}
		}

		public bool RestResult
		{
			get
			{
				return restResult;
			}
			set
			{
				restResult = value;
			}
		}

		public string ReturnMsg
		{
			get
			{
				return returnMsg;
			}
			set
			{
				returnMsg = value;
			}
		}

		public string ShouFeiMoney
		{
			get
			{
				return shouFeiMoney;
			}
			set
			{
				shouFeiMoney = value;
			}
		}

		public string ShouXuMoney
		{
			get
			{
				return shouXuMoney;
			}
			set
			{
				shouXuMoney = value;
			}
		}

		public string JinEInfo
		{
			get
			{
				return jinEInfo;
			}
			set
			{
				jinEInfo = value;
			}
		}
	}

	/// <summary>
	/// Invoice row; the lower-case property names are the names any by-name binding has to match,
	/// so they cannot be renamed freely.
	/// </summary>
	public class PaymentInvoice
	{
		private string biaoduanNoValue;

		private string biaoduanNameValue;

		private string biaoduanGuidValue;

		private string shouzhiGuidValue;

		private string paymentNoValue;

		private string kaipiaoPriceValue;

		private string kaipiaoStatusValue;

		private string zhifuDateValue;

		/// <summary>
		/// Unlike kaipiaoprice, which is text, this amount is a double, and binary floating point
		/// cannot hold most decimal fractions exactly (0.1 is stored as a close approximation), so
		/// sums may need rounding before display.
		/// </summary>
		private double jineValue;

		private string statusTxtValue;

		private string searchFromValue;

		/// <summary>
		/// The getter returns the stored array itself, so a caller that changes an element changes
		/// it for every holder of this invoice.
		/// </summary>
		private string[] billUrls;

		private string fapiaoDownloadValue;

		private string invoiceTagValue;

		private string fapiaoTiquNoValue;

		public string biaoduanno
		{
			get
			{
				return biaoduanNoValue;
			}
			set
			{
				biaoduanNoValue = value;
			}
		}

		public string biaoduanname
		{
			get
			{
				return biaoduanNameValue;
			}
			set
			{
				biaoduanNameValue = value;
			}
		}

		public string biaoduanguid
		{
			get
			{
				return biaoduanGuidValue;
			}
			set
			{
				biaoduanGuidValue = value;
			}
		}

		public string shouzhiguid
		{
			get
			{
				return shouzhiGuidValue;
			}
			set
			{
				shouzhiGuidValue = value;
			}
		}

		public string paymentno
		{
			get
			{
				return paymentNoValue;
			}
			set
			{
				paymentNoValue = value;
			}
		}

		public string kaipiaoprice
		{
			get
			{
				return kaipiaoPriceValue;
			}
			set
			{
				kaipiaoPriceValue = value;
			}
		}

		public string kaipiaostatus
		{
			get
			{
				return kaipiaoStatusValue;
			}
			set
			{
				kaipiaoStatusValue = value;
			}
		}

		public string zhifudate
		{
			get
			{
				return zhifuDateValue;
			}
			set
			{
				zhifuDateValue = value;
			}
		}

		public double jine
		{
			get
			{
				return jineValue;
			}
			set
			{
				jineValue = value;
			}
		}

		public string statusTxt
		{
			get
			{
				return statusTxtValue;
			}
			set
			{
				statusTxtValue = value;
			}
		}

		public string searchfrom
		{
			get
			{
				return searchFromValue;
			}
			set
			{
				searchFromValue = value;
			}
		}

		public string[] BillUrls
		{
			get
			{
				return billUrls;
			}
			set
			{
				billUrls = value;
			}
		}

		public string fapiaodownload
		{
			get
			{
				return fapiaoDownloadValue;
			}
			set
			{
				fapiaoDownloadValue = value;
			}
		}

		public string invoiceTag
		{
			get
			{
				return invoiceTagValue;
			}
			set
			{
				invoiceTagValue = value;
			}
		}

		public string fapiaotiquno
		{
			get
			{
				return fapiaoTiquNoValue;
			}
			set
			{
				fapiaoTiquNoValue = value;
			}
		}

		// Columns of the tool-order list (081 frmToolOrder binds them by name).
		public string projectname { get; set; }

		public string projectno { get; set; }

		public string buycount { get; set; }

		/// <summary>Address of the rejected-invoice notice.</summary>
		public string bohuinginvoiceurl { get; set; }

		/// <summary>Download address of the invoice.</summary>
		public string invoicedownload { get; set; }
	}

	/// <summary>
	/// Record for one platform with its place names and a list of its subsystems.
	/// </summary>
	public class PlatformInfo
	{
		private string rowGuid;

		private string specialAreaGuid;

		private string platformGuid;

		private string platformName;

		private string caDriveAreaCode;

		private string firstSpell;

		/// <summary>
		/// Starts as null like every other list here; it is exposed under the name sysList, not
		/// under the field's name.
		/// </summary>
		private System.Collections.Generic.List<PlatformSubsysInfo> subsysList;

		private string provinceName;

		private string areaName;

		private string cityName;

		public string RowGuid
		{
			get
			{
				return rowGuid;
			}
			set
			{
				rowGuid = value;
			}
		}

		public string SpecialAreaGuid
		{
			get
			{
				return specialAreaGuid;
			}
			set
			{
				specialAreaGuid = value;
			}
		}

		public string PlatformGuid
		{
			get
			{
				return platformGuid;
			}
			set
			{
				platformGuid = value;
			}
		}

		public string PlatformName
		{
			get
			{
				return platformName;
			}
			set
			{
				platformName = value;
			}
		}

		/// <summary>
		/// The property is spelled cadriveareacode in lower case while its field is
		/// caDriveAreaCode; callers must use the property's spelling.
		/// </summary>
		public string cadriveareacode
		{
			get
			{
				return caDriveAreaCode;
			}
			set
			{
				caDriveAreaCode = value;
			}
		}

		public string FirstSpell
		{
			get
			{
				return firstSpell;
			}
			set
			{
				firstSpell = value;
			}
		}

		public System.Collections.Generic.List<PlatformSubsysInfo> sysList
		{
			get
			{
				return subsysList;
			}
			set
			{
				subsysList = value;
			}
		}

		public string ProvinceName
		{
			get
			{
				return provinceName;
			}
			set
			{
				provinceName = value;
			}
		}

		public string AreaName
		{
			get
			{
				return areaName;
			}
			set
			{
				areaName = value;
			}
		}

		public string CityName
		{
			get
			{
				return cityName;
			}
			set
			{
				cityName = value;
			}
		}
	}
}
