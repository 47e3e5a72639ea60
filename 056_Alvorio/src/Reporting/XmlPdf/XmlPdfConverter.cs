/*
 * Converts XML to PDF by calling, through reflection, a method on the caller-supplied type, or the
 * base converter when no extra arguments are given. A ten-string overload is preferred; otherwise
 * a same-named method receives only five arguments.
 */
namespace Reporting.XmlPdf {
    using System;
    using XmlPdfConversion;
    using StringResources;
    using System.Reflection;

    [Alvorio.ZTB.QingBiao.Common.AreaIdent("145", "", "DQSHENFU", "1", "", "")]
    class XmlPdfConverter : XmlPdfConverterBase {
        #region Public Methods

        /// <summary>
        /// 转换
        /// </summary>
        public override void ConvertXML2PDF(object o, Type s, string
ag, string ah, string ai, string aj, string ak, string al, string am, string[] an = null) {
            // Overwrites the caller's am, so every path uses this resource string instead.
            am = StringResources.Messages.I4CbRlxdo9(16142);
            if (an == null) {
                base.ConvertXML2PDF(o, s, ag, ah, ai, aj, ak, al, am);
                return;
            }
            // Matches by name and an exact ten-string signature; overloads with other parameter
            // types are not found.
            MethodInfo method =
s.GetMethod(StringResources.Messages.I4CbRlxdo9(8158), new Type[] {
                typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                    typeof(string),
                });

            if (method != null) {
                // Only an[0] is forwarded, so an empty array throws IndexOutOfRangeException; the
                // tenth argument is always empty.
                method.Invoke(o, new object[] {
StringResources.Messages.I4CbRlxdo9(8186),
                    ag,
                    ah,
                    ai,
                    aj,
                    ak,
                    al,
                    am,
                    an[0],""
                });
                return;
            }

            // Fallback by name alone, passing just the resource string and ag to aj, dropping ak,
            // al, am and an.
            method =
s.GetMethod(StringResources.Messages.I4CbRlxdo9(8158));
            method.Invoke(o, new object[] {
StringResources.Messages.I4CbRlxdo9(8186),
                ag,
                ah,
                ai,
                aj
            });
        }

        #endregion Public Methods
    }
}
