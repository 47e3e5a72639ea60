/*
 * Four plain data holders whose properties are all strings, each read and written straight through
 * its own private backing field with no validation, conversion or events. The classes do not
 * reference each other. SCKInfo and BatchImportAttachInfo carry the same four property names, so
 * moving data between them is a field-by-field copy. A property left unset stays null.
 */
using System.Web;
using System.Data.SQLite;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Service
{
    /// <summary>
    /// Setting one property never changes another, and a new instance starts with all four set to
    /// null.
    /// </summary>
    public class SCKInfo
    {
        private string _contenttype;
        public string contenttype
        {
            get
            {
                return _contenttype;
            }
            set
            {
                _contenttype = value;
            }
        }
        /// <summary>
        /// Length is kept as text, so nothing checks that it holds a number; "1024", "abc" or an
        /// empty string are stored unparsed, exactly as given.
        /// </summary>
        private string _length;
        public string length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
            }
        }
        private string _disposition;
        public string disposition
        {
            get
            {
                return _disposition;
            }
            set
            {
                _disposition = value;
            }
        }
        /// <summary>
        /// The setter accepts any string, including null or empty, and stores it without trimming
        /// or copying into another form.
        /// </summary>
        private string _content;
        public string content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }
    }

    /// <summary>
    /// There is no constructor, so every instance starts with all four properties null until a
    /// caller assigns them.
    /// </summary>
    public class ImportAttachInfo
    {
        private string _cliengguid;
        public string cliengguid
        {
            get
            {
                return _cliengguid;
            }
            set
            {
                _cliengguid = value;
            }
        }
        private string _attachname;
        public string attachname
        {
            get
            {
                return _attachname;
            }
            set
            {
                _attachname = value;
            }
        }
        private string _attachguid;
        public string attachguid
        {
            get
            {
                return _attachguid;
            }
            set
            {
                _attachguid = value;
            }
        }
        /// <summary>
        /// The url is stored verbatim; nothing here checks its format or escapes its characters.
        /// </summary>
        private string _url;
        public string url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
    }

    /// <summary>
    /// 技术方案批量上传替换文件
    /// </summary>
    public class BatchImportAttachInfo
    {
        /// <summary>
        /// It has the same four properties and behaviour as SCKInfo but is a separate type, so one
        /// cannot be passed where the other is expected.
        /// </summary>
        private string _contenttype;
        public string contenttype
        {
            get
            {
                return _contenttype;
            }
            set
            {
                _contenttype = value;
            }
        }
        /// <summary>
        /// As in SCKInfo, length is plain text that is never parsed or range-checked here.
        /// </summary>
        private string _length;
        public string length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
            }
        }
        private string _disposition;
        public string disposition
        {
            get
            {
                return _disposition;
            }
            set
            {
                _disposition = value;
            }
        }
        private string _content;
        public string content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }
    }

    /// <summary>
    /// 技术方案批量上传search方法
    /// </summary>
    public class BatchSCKInfo
    {
        /// <summary>
        /// It has six independent string properties, none required or checked against another, so a
        /// partly filled instance is still valid to build.
        /// </summary>
        private string _path;
        public string path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }
        private string _materialname;
        public string materialname
        {
            get
            {
                return _materialname;
            }
            set
            {
                _materialname = value;
            }
        }
        /// <summary>
        /// Nothing here keeps rowguid and guid equal, distinct or unique; each holds whatever was
        /// last assigned.
        /// </summary>
        private string _rowguid;
        public string rowguid
        {
            get
            {
                return _rowguid;
            }
            set
            {
                _rowguid = value;
            }
        }
        private string _filename;
        public string filename
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }
        private string _guid;
        public string guid
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }
        /// <summary>
        /// Filetype is set on its own; nothing here derives it from filename or keeps the two
        /// consistent.
        /// </summary>
        private string _filetype;
        public string filetype
        {
            get
            {
                return _filetype;
            }
            set
            {
                _filetype = value;
            }
        }
    }
}
