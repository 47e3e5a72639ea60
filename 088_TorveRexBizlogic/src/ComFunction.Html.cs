// Written for TorveRex.Bizlogic (ComFunction, continued): the helpers the area forms use on the
// page of their WebBrowser (fields of the bid forms are input/select/textarea elements found by id or
// name) and on stored files. Written from the callers in the area parts.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        static bool IsField(HtmlElement el, string id)
        {
            return el.Id == id || el.GetAttribute("name") == id;
        }

        static string ReadElement(HtmlElement el)
        {
            switch (el.TagName.ToUpper())
            {
                case "INPUT":
                    string type = (el.GetAttribute("type") ?? "").ToLower();
                    if (type == "checkbox" || type == "radio")
                    {
                        return el.GetAttribute("checked").ToLower() == "true" ? "1" : "0";
                    }
                    return el.GetAttribute("value") ?? "";
                case "SELECT":
                case "TEXTAREA":
                    return el.GetAttribute("value") ?? "";
                default:
                    return el.InnerText ?? "";
            }
        }

        static void WriteElement(HtmlElement el, string value)
        {
            switch (el.TagName.ToUpper())
            {
                case "INPUT":
                    string type = (el.GetAttribute("type") ?? "").ToLower();
                    if (type == "checkbox" || type == "radio")
                    {
                        el.SetAttribute("checked", value == "1" || value.ToLower() == "true" ? "true" : "");
                    }
                    else
                    {
                        el.SetAttribute("value", value);
                    }
                    break;
                case "SELECT":
                case "TEXTAREA":
                    el.SetAttribute("value", value);
                    break;
                default:
                    el.InnerText = value;
                    break;
            }
        }

        /// <summary>Value of the page field with this id (or name); "" when the page has none.</summary>
        public static string GetHtmlValue(HtmlDocument doc, string id)
        {
            if (doc == null)
            {
                return "";
            }
            foreach (HtmlElement el in doc.All)
            {
                if (IsField(el, id))
                {
                    return ReadElement(el);
                }
            }
            return "";
        }

        /// <summary>Sets the first page field with this id (or name).</summary>
        public static void SetHtmlValue(HtmlDocument doc, string id, string value)
        {
            if (doc == null)
            {
                return;
            }
            foreach (HtmlElement el in doc.All)
            {
                if (IsField(el, id))
                {
                    WriteElement(el, value ?? "");
                    return;
                }
            }
        }

        /// <summary>SetHtmlValueMult leaving the fields editable.</summary>
        public static void SetHtmlValueMult(HtmlDocument doc, string id, string value)
        {
            SetHtmlValueMult(doc, id, value, false);
        }

        /// <summary>Sets every page field with this id (or name); readOnly also locks them.</summary>
        public static void SetHtmlValueMult(HtmlDocument doc, string id, string value, bool readOnly)
        {
            if (doc == null)
            {
                return;
            }
            foreach (HtmlElement el in doc.All)
            {
                if (IsField(el, id))
                {
                    WriteElement(el, value ?? "");
                    if (readOnly)
                    {
                        el.SetAttribute("readOnly", "true");
                    }
                }
            }
        }

        /// <summary>Ids of the page's fields (input, select, textarea), in page order. The areas take them
        /// as an ArrayList, a List&lt;string&gt; or a string[] (HtmlElementIds converts).</summary>
        public static HtmlElementIds GetHtmlAllElemnts(HtmlDocument doc)
        {
            HtmlElementIds ids = new HtmlElementIds();
            if (doc == null)
            {
                return ids;
            }
            foreach (HtmlElement el in doc.All)
            {
                string tag = el.TagName.ToUpper();
                if ((tag == "INPUT" || tag == "SELECT" || tag == "TEXTAREA") && !string.IsNullOrEmpty(el.Id))
                {
                    ids.Add(el.Id);
                }
            }
            return ids;
        }

        /// <summary>
        /// Kind of a file by its extension, as the viewers take it: "1" PDF, "2" Word, "3" Excel,
        /// "4" archive, "5" image, "6" web page or text, "7" drawing or other document (4 and 7 are
        /// offered for download); "" when it has no extension.
        /// </summary>
        public static string GetFileTypeByFileName(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? "").TrimStart('.').ToLower();
            switch (ext)
            {
                case "": return "";
                case "pdf": return "1";
                case "doc": case "docx": case "wps": case "rtf": return "2";
                case "xls": case "xlsx": case "et": case "csv": return "3";
                case "zip": case "rar": case "7z": return "4";
                case "jpg": case "jpeg": case "png": case "bmp": case "gif": case "tif": case "tiff": return "5";
                case "htm": case "html": case "mht": case "txt": case "xml": return "6";
                default: return "7";
            }
        }

        /// <summary>Extension for a Word file stored without one: ".docx" for the zip format, else ".doc".</summary>
        public static string GetDocprefx(string path)
        {
            if (File.Exists(path))
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    if (fs.ReadByte() == 'P' && fs.ReadByte() == 'K')
                    {
                        return ".docx";
                    }
                }
            }
            return ".doc";
        }

        /// <summary>Raises a page event (e.g. "onblur") on the fields of the id, so the page script reacts as after an edit (061 HtmlShowForm, 033).</summary>
        public static void HtmlRaiseEvent(HtmlDocument doc, string id, string eventName)
        {
            if (doc == null || doc.All == null)
            {
                return;
            }
            foreach (HtmlElement el in doc.All)
            {
                if (IsField(el, id))
                {
                    el.RaiseEvent(eventName);
                }
            }
        }
    }
}

namespace TorveRex.Bizlogic
{
    /// <summary>The field ids of GetHtmlAllElemnts: an ArrayList that the callers also take as a
    /// List&lt;string&gt; or a string[].</summary>
    public class HtmlElementIds : ArrayList
    {
        public static implicit operator System.Collections.Generic.List<string>(HtmlElementIds ids)
        {
            return new System.Collections.Generic.List<string>((string[])ids.ToArray(typeof(string)));
        }

        public static implicit operator string[](HtmlElementIds ids)
        {
            return (string[])ids.ToArray(typeof(string));
        }
    }
}
