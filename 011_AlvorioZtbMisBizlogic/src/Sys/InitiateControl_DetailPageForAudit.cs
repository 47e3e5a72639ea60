/*
 * Fills read-only detail-page labels from data rows, either to show one record or to compare a
 * pending record against the stored one. Each public method walks the page's field list and skips
 * foreign keys. It finds the control whose ID joins the field name and the table ID. A non-Label
 * control gets the raw value through its AttachGroupGuid property; a Label gets text formatted by
 * field type: dates, stored files, coded values, fixed-decimal numbers or free text.
 * DetailPageNoFormalData marks every label as new content. DetailPageAuditData shows the pending
 * row, and through CheckValue paints changed values red and puts the stored value in the tooltip.
 * Every method reads HttpContext.Current, so it must run inside a web request, and it only writes
 * to controls already on the page.
 */
using System;
using System.Web;
using System.Data;
using System.Collections.Generic;
using Alvorio.MisBizLogic2;
using Alvorio.MisBizLogic2.BL;
using Alvorio.MisBizLogic2.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Alvorio.MisBizLogic2.Data;
using Alvorio.MisBizLogic2.Entity;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	/// <summary>
	/// Holds only static methods and keeps no fields, so nothing carries over between calls; each
	/// call builds its own code-lookup objects and takes every setting from the DetailPage it is
	/// given.
	/// </summary>
	public class InitiateControl_DetailPageForAudit
	{
		/// <summary>
		/// Renders one row into the page's labels without any comparison. Nothing happens unless
		/// oRow reports R_HasFilled. A field whose value is DBNull leaves its label untouched, so
		/// markup text or text from an earlier call stays. A field with no matching control on
		/// pageContainer is skipped silently.
		/// </summary>
		public static void DetailPage(DetailPage oDetailPage, Control pageContainer, MisGuidRow oRow)
		{
			int TableID;
			// CodeItem.GetCodeTextAdLev is tried first for list displays, with
			// CodeMain.GetCodeText_FromHash as the fallback; CodeMain alone serves the other coded
			// displays.
			CodeMain oCodeMain = new CodeMain();
            CodeItemLev oCodeItemLev = new CodeItemLev();
            CodeItem oCodeItem = new CodeItem();
			// The order of this list is the order in which labels are filled. Each entry carries
			// the name, type, display type, code source, width and decimal count that steer the
			// switch below.
			List<Detail_Table_Struct> fields = oDetailPage.TableDetail.GetFields();
			Label oLabel;
			TableID=oDetailPage.TableID;
			string fieldName;
			string strFieldType="";
			// code_Value and pos are shared by every loop pass, but each use assigns them before
			// reading, so a value from one field is not shown for the next.
			string code_Value="";
			int pos = 0; 
			// An unfilled row has no field values to read, so the whole page is left as it is.
			if(oRow.R_HasFilled) 
			{    
				foreach(Detail_Table_Struct oField in fields)
				{
					// Foreign-key fields only link the row to a parent record and are never
					// written to a control here.
					if(oField.IsForeignKey) 
					{
					} 
					else  
					{
						fieldName=oField.fieldName ;
                        // Control IDs follow the pattern field name, underscore, table ID. For a
                        // field Title in table 12 the lookup is for Title_12. FindControl searches
                        // within pageContainer's naming container.
                        object oControl = pageContainer.FindControl(fieldName + "_" + TableID.ToString());
						if(oControl!=null)
						{	
                            // The check compares the exact runtime type name, so only a plain
                            // Label takes the formatting path. Any other control, including a
                            // class derived from Label, goes to the reflection branch.
                            if (oControl.GetType().ToString() != "System.Web.UI.WebControls.Label")
                            {
                                // The raw value reaches a non-label control as a string through a
                                // public AttachGroupGuid property found by reflection. Every such
                                // control on the page must expose that property as a writable
                                // string, because this method catches nothing here.
                                Type t1 = oControl.GetType();
                                System.Reflection.PropertyInfo p = t1.GetProperty("AttachGroupGuid");
                                p.SetValue(oControl, oRow[fieldName].ToString(), null);
                            }
                            else
                            {
                                oLabel = (Label)oControl;

                                // The switch lower-cases fieldType, so DateTime and datetime take
                                // the same branch; unmatched types fall to default.
                                strFieldType = oField.fieldType;
                                // DBNull values are skipped here. This also lets the image branch
                                // cast straight to byte[] without a null check.
                                if (!Convert.IsDBNull(oRow[fieldName]))
                                {
                                    switch (strFieldType.ToLower())
                                    {
                                        case "datetime":
                                            if (Convert.IsDBNull(oRow[fieldName]))
                                                break;
                                            // A datepick display shows only the page's DateFormat.
                                            // Any other display of a datetime field uses
                                            // DateTimeFormat. Both patterns come from the
                                            // DetailPage.
                                            if (oField.fieldDisplayType.ToLower() == "datepick")
                                                oLabel.Text = Convert.ToDateTime(oRow[fieldName]).ToString(oDetailPage.DateFormat);
                                            else
                                                oLabel.Text = Convert.ToDateTime(oRow[fieldName]).ToString(oDetailPage.DateTimeFormat);
                                            break;
                                        case "image":
                                            // An empty byte array means no file was stored, so the
                                            // label keeps whatever text it had.
                                            if (((byte[])oRow[fieldName]).Length == 0)
                                                break;
                                            string strWidth;

                                            // A positive GridWidth becomes a width attribute on
                                            // the img tag, such as width=120. Zero or less leaves
                                            // the image at its own size.
                                            if (oField.GridWidth > 0)
                                                strWidth = "width=" + oField.GridWidth.ToString();
                                            else
                                                strWidth = "";

                                            // The row must carry a companion column named after
                                            // the field plus _ContentType. A MIME type containing
                                            // image/ is shown inline as a picture that opens full
                                            // size through the page's OpenWindow script. Any other
                                            // type becomes a plain view-attachment link. Both
                                            // fetch the bytes from RetrieveImageData.aspx by table
                                            // name, field name and RowGuid, so the row must also
                                            // include RowGuid.
                                            if (oRow[fieldName + "_ContentType"].ToString().IndexOf("image/") > -1)
                                                oLabel.Text = "<a href='#' onclick='OpenWindow(\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow["RowGuid"].ToString() + "\")'><img border=0 " + strWidth + " src=\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow["RowGuid"].ToString() + "\"></a>";
                                            else
                                            {
                                                string strLink;
                                                strLink = "<a href=\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow["RowGuid"].ToString();
                                                // When the current request carries TempFile, it is
                                                // URL-encoded and passed on so the retrieval page
                                                // can serve that same temporary file.
                                                if (HttpContext.Current.Request["TempFile"] != null)
                                                    strLink += "&TempFile=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TempFile"]);
                                                oLabel.Text = strLink + "\">附件查看</a>";
                                            }
                                            break;

                                        default:
                                            // With no DataSource_CodeName, numeric fields get
                                            // fixed decimals. All other fields are HTML-encoded,
                                            // with CR LF or a lone CR turned into <br>, so
                                            // "a\r\nb" shows as a<br>b. CR LF is replaced first so
                                            // the pair gives one break, and a lone LF is left as
                                            // it is.
                                            if (oField.DataSource_CodeName != "")
                                            {
                                                string strFieldDisplayType = oField.fieldDisplayType.ToLower().Trim();
                                                // A non-empty code name means the stored value is a
                                                // code whose text is shown instead. The display type
                                                // then picks between multi-value and single-value
                                                // decoding.
                                                string strCodeName = oField.DataSource_CodeName;

                                                if (strFieldDisplayType == "checkboxlst" || strFieldDisplayType == "radiolst")
                                                {
                                                    // Multi-value fields store codes joined by
                                                    // semicolons. "01;03;" splits into "01", "03" and
                                                    // "", and the empty piece is skipped below.
                                                    string[] arrValue = oRow[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                    string strValues = "";
                                                    for (int i = 0; i < arrValue.Length; i++)
                                                    {
                                                        if (arrValue[i] != "")
                                                        {
                                                            // If the leveled lookup throws for any reason, that
                                                            // one code is looked up again through CodeMain's
                                                            // hash lookup. An exception from the second lookup
                                                            // is not caught.
                                                            try
                                                            {
                                                                code_Value = oCodeItem.GetCodeTextAdLev(strCodeName, arrValue[i]);
                                                            }
                                                            catch
                                                            {
                                                                code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]);
                                                            }
                                                            // A code text may start with a number and a space.
                                                            // When IntNull of the part before the first space is
                                                            // above zero, that part and the space are dropped,
                                                            // so "2 Approved" becomes "Approved" if IntNull
                                                            // gives 2. With pos > 0, a text with no space or a
                                                            // leading space stays whole. Any failure inside the
                                                            // try leaves the text unchanged.
                                                            try
                                                            {
                                                                pos = code_Value.IndexOf(" ");
                                                                if (pos > 0)
                                                                {
                                                                    if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                        code_Value = code_Value.Substring(pos + 1);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // Decoded texts are rejoined with semicolons in the
                                                            // stored order, so codes "01;03" might give
                                                            // "Red;Blue;" at this point.
                                                            strValues += code_Value + ";";
                                                        }
                                                    }
                                                    // Drops the separator after the last text, so
                                                    // "Red;Blue;" shows as "Red;Blue". When every piece
                                                    // was empty, the label gets an empty string.
                                                    if (strValues.EndsWith(";"))
                                                        strValues = strValues.Substring(0, strValues.Length - 1);
                                                    oLabel.Text = strValues;
                                                }
                                                else if (strFieldDisplayType == "checkbox")
                                                {
                                                    // Plain checkbox fields use the hash lookup only and
                                                    // keep any numeric prefix, unlike the list displays
                                                    // above.
                                                    string[] arrValue = oRow[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                    string strValues = "";
                                                    for (int i = 0; i < arrValue.Length; i++)
                                                    {
                                                        if (arrValue[i] != "")
                                                            strValues += oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]) + ";";
                                                    }
                                                    if (strValues.EndsWith(";"))
                                                        strValues = strValues.Substring(0, strValues.Length - 1);
                                                    oLabel.Text = strValues;
                                                }
                                                else
                                                {
                                                    // A single-value coded field looks up its trimmed
                                                    // value once, then strips a numeric prefix the same
                                                    // way the list branch does.
                                                    code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, oRow[fieldName].ToString().Trim());
                                                    try
                                                    {
                                                        pos = code_Value.IndexOf(" ");
                                                        if (pos > 0)
                                                        {
                                                            if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                code_Value = code_Value.Substring(pos + 1);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    oLabel.Text = code_Value;
                                                }

                                            }
                                            else
                                                if (oField.fieldType.ToLower() == "numeric")
                                                {
                                                    // FieldJD gives the number of decimals to show.
                                                    // Reading it inside try means any failure falls back
                                                    // to zero, which shows the raw stored text.
                                                    int iJD = 0;
                                                    try
                                                    {
                                                        iJD = oField.FieldJD;
                                                    }
                                                    catch
                                                    {
                                                        iJD = 0;
                                                    }
                                                    if (iJD > 0)
                                                    {
                                                        try
                                                        {
                                                            // The f format rounds to iJD places, so with iJD 2 a
                                                            // stored 3.14159 shows as 3.14 and 2 shows as 2.00.
                                                            // A value that does not parse as decimal blanks the
                                                            // label.
                                                            oLabel.Text = Convert.ToDecimal(oRow[fieldName].ToString()).ToString("f" + iJD.ToString());
                                                        }
                                                        catch
                                                        {
                                                            oLabel.Text = "";
                                                        }
                                                    }
                                                    else
                                                        oLabel.Text = oRow[fieldName].ToString();
                                                }
                                                else
                                                    oLabel.Text = HttpUtility.HtmlEncode(oRow[fieldName].ToString()).Replace("\r\n", "<br>").Replace("\r", "<br>");

                                            break;
                                    }
                                }

                            }
						}
					}
				}   
			}
		}

        /// <summary>
        /// Renders a row that has no stored counterpart, so every shown value counts as new.
        /// Formatting matches DetailPage except that the code name is trimmed and reflection
        /// failures are swallowed. After formatting, every Label found is painted red with a
        /// tooltip saying the original value was empty.
        /// </summary>
        public static void DetailPageNoFormalData(DetailPage oDetailPage, Control pageContainer, MisGuidRow oRow)
        {
            int TableID;
            CodeMain oCodeMain = new CodeMain();
            CodeItemLev oCodeItemLev = new CodeItemLev();
            CodeItem oCodeItem = new CodeItem();
            // Same field walk as DetailPage: list order decides fill order, and each entry steers
            // the formatting below.
            List<Detail_Table_Struct> fields = oDetailPage.TableDetail.GetFields();
            Label oLabel;
            TableID = oDetailPage.TableID;
            string fieldName;
            string strFieldType = "";
            string code_Value = "";
            int pos = 0;
            // An unfilled row leaves the page unchanged, so no label is marked red either.
            if (oRow.R_HasFilled)
            {
                foreach (Detail_Table_Struct oField in fields)
                {
                    // Foreign-key fields are never displayed or marked.
                    if (oField.IsForeignKey)
                    {
                    }
                    else
                    {
                        fieldName = oField.fieldName;
                        // The same name_TableID pattern as DetailPage, so both methods can target
                        // one page layout.
                        object oControl = pageContainer.FindControl(fieldName + "_" + TableID.ToString());
                        if (oControl != null)
                        {

                            // Here the reflection call sits in a try, so a control without a
                            // writable AttachGroupGuid is skipped instead of stopping the page.
                            if (oControl.GetType().ToString() != "System.Web.UI.WebControls.Label")
                            {
                                try
                                {
                                    Type t1 = oControl.GetType();
                                    System.Reflection.PropertyInfo p = t1.GetProperty("AttachGroupGuid");
                                    p.SetValue(oControl, oRow[fieldName].ToString(), null);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                oLabel = (Label)oControl;

                                strFieldType = oField.fieldType;
                                // The DBNull test guards only the text formatting. The red marking
                                // after this block still runs for null fields.
                                if (!Convert.IsDBNull(oRow[fieldName]))
                                {
                                    switch (strFieldType.ToLower())
                                    {
                                        case "datetime":
                                            if (Convert.IsDBNull(oRow[fieldName]))
                                                break;
                                            // datepick uses DateFormat and other displays use
                                            // DateTimeFormat, as in DetailPage.
                                            if (oField.fieldDisplayType.ToLower() == "datepick")
                                                oLabel.Text = Convert.ToDateTime(oRow[fieldName]).ToString(oDetailPage.DateFormat);
                                            else
                                                oLabel.Text = Convert.ToDateTime(oRow[fieldName]).ToString(oDetailPage.DateTimeFormat);
                                            break;
                                        case "image":
                                            // An empty stored file leaves the label text
                                            // unchanged, but the label is still marked red below.
                                            if (((byte[])oRow[fieldName]).Length == 0)
                                                break;
                                            string strWidth;

                                            if (oField.GridWidth > 0)
                                                strWidth = "width=" + oField.GridWidth.ToString();
                                            else
                                                strWidth = "";

                                            // Inline picture when the companion _ContentType
                                            // column contains image/, otherwise a view-attachment
                                            // link; both need RowGuid in the row.
                                            if (oRow[fieldName + "_ContentType"].ToString().IndexOf("image/") > -1)
                                                oLabel.Text = "<a href='#' onclick='OpenWindow(\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow["RowGuid"].ToString() + "\")'><img border=0 " + strWidth + " src=\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow["RowGuid"].ToString() + "\"></a>";
                                            else
                                            {
                                                string strLink;
                                                strLink = "<a href=\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow["RowGuid"].ToString();
                                                // The request's TempFile value is URL-encoded and
                                                // forwarded so the retrieval page serves the same
                                                // temporary file.
                                                if (HttpContext.Current.Request["TempFile"] != null)
                                                    strLink += "&TempFile=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TempFile"]);
                                                oLabel.Text = strLink + "\">附件查看</a>";
                                            }
                                            break;

                                        default:
                                            // A code name selects coded display; otherwise the
                                            // numeric and free-text rules below apply.
                                            if (oField.DataSource_CodeName != "")
                                            {
                                                string strFieldDisplayType = oField.fieldDisplayType.ToLower().Trim();
                                                // Trimming here means trailing spaces in the field
                                                // definition's code name do not affect the lookup.
                                                string strCodeName = oField.DataSource_CodeName.Trim();

                                                if (strFieldDisplayType == "checkboxlst" || strFieldDisplayType == "radiolst")
                                                {
                                                    // Semicolon-separated codes; empty pieces from a
                                                    // trailing or doubled separator are skipped.
                                                    string[] arrValue = oRow[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                    string strValues = "";
                                                    for (int i = 0; i < arrValue.Length; i++)
                                                    {
                                                        if (arrValue[i] != "")
                                                        {
                                                            try
                                                            {
                                                                // Leveled lookup first, hash lookup on any
                                                                // exception, as in DetailPage.
                                                                code_Value = oCodeItem.GetCodeTextAdLev(strCodeName, arrValue[i]);
                                                            }
                                                            catch
                                                            {
                                                                code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]);
                                                            }
                                                            try
                                                            {
                                                                // Strips a leading number-and-space prefix when
                                                                // IntNull of it is above zero; any failure keeps the
                                                                // full text.
                                                                pos = code_Value.IndexOf(" ");
                                                                if (pos > 0)
                                                                {
                                                                    if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                        code_Value = code_Value.Substring(pos + 1);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            strValues += code_Value + ";";
                                                        }
                                                    }
                                                    // Removes the last separator so two codes display as
                                                    // "A;B" rather than "A;B;".
                                                    if (strValues.EndsWith(";"))
                                                        strValues = strValues.Substring(0, strValues.Length - 1);
                                                    oLabel.Text = strValues;
                                                }
                                                else if (strFieldDisplayType == "checkbox")
                                                {
                                                    // Plain checkbox display: hash lookup only, no
                                                    // prefix stripping.
                                                    string[] arrValue = oRow[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                    string strValues = "";
                                                    for (int i = 0; i < arrValue.Length; i++)
                                                    {
                                                        if (arrValue[i] != "")
                                                            strValues += oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]) + ";";
                                                    }
                                                    if (strValues.EndsWith(";"))
                                                        strValues = strValues.Substring(0, strValues.Length - 1);
                                                    oLabel.Text = strValues;
                                                }
                                                else
                                                {
                                                    // A single code is decoded from the trimmed stored
                                                    // value, then loses its numeric prefix as in the
                                                    // list branch.
                                                    code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, oRow[fieldName].ToString().Trim());
                                                    try
                                                    {
                                                        pos = code_Value.IndexOf(" ");
                                                        if (pos > 0)
                                                        {
                                                            if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                code_Value = code_Value.Substring(pos + 1);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    oLabel.Text = code_Value;
                                                }

                                            }
                                            else
                                                if (oField.fieldType.ToLower() == "numeric")
                                                {
                                                    // A missing or unreadable FieldJD becomes zero,
                                                    // which shows the raw value.
                                                    int iJD = 0;
                                                    try
                                                    {
                                                        iJD = oField.FieldJD;
                                                    }
                                                    catch
                                                    {
                                                        iJD = 0;
                                                    }
                                                    if (iJD > 0)
                                                    {
                                                        try
                                                        {
                                                            // The value is rounded to iJD decimals; a value that
                                                            // cannot be parsed as decimal leaves an empty label.
                                                            oLabel.Text = Convert.ToDecimal(oRow[fieldName].ToString()).ToString("f" + iJD.ToString());
                                                        }
                                                        catch
                                                        {
                                                            oLabel.Text = "";
                                                        }
                                                    }
                                                    else
                                                        oLabel.Text = oRow[fieldName].ToString();
                                                }
                                                else
                                                    oLabel.Text = HttpUtility.HtmlEncode(oRow[fieldName].ToString()).Replace("\r\n", "<br>").Replace("\r", "<br>");

                                            break;
                                    }
                                }
                                // Runs for every Label found, whatever its value, so the whole
                                // record reads as changed content. The colour is only ever set,
                                // never cleared.
                                oLabel.ForeColor = System.Drawing.Color.Red;
                                // The tooltip text says the original value is empty, matching the
                                // tooltip DetailPageAuditData uses when a stored value is missing.
                                oLabel.ToolTip = "原值为：空";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the pending values in oRow_Temp and compares each with the stored value in oRow.
        /// The label text always comes from oRow_Temp. When the compared forms differ, CheckValue
        /// turns the label red, and most branches put the stored value, or an empty marker, into
        /// the tooltip. Both rows must be filled and must carry every displayed field, because each
        /// branch indexes both by the same field name.
        /// </summary>
        public static void DetailPageAuditData(DetailPage oDetailPage, Control pageContainer, MisGuidRow oRow, MisGuidRow oRow_Temp)
        {
            int TableID;
            CodeMain oCodeMain = new CodeMain();
            CodeItem oCodeItem = new CodeItem();
            CodeItem oCodeItem2 = new CodeItem();
            // Fields are walked in definition order, as in the other methods.
            List<Detail_Table_Struct> fields = oDetailPage.TableDetail.GetFields();
            Label oLabel;
            TableID = oDetailPage.TableID;
            string fieldName;
            string strFieldType = "";
            string code_Value = "";
            int pos = 0;
            // If either row is unfilled, nothing on the page is changed.
            if (oRow.R_HasFilled && oRow_Temp.R_HasFilled)
            {
                foreach (Detail_Table_Struct oField in fields)
                {
                    // Reset for each field, so one comparison never sees the previous field's
                    // strings. An empty strLblValue stands for a stored value that is missing.
                    string strLbl_tempValue = "";
                    string strLblValue = "";
                    if (oField.IsForeignKey)
                    {
                    }
                    else
                    {
                        // Foreign keys are skipped; for other fields the control ID is field name,
                        // underscore, table ID.
                        fieldName = oField.fieldName;
                        object oControl = pageContainer.FindControl(fieldName + "_" + TableID.ToString());
                        if (oControl != null)
                        {
                            // The exact-type check sends only plain Labels to the comparison path.
                            if (oControl.GetType().ToString() != "System.Web.UI.WebControls.Label")
                            {
                                Type t1 = oControl.GetType();
                                System.Reflection.PropertyInfo p = t1.GetProperty("AttachGroupGuid");
                                // Non-label controls receive the pending value, not the stored
                                // one, with no comparison. A control without a writable
                                // AttachGroupGuid is not guarded here.
                                p.SetValue(oControl, oRow_Temp[fieldName].ToString(), null);
                            }
                            else
                            {
                                // From here on, label text shows the pending row and the colour
                                // and tooltip report the difference.
                                oLabel = (Label)oControl;

                                strFieldType = oField.fieldType;
                                // A DBNull pending value skips formatting and goes to the branch
                                // at the end that marks a removed value.
                                if (!Convert.IsDBNull(oRow_Temp[fieldName]))
                                {
                                    switch (strFieldType.ToLower())
                                    {
                                        case "datetime":
                                            if (!Convert.IsDBNull(oRow_Temp[fieldName]))
                                            {
                                                if (oField.fieldDisplayType.ToLower() == "datepick")
                                                {
                                                    // For datepick fields the comparison is on short
                                                    // date strings, so two values on the same day with
                                                    // different times count as equal.
                                                    strLbl_tempValue =Convert.ToDateTime(oRow_Temp[fieldName]).ToShortDateString();
                                                    if (!Convert.IsDBNull(oRow[fieldName]))
                                                    {
                                                        strLblValue = Convert.ToDateTime(oRow[fieldName]).ToShortDateString();
                                                    }
                                                    
                                                    oLabel.Text = strLbl_tempValue;
                                                    // CheckValue runs on the unformatted strings. If the
                                                    // stored value is DBNull, strLblValue stays empty
                                                    // and any pending date counts as changed.
                                                    CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    if (!Convert.IsDBNull(oRow[fieldName]))
                                                    {
                                                        // With a stored value present, the label is rebuilt
                                                        // from the short date string using DateFormat. With
                                                        // no stored value, the short date string set above
                                                        // stays as shown.
                                                        oLabel.Text = Convert.ToDateTime(strLbl_tempValue).ToString(oDetailPage.DateFormat);
                                                    }
                                                }
                                                else
                                                {
                                                    // Other datetime displays compare full
                                                    // DateTime.ToString output, so a change in time
                                                    // alone counts as a change.
                                                    strLbl_tempValue = Convert.ToDateTime(oRow_Temp[fieldName]).ToString();
                                                    if (!Convert.IsDBNull(oRow[fieldName]))
                                                    {
                                                        strLblValue = Convert.ToDateTime(oRow[fieldName]).ToString();
                                                    }
                                                    
                                                    oLabel.Text = strLbl_tempValue;
                                                    // Colours the label red when the full date-time
                                                    // strings differ.
                                                    CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    if (!Convert.IsDBNull(oRow[fieldName]))
                                                    {
                                                        // The shown text is switched to DateTimeFormat only
                                                        // when a stored value exists, the same rule as the
                                                        // datepick branch.
                                                        oLabel.Text = Convert.ToDateTime(strLbl_tempValue).ToString(oDetailPage.DateTimeFormat);
                                                    }
                                                }
                                                // The tooltip uses the same string comparison. The
                                                // stored value is parsed back from its string and
                                                // shown with DateFormat in both sub-branches.
                                                if (!strLblValue.Equals(strLbl_tempValue))
                                                {
                                                    if (!string.IsNullOrEmpty(strLblValue))
                                                    {
                                                        oLabel.ToolTip = "原值为："+ Convert.ToDateTime(strLblValue).ToString(oDetailPage.DateFormat);
                                                    }
                                                    else
                                                    {
                                                        oLabel.ToolTip = "原值为：空";
                                                    }
                                                }
                                            }
                                            break;
                                        case "image":
                                            // Files are not compared. The label shows the pending
                                            // file, links use the pending row's RowGuid, and no
                                            // colour or tooltip is set.
                                            if (((byte[])oRow_Temp[fieldName]).Length == 0)
                                                break;
                                            string strWidth;

                                            if (oField.GridWidth > 0)
                                                strWidth = "width=" + oField.GridWidth.ToString();
                                            else
                                                strWidth = "";

                                            // Inline picture or view-attachment link, chosen by
                                            // the pending row's _ContentType column.
                                            if (oRow_Temp[fieldName + "_ContentType"].ToString().IndexOf("image/") > -1)
                                                oLabel.Text = "<a href='#' onclick='OpenWindow(\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow_Temp["RowGuid"].ToString() + "\")'><img border=0 " + strWidth + " src=\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow_Temp["RowGuid"].ToString() + "\"></a>";
                                            else
                                            {
                                                string strLink;
                                                strLink = "<a href=\"" + HttpContext.Current.Request.ApplicationPath + "/AlvorioMis/Pages/CommonPages/RetrieveImageData.aspx?TableName=" + oDetailPage.SQL_TableName + "&FieldName=" + fieldName + "&RowGuid=" + oRow_Temp["RowGuid"].ToString();
                                                if (HttpContext.Current.Request["TempFile"] != null)
                                                    strLink += "&TempFile=" + HttpUtility.UrlEncode(HttpContext.Current.Request["TempFile"]);
                                                oLabel.Text = strLink + "\">附件查看</a>";
                                            }
                                            break;
                                        case "numeric":
                                            if (!Convert.IsDBNull(oRow_Temp[fieldName]))
                                            {
                                                // The pending value's double form is used only for
                                                // comparison; the label text comes from the raw
                                                // value below.
                                                strLbl_tempValue = Convert.ToDouble(oRow_Temp[fieldName]).ToString();
                                                if (!Convert.IsDBNull(oRow[fieldName]))
                                                {
                                                    strLblValue = Convert.ToDouble(oRow[fieldName]).ToString();
                                                }
                                                // The label shows Convert.ToString of the raw
                                                // pending value, so a stored 1.50 still shows as
                                                // 1.50 even though it is compared as 1.5.
                                                oLabel.Text = Convert.ToString(oRow_Temp[fieldName]);
                                                // A missing stored number leaves strLblValue empty,
                                                // so any pending number is marked red.
                                                CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                // The tooltip shows the stored number in its double
                                                // form, or says the original was empty.
                                                if (!strLblValue.Equals(strLbl_tempValue))
                                                {
                                                    if (!string.IsNullOrEmpty(strLblValue))
                                                    {
                                                        oLabel.ToolTip = "原值为："+ strLblValue;
                                                    }
                                                    else
                                                    {
                                                        oLabel.ToolTip = "原值为：空";
                                                    }
                                                }
                                            }
                                            break;

                                        default:
                                            if (oField.DataSource_CodeName != "")
                                            {
                                                string strFieldDisplayType = oField.fieldDisplayType.ToLower().Trim();
                                                string strCodeName = oField.DataSource_CodeName.Trim();

                                                if (strFieldDisplayType == "checkboxlst" || strFieldDisplayType == "radiolst")
                                                {
                                                    // The label shows the decoded pending codes. The
                                                    // comparison, however, uses the raw trimmed code
                                                    // strings, so "01;02" against "02;01" counts as a
                                                    // change even though the same options are chosen.
                                                    string[] arrValue = oRow_Temp[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                    string strValues = "";
                                                    // These raw strings, not the decoded texts, are what
                                                    // CheckValue and the tooltip test compare.
                                                    strLbl_tempValue = oRow_Temp[fieldName].ToString().Trim();
                                                    strLblValue = oRow[fieldName].ToString().Trim();
                                                    for (int i = 0; i < arrValue.Length; i++)
                                                    {
                                                        if (arrValue[i] != "")
                                                        {
                                                            try
                                                            {
                                                                // Each pending code is decoded with the leveled
                                                                // lookup, falling back to the hash lookup on any
                                                                // exception.
                                                                code_Value = oCodeItem.GetCodeTextAdLev(strCodeName, arrValue[i]);
                                                            }
                                                            catch
                                                            {
                                                                code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]);
                                                            }
                                                            try
                                                            {
                                                                // A leading positive number and space are stripped
                                                                // from each text; failures keep the text whole.
                                                                pos = code_Value.IndexOf(" ");
                                                                if (pos > 0)
                                                                {
                                                                    if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                        code_Value = code_Value.Substring(pos + 1);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            strValues += code_Value + ";";
                                                        }
                                                    }
                                                    // Drops the last separator so the label reads "A;B".
                                                    if (strValues.EndsWith(";"))
                                                        strValues = strValues.Substring(0, strValues.Length - 1);
                                                    oLabel.Text = strValues;
                                                    // A DBNull stored value becomes an empty string
                                                    // through ToString, so any non-empty pending list is
                                                    // marked red.
                                                    CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    // The stored codes are decoded only when they
                                                    // differ, to build the tooltip.
                                                    if (!strLblValue.Equals(strLbl_tempValue))
                                                    {
                                                        if (!string.IsNullOrEmpty(strLblValue))
                                                        {
                                                            // Stored codes go through the same lookup, fallback
                                                            // and prefix stripping as the pending ones, so the
                                                            // tooltip reads like the label, for example an
                                                            // original of Red;Blue.
                                                            arrValue = oRow[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                            strValues = "";
                                                            for (int i = 0; i < arrValue.Length; i++)
                                                            {
                                                                if (arrValue[i] != "")
                                                                {
                                                                    try
                                                                    {
                                                                        code_Value = oCodeItem.GetCodeTextAdLev(strCodeName, arrValue[i]);
                                                                    }
                                                                    catch
                                                                    {
                                                                        code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]);
                                                                    }
                                                                    try
                                                                    {
                                                                        pos = code_Value.IndexOf(" ");
                                                                        if (pos > 0)
                                                                        {
                                                                            if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                                code_Value = code_Value.Substring(pos + 1);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                    strValues += code_Value + ";";
                                                                }
                                                            }
                                                            if (strValues.EndsWith(";"))
                                                                strValues = strValues.Substring(0, strValues.Length - 1);
                                                            // The tooltip carries the decoded stored list; an
                                                            // empty stored value gives the empty marker instead.
                                                            oLabel.ToolTip = "原值为：" + strValues;
                                                        }
                                                        else
                                                        {
                                                            oLabel.ToolTip = "原值为：空";
                                                        }
                                                    }
                                                }
                                                else if (strFieldDisplayType == "checkbox")
                                                {
                                                    // Plain checkbox fields use the hash lookup only,
                                                    // again comparing raw code strings rather than
                                                    // texts.
                                                    string[] arrValue = oRow_Temp[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                    string strValues = "";
                                                    strLbl_tempValue = oRow_Temp[fieldName].ToString().Trim();
                                                    strLblValue = oRow[fieldName].ToString().Trim();
                                                    for (int i = 0; i < arrValue.Length; i++)
                                                    {
                                                        if (arrValue[i] != "")
                                                            strValues += oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]) + ";";
                                                    }
                                                    if (strValues.EndsWith(";"))
                                                        strValues = strValues.Substring(0, strValues.Length - 1);
                                                    oLabel.Text = strValues;
                                                    // Colours red when the raw stored and pending code
                                                    // lists differ as strings.
                                                    CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    if (!strLblValue.Equals(strLbl_tempValue))
                                                    {
                                                        if (!string.IsNullOrEmpty(strLblValue))
                                                        {
                                                            // The tooltip decodes the stored codes the same way
                                                            // the label decoded the pending ones.
                                                            arrValue = oRow[fieldName].ToString().Trim().Split(new char[] { ';' });
                                                            strValues = "";
                                                            for (int i = 0; i < arrValue.Length; i++)
                                                            {
                                                                if (arrValue[i] != "")
                                                                    strValues += oCodeMain.GetCodeText_FromHash(strCodeName, arrValue[i]) + ";";
                                                            }
                                                            if (strValues.EndsWith(";"))
                                                                strValues = strValues.Substring(0, strValues.Length - 1);
                                                            oLabel.ToolTip = "原值为：" + strValues;
                                                        }
                                                        else
                                                        {
                                                            oLabel.ToolTip = "原值为：空";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A single code is compared by its full looked-up
                                                    // text, prefix included. The label and tooltip show
                                                    // the text with any numeric prefix stripped.
                                                    code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, oRow_Temp[fieldName].ToString().Trim());
                                                    // These full texts, with the prefix kept, are the
                                                    // values CheckValue compares.
                                                    strLbl_tempValue = oCodeMain.GetCodeText_FromHash(strCodeName, oRow_Temp[fieldName].ToString().Trim());
                                                    strLblValue = oCodeMain.GetCodeText_FromHash(strCodeName, oRow[fieldName].ToString().Trim());
                                                    try
                                                    {
                                                        pos = code_Value.IndexOf(" ");
                                                        if (pos > 0)
                                                        {
                                                            if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                code_Value = code_Value.Substring(pos + 1);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    // The label shows the stripped pending text.
                                                    oLabel.Text = code_Value;
                                                    CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    if (!strLblValue.Equals(strLbl_tempValue))
                                                    {
                                                        if (!string.IsNullOrEmpty(strLblValue))
                                                        {
                                                            // For the tooltip, the stored code is looked up
                                                            // again and stripped the same way as the label text.
                                                            code_Value = oCodeMain.GetCodeText_FromHash(strCodeName, oRow[fieldName].ToString().Trim());
                                                            try
                                                            {
                                                                pos = code_Value.IndexOf(" ");
                                                                if (pos > 0)
                                                                {
                                                                    if (Alvorio.Common.Functions.IntNull(code_Value.Substring(0, pos)) > 0)
                                                                        code_Value = code_Value.Substring(pos + 1);
                                                                }
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            // The tooltip shows the stripped stored text, or the
                                                            // empty marker when the stored lookup gave an empty
                                                            // string.
                                                            oLabel.ToolTip = "原值为：" + code_Value;
                                                        }
                                                        else
                                                        {
                                                            oLabel.ToolTip = "原值为：空";
                                                        }
                                                    }
                                                }
                                                
                                            }
                                            else
                                                if (oField.fieldType.ToLower() == "numeric")
                                                {
                                                    int iJD = 0;
                                                    try
                                                    {
                                                        iJD = oField.FieldJD;
                                                    }
                                                    catch
                                                    {
                                                        iJD = 0;
                                                    }
                                                    if (iJD > 0)
                                                    {
                                                        try
                                                        {
                                                            string strleft = Convert.ToString(oRow[fieldName]);
                                                            string strRight = Convert.ToString(oRow_Temp[fieldName]);
                                                            // When the pending text is empty, nothing is shown
                                                            // or compared. Otherwise both values are rounded to
                                                            // iJD places before comparing, so with iJD 2 a
                                                            // stored 5 and a pending 5.001 both become 5.00 and
                                                            // match. This path sets no tooltip.
                                                            if (!"".Equals(strRight))
                                                            {
                                                                decimal dRight = Convert.ToDecimal(strRight);
                                                                oLabel.Text = dRight.ToString("f" + iJD.ToString());
                                                                strLbl_tempValue = dRight.ToString("f" + iJD.ToString());
                                                                if (!"".Equals(strleft))
                                                                {
                                                                    strLblValue = Convert.ToDecimal(strleft).ToString("f" + iJD.ToString());
                                                                }
                                                                else
                                                                {
                                                                    strLblValue = "";
                                                                }
                                                                
                                                                CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                            }
                                                        }
                                                        catch
                                                        {
                                                            oLabel.Text = "";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without a decimal count, raw ToString values are
                                                        // compared as they are and no tooltip is set.
                                                        oLabel.Text = oRow_Temp[fieldName].ToString();
                                                        strLbl_tempValue = oRow_Temp[fieldName].ToString();
                                                        strLblValue = oRow[fieldName].ToString();
                                                        CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    }
                                                }
                                                else
                                                {
                                                    // The label shows HTML-encoded pending text with CR
                                                    // LF or a lone CR turned into <br>.
                                                    oLabel.Text = HttpUtility.HtmlEncode(oRow_Temp[fieldName].ToString()).Replace("\r\n", "<br>").Replace("\r", "<br>");
                                                    // The compared strings get only the <br>
                                                    // substitution and no encoding, so encoding never
                                                    // causes a difference on its own.
                                                    strLbl_tempValue = oRow_Temp[fieldName].ToString().Replace("\r\n", "<br>").Replace("\r", "<br>");
                                                    strLblValue = oRow[fieldName].ToString().Replace("\r\n", "<br>").Replace("\r", "<br>");
                                                    // The tooltip shows the stored text with <br> in
                                                    // place of its line breaks, or the empty marker.
                                                    CheckValue(strLblValue, strLbl_tempValue, oLabel);
                                                    if (!strLblValue.Equals(strLbl_tempValue))
                                                    {
                                                        if (!string.IsNullOrEmpty(strLblValue)) {
                                                            oLabel.ToolTip = "原值为：" + strLblValue;
                                                        }
                                                        else
                                                        {
                                                            oLabel.ToolTip = "原值为：空";
                                                        }
                                                    }
                                                }

                                            break;
                                    }
                                }
                                else if (!Convert.IsDBNull(oRow[fieldName]))
                                {
                                    // The pending value is DBNull but a stored value exists. The
                                    // label keeps its earlier text, turns red, and its tooltip
                                    // shows the raw stored value. When both are DBNull, nothing
                                    // changes.
                                    oLabel.ForeColor = System.Drawing.Color.Red;
                                    // ToString is applied with no type formatting, so a stored
                                    // date or number appears in its default string form.
                                    oLabel.ToolTip = "原值为：" + oRow[fieldName].ToString();
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 验证当前值与改前原值是否一样，
        /// 不一样则用红色显示
        /// </summary>
        private static void CheckValue(string lblValue, string lblValue_temp, Label lbl)
        {
            // The comparison is ordinal and case-sensitive, so "abc" and "ABC" count as different.
            // lblValue must not be null; the callers here pass strings that start out empty.
            if (!lblValue.Equals(lblValue_temp))
            {
                // Only ever sets red and never resets, so a label that was red before this call
                // stays red even when the values match.
                lbl.ForeColor = System.Drawing.Color.Red;
            }
        }
	}
}
