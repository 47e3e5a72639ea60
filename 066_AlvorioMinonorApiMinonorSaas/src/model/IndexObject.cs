/*
 * Holds twelve private values, eleven strings and one int year, reachable only through paired get
 * and set methods that store and return values unchanged. No constructor is declared, so instances
 * start with every string null and year at 0 until setters run.
 */
using System;
using System.Web;
using Newtonsoft.Json;


namespace Alvorio.Minonor.Api.MinonorSaas.model
{
   public class IndexObject
    {
       /// <summary>
       /// Held as a string; nothing here parses or range-checks it.
       /// </summary>
       private String itemlevel;
       private String item_code;
       /// <summary>
       /// The only non-string field; a never-set year reads back as 0 rather than null, so 0 cannot
       /// be told apart from an unset value.
       /// </summary>
       private int year;
       /// <summary>
       /// Stored independently of item_code and levelitem_code; nothing here checks that the codes
       /// refer to one another.
       /// </summary>
       private String parentcode;
       private String levelitem_code;
       /// <summary>
       /// Held as a string rather than a bool, so whatever text is set, including null or empty, is
       /// kept and must be compared by callers as text.
       /// </summary>
       private String isproject;
       private String formulalevelnewfullname;
       private String item_text;
       /// <summary>
       /// Like isproject, a string with no conversion or validation.
       /// </summary>
       private String isable;
       private String datano;
       private String groupguid;
       /// <summary>
       /// rowguid and groupguid are plain strings; no GUID format is enforced.
       /// </summary>
       private String rowguid;

       //itemlevel
       public String getItemlevel()
       {
           return itemlevel;
       }

       public void setItemlevel(String itemlevel)
       {
           this.itemlevel = itemlevel;
       }
       //item_code
       public String getItem_code()
       {
           return item_code;
       }

       public void setItem_code(String item_code)
       {
           this.item_code = item_code;
       }
       //year
       public int getYear()
       {
           return year;
       }

       public void setYear(int year)
       {
           this.year = year;
       }
       //parentcode
       public String getParentcode()
       {
           return parentcode;
       }

       public void setParentcode(String parentcode)
       {
           this.parentcode = parentcode;
       }
       //levelitem_code
       public String getLevelitem_code()
       {
           return levelitem_code;
       }

       public void setLevelitem_code(String levelitem_code)
       {
           this.levelitem_code = levelitem_code;
       }
       //isproject
       public String getIsproject()
       {
           return isproject;
       }

       public void setIsproject(String isproject)
       {
           this.isproject = isproject;
       }
       //formulalevelnewfullname
       public String getFormulalevelnewfullname()
       {
           return formulalevelnewfullname;
       }

       public void setFormulalevelnewfullname(String formulalevelnewfullname)
       {
           this.formulalevelnewfullname = formulalevelnewfullname;
       }
       //item_text
       public String getItem_text()
       {
           return item_text;
       }

       public void setItem_text(String item_text)
       {
           this.item_text = item_text;
       }
       //isable
       public String getIsable()
       {
           return isable;
       }

       public void setIsable(String isable)
       {
           this.isable = isable;
       }
       //datano
       public String getDatano()
       {
           return datano;
       }

       public void setDatano(String datano)
       {
           this.datano = datano;
       }
       //groupguid
       public String getGroupguid()
       {
           return groupguid;
       }

       public void setGroupguid(String groupguid)
       {
           this.groupguid = groupguid;
       }
       //rowguid
       public String getRowguid()
       {
           return rowguid;
       }

       public void setRowguid(String rowguid)
       {
           this.rowguid = rowguid;
       }
    }
}
