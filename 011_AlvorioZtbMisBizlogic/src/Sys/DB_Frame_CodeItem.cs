/*
 * Looks up the code items of one code type and returns the texts of those whose values appear in a
 * semicolon-separated list, joined by semicolons and in the order the code items come back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using Alvorio.MisBizLogic2.Entity;
using Alvorio.MisBizLogic2.BL;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    public class DB_Frame_CodeItem
    {
        public string getCodeTexts(string codeType, string codeValues) {
            string v = "";
            // Wrapping the list in semicolons makes Contains match whole values only; for example
            // "1;12" becomes ";1;12;", so value "2" does not match although "12" contains it.
            codeValues = ";" + codeValues.Trim(new char[] { ';' }) + ";";
            var vv = from x in ( new CodeItem()).Select(codeType) where codeValues.Contains(";" + x.ItemValue + ";") select x;
            foreach (Detail_Code_Item dcii in vv)
            {
                if (dcii.ItemText == "" || dcii.ItemValue == "") continue;
                v += dcii.ItemText + ";";
            }
            return v.Trim(new char[] { ';' });
        }
    }
}
