/*
 * Holds the data shapes for a reply and for a small request-style record; the only code is private
 * fields behind get/set properties. ReturnMsg is the root: it holds a Status, a loosely typed
 * controls list and a Custom payload. Custom carries a bid section's identity, a timestamp and two
 * lists, one of AssessAndSubjectList entries and one of MarkList entries. Each MarkList holds
 * Formuladetail rows, and each of those may point to one Reason. AssessitemResult stands apart,
 * and nothing here links it to the other classes. No class validates or defaults anything:
 * references start null, numbers start at zero, and each setter stores exactly what it is given.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// Root of the reply graph; nothing here assigns status or custom, so a reader must check both
    /// for null before going deeper.
    /// </summary>
    public class ReturnMsg
    { 
        /// <summary>
        /// Typed as object, so any element type can be added; a reader must cast each element and
        /// gets no shape from this class.
        /// </summary>
        private List<object> _controls;
        private Custom _custom;
        private Status _status;

        public List<object> controls
        {
            get { return _controls; }
            set { _controls = value; }
        }
        public Custom custom
        {
            get { return _custom; }
            set { _custom = value; }
        }
        public Status status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

    /// <summary>
    /// 打标信息返回
    /// </summary>
    public class Custom
    {
        private List<AssessAndSubjectList> _assessAndSubjectlist;
        /// <summary>
        /// bidSectionGuid is stored here and again on each AssessAndSubjectList and MarkList entry;
        /// nothing makes these copies agree.
        /// </summary>
        private string _bidSectionGuid;
        private string _bidSectionName;
        private List<MarkList> _marklist;
        /// <summary>
        /// A long that reads 0 when never set; nothing here converts or checks it, so its unit is
        /// whatever the writer used.
        /// </summary>
        private long _timetmp;

        /// <summary>
        /// Property names use lower-camel case rather than the usual C# casing; code that binds by
        /// property name sees these exact spellings, so renaming one changes the key it answers to.
        /// </summary>
        public List<AssessAndSubjectList> assessAndSubjectList
        {
            get { return _assessAndSubjectlist; }
            set { _assessAndSubjectlist = value; }
        }
        public string bidSectionGuid
        {
            get { return _bidSectionGuid; }
            set { _bidSectionGuid = value; }
        }
        public string bidSectionName
        {
            get { return _bidSectionName; }
            set { _bidSectionName = value; }
        }
        public List<MarkList> markList
        {
            get { return _marklist; }
            set { _marklist = value; }
        }
        public long timetmp
        {
            get { return _timetmp; }
            set { _timetmp = value; }
        }
    }

    /// <summary>
    /// Despite the List suffix, each instance is a single entry of Custom.assessAndSubjectList.
    /// </summary>
    public class AssessAndSubjectList
    {
        private string _assessItemCode;
        private string _atomFormulaCode;
        private string _attachGuid;
        private string _bidSectionGuid;
        /// <summary>
        /// confidence is text, not a number, so string comparison orders by character: "10" sorts
        /// before "9". Parse it before comparing values.
        /// </summary>
        private string _confidence;
        private string _itemType;
        private string _subjectCode;
        /// <summary>
        /// Guid-named fields are plain strings, so no format is checked; an empty or malformed
        /// value is kept unchanged.
        /// </summary>
        private string _tenderGuid;

        public string assessItemCode
        {
            get
            {
                return _assessItemCode;
            }
            set
            {
                _assessItemCode = value;
            }
        }
        public string atomFormulaCode
        {
            get
            {
                return _atomFormulaCode;
            }
            set
            {
                _atomFormulaCode = value;
            }
        }
        public string attachGuid
        {
            get
            {
                return _attachGuid;
            }
            set
            {
                _attachGuid = value;
            }
        }
        public string bidSectionGuid
        {
            get
            {
                return _bidSectionGuid;
            }
            set
            {
                _bidSectionGuid = value;
            }
        }
        public string confidence
        {
            get
            {
                return _confidence;
            }
            set
            {
                _confidence = value;
            }
        }
        public string itemType
        {
            get
            {
                return _itemType;
            }
            set
            {
                _itemType = value;
            }
        }
        public string subjectCode
        {
            get
            {
                return _subjectCode;
            }
            set
            {
                _subjectCode = value;
            }
        }
        public string tenderGuid
        {
            get
            {
                return _tenderGuid;
            }
            set
            {
                _tenderGuid = value;
            }
        }
    }

    /// <summary>
    /// One entry of Custom.markList. Its property names are all lower-case, unlike
    /// AssessAndSubjectList's camel case, so the same idea appears as bidsectionguid here and
    /// bidSectionGuid there.
    /// </summary>
    public class MarkList
    {
        private string _assessitemcode;
        private string _bidsectionguid;
        /// <summary>
        /// calctimefrom and calctimeto are unparsed strings with no order check, so a range whose
        /// end comes before its start is stored as given.
        /// </summary>
        private string _calctimefrom;
        private string _calctimeto;
        private string _confidence;
        private string _formula;
        /// <summary>
        /// Starts null rather than empty; check it for null before iterating.
        /// </summary>
        private List<Formuladetail> _formuladetail;
        private string _itemtype;
        /// <summary>
        /// mark, needreviewresult, resulttype and status are free text; no enum limits their
        /// values.
        /// </summary>
        private string _mark;
        private string _needreviewresult;
        private string _resulttype;
        private string _rowguid;
        private string _status;
        private string _tenderguid;

        public string assessitemcode
        {
            get { return _assessitemcode; }
            set { _assessitemcode = value; }
        }
        public string bidsectionguid
        {
            get { return _bidsectionguid; }
            set { _bidsectionguid = value; }
        }
        public string calctimefrom
        {
            get { return _calctimefrom; }
            set { _calctimefrom = value; }
        }
        public string calctimeto
        {
            get { return _calctimeto; }
            set { _calctimeto = value; }
        }
        public string confidence
        {
            get { return _confidence; }
            set { _confidence = value; }
        }
        public string formula
        {
            get { return _formula; }
            set { _formula = value; }
        }
        public List<Formuladetail> formuladetail
        {
            get { return _formuladetail; }
            set { _formuladetail = value; }
        }
        public string itemtype
        {
            get { return _itemtype; }
            set { _itemtype = value; }
        }
        public string mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        public string needreviewresult
        {
            get { return _needreviewresult; }
            set { _needreviewresult = value; }
        }
        public string resulttype
        {
            get { return _resulttype; }
            set { _resulttype = value; }
        }
        public string rowguid
        {
            get { return _rowguid; }
            set { _rowguid = value; }
        }
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string tenderguid
        {
            get { return _tenderguid; }
            set { _tenderguid = value; }
        }
    }

    /// <summary>
    /// One row of MarkList.formuladetail; its reason stays null until a Reason is assigned.
    /// </summary>
    public class Formuladetail
    {
        private string _attachGuid;
        private string _code;
        private string _confidence;
        private string _keyname;
        private string _moleculecode;
        private string _name;
        private string _notreview;
        private Reason _reason;
        /// <summary>
        /// This result and Reason.result are separate strings; setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _result;
        private string _subjectcode;
        private string _subjectcodename;
        public string attachGuid
        {
            get { return _attachGuid; }
            set { _attachGuid = value; }
        }
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string confidence
        {
            get { return _confidence; }
            set { _confidence = value; }
        }
        public string keyname
        {
            get { return _keyname; }
            set { _keyname = value; }
        }
        public string moleculecode
        {
            get { return _moleculecode; }
            set { _moleculecode = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string notreview
        {
            get { return _notreview; }
            set { _notreview = value; }
        }
        public Reason reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
        public string subjectcode
        {
            get { return _subjectcode; }
            set { _subjectcode = value; }
        }
        public string subjectcodename
        {
            get { return _subjectcodename; }
            set { _subjectcodename = value; }
        }
    }
    /// <summary>
    /// Holds inputvalue, ocrvalue and result side by side as strings; the class does not compare
    /// them itself.
    /// </summary>
    public class Reason
    {
        private string _atmonformulaname;
        private string _inputvalue;
        private string _ocrvalue;
        private string _result;
        public string atmonformulaname
        {
            get { return _atmonformulaname; }
            set { _atmonformulaname = value; }
        }
        public string inputvalue
        {
            get { return _inputvalue; }
            set { _inputvalue = value; }
        }
        public string ocrvalue
        {
            get { return _ocrvalue; }
            set { _ocrvalue = value; }
        }
        public string result
        {
            get { return _result; }
            set { _result = value; }
        }
    }
    /// <summary>
    /// success and failure are independent bools that both default to false; nothing keeps them
    /// opposite, so both can be false, or both true, at once.
    /// </summary>
    public class Status
    {
        private string _code;
        private bool _failure;
        private bool _success;
        private string _text;
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        public bool failure
        {
            get { return _failure; }
            set { _failure = value; }
        }
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }
    /// <summary>
    /// Despite its name it holds no result value, only identifiers plus period and itemType; period
    /// is an unparsed string.
    /// </summary>
    public class AssessitemResult
    {
        private string _bidSectionGuid;
        private string _period;
        private string _itemType;
        private string _operateUserGuid;
        private string _tenderGuid;
        public string bidSectionGuid
        {
            get
            {
                return _bidSectionGuid;
            }
            set
            {
                _bidSectionGuid = value;
            }
        }
        public string period
        {
            get
            {
                return _period;
            }
            set
            {
                _period = value;
            }
        }
        public string itemType
        {
            get
            {
                return _itemType;
            }
            set
            {
                _itemType = value;
            }
        }
        public string operateUserGuid
        {
            get
            {
                return _operateUserGuid;
            }
            set
            {
                _operateUserGuid = value;
            }
        }
        public string tenderGuid
        {
            get
            {
                return _tenderGuid;
            }
            set
            {
                _tenderGuid = value;
            }
        }
    }
}
