/*
 * Reads a report layout from an XML element. The constructor takes the report name and guid text,
 * then turns every Column element found under it into a FormatColumns entry. Each entry holds an
 * order number, a display flag, display and source names, Bz text and a format flag. All values
 * are exposed through plain read/write properties with no checks, so callers can replace or edit
 * them after parsing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class ReportFormatSetting
    {
        //报表名称
        private string _reportName;
        //报表guid
        private string _reportGuid;
        //报表中的列
        private List<FormatColumns> _Columns;

        public string ReportName
        {
            get
            {
                return _reportName;
            }
            set
            {
                _reportName = value;
            }
        }

        public string ReportGuid
        {
            get
            {
                return _reportGuid;
            }
            set
            {
                _reportGuid = value;
            }
        }
        public List<FormatColumns> Columns
        {
            get
            {
                return _Columns;
            }
            set
            {
                _Columns = value;
            }
        }

        /// <summary>
        /// Elements are found with GetElementsByTagName, which searches all descendants and not
        /// only direct children, and [0] takes the first match. If ReportName or ReportGuid is
        /// absent, the indexer yields null and reading InnerText throws NullReferenceException.
        /// </summary>
        public ReportFormatSetting(XmlElement xmlNode)
        {
            _reportName = xmlNode.GetElementsByTagName("ReportName")[0].InnerText.Trim();
            _reportGuid = xmlNode.GetElementsByTagName("ReportGuid")[0].InnerText.Trim();
            _Columns = new List<FormatColumns>();
            // Columns are added in document order, and Xh is stored as read without being used to
            // sort them.
            foreach (XmlNode node in xmlNode.GetElementsByTagName("Column"))
            {
                FormatColumns info = new FormatColumns();
                // Xh, IsDis, DisName and SourceName are required child elements: a missing one
                // throws NullReferenceException, and text that int.Parse or bool.Parse can't read
                // throws FormatException. For example, an Xh of " 3 " is trimmed and parsed to 3,
                // and bool.Parse accepts True or false in any letter case.
                info.Xh = int.Parse(node.SelectSingleNode("Xh").InnerText.Trim());
                info.IsDis = bool.Parse(node.SelectSingleNode("IsDis").InnerText.Trim());
                info.DisName = node.SelectSingleNode("DisName").InnerText.Trim();
                info.SourceName = node.SelectSingleNode("SourceName").InnerText.Trim();
                // Bz and IsFormat are optional: an absent Bz becomes an empty string rather than
                // null, and an absent IsFormat becomes false.
                if (node.SelectSingleNode("Bz") != null)
                {
                    info.Bz = node.SelectSingleNode("Bz").InnerText.Trim();
                }
                else
                {
                    info.Bz = "";
                }
                if (node.SelectSingleNode("IsFormat") != null)
                {
                    info.IsFormat = bool.Parse(node.SelectSingleNode("IsFormat").InnerText.Trim());
                }
                else
                {
                    info.IsFormat = false;
                }

                _Columns.Add(info);
            }
        }
    }

    /// <summary>
    /// One column entry as filled by ReportFormatSetting; every property simply wraps its backing
    /// field.
    /// </summary>
    public class FormatColumns
    {
        private int _Xh;
        private bool _isDis;
        private string _disName;
        private string _sourceName;
        private string _bz;
        private bool _isFormat;

        public int Xh
        {
            get
            {
                return _Xh;
            }
            set
            {
                _Xh = value;
            }
        }
        public bool IsDis
        {
            get
            {
                return _isDis;
            }
            set
            {
                _isDis = value;
            }
        }
        public string DisName
        {
            get
            {
                return _disName;
            }
            set
            {
                _disName = value;
            }
        }
        public string SourceName
        {
            get
            {
                return _sourceName;
            }
            set
            {
                _sourceName = value;
            }
        }

        public string Bz
        {
            get
            {
                return _bz;
            }
            set
            {
                _bz = value;
            }
        }
        public bool IsFormat
        {
            get
            {
                return _isFormat;
            }
            set
            {
                _isFormat = value;
            }
        }
    }
}
