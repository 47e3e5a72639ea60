/*
 * Builds search input controls for a database view, turns the values posted in them into a SQL
 * filter fragment, and maintains the View_Condition table (system-wide search-field settings) and
 * View_Condition_User (per-user copies of those settings). GetCondition asks GetConditionView for
 * the searchable fields. Each field row then picks which controls to read and how to compare its
 * value. Controls are found by the ID sCtrViewSearchPre + fieldName, or with "_From"/"_To" added
 * for ranges, so the AddCtrl_ methods and GetCondition must use the same ID scheme. The data
 * methods each open their own connection from the "AlvorioMis_ConnectionString" setting and run
 * one command.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Alvorio.Web.UI.WebControls2X;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data.SqlClient;
using Alvorio.MisBizLogic2;
using System.Configuration;
using System.Globalization;
using TextBox = Alvorio.Web.UI.WebControls2X.TextBox;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	/// <summary>
	/// 视图检索
	/// </summary>
	public class DB_View_Condition
	{
		
		/// <summary>
		/// Known field type and display type strings, each list starting with an empty entry.
		/// GetCondition compares the view's fieldtype and fielddisplaytype values against strings
		/// such as "Numeric", "int", "TextBox" and "DatePick" exactly, so case matters.
		/// </summary>
		public static string[] fieldTypes = new string[] { "", "image", "int", "datetime", "Numeric", "ntext", "nvarchar" };
		public static string[] fielddisplaytypes = new string[] { "", "CheckBox", "TextBox", "Image", "TextArea", "Radio", "DropdownList", "Html", "DatePick" };
		
		/// <summary>
		/// Prefix of every search control ID. GetCondition's FindControl lookups rebuild IDs with
		/// it, so changing it here changes both sides.
		/// </summary>
		private string sCtrViewSearchPre = "CtrViewSearch_";
		/// <summary>
		/// Columns of search controls per row; it stays 2 unless the constructor is given 3.
		/// </summary>
		private int _ColCountPerRow = 2;
		
		public DB_View_Condition()
		{
		}
		
		public DB_View_Condition(int nColCountPerRow)
		{
			// Only 3 is accepted. Any other argument, such as 1 or 4, leaves the default of 2.
			if (nColCountPerRow == 3)
			{
				_ColCountPerRow = nColCountPerRow;//现在能改为3了
			}
		}
		
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			// Null becomes an empty string, so callers can place the result straight inside
			// quotes.
			if (value == null)
			{
				return "";
			}
			// Doubling each single quote keeps the value inside one SQL string literal; O'Neil
			// becomes O''Neil.
			return value.Replace("'", "''");
		}
		
		/// <summary>
		/// 将数值转换为SQL数字文本
		/// </summary>
		private static string ToSqlNumber(object value)
		{
			// Invariant culture keeps '.' as the decimal mark whatever the server culture, so
			// 1234.5 is written "1234.5", not "1234,5". Convert.ToDecimal throws if the value is
			// not numeric.
			return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}
		
		private DataView GetConditionView(string ViewName, string UserGuid)
		{
			DataView dvCondition;
			
			// An empty UserGuid reads the system settings directly: only rows with IsCondition =
			// 1, highest OrderNum first.
			if (UserGuid == "")
			{
				//流程管理员
				dvCondition = DB.ExecuteDataView(" select * from view_condition where ViewName = '"+EscapeSqlValue(ViewName)+"' and IsCondition = 1 order by OrderNum desc ");
			}
			else
			{
				//普通用户
				string sql = "SELECT View_Condition.VC_Guid, View_Condition.ViewName, View_Condition.fieldName, View_Condition.fieldType, View_Condition.fielddisplaytype, View_Condition.fieldChineseName, View_Condition.CodeName, View_Condition.CodeSql, ";
				// The user's flag and order are aliased to IsCondition and orderNum, so both
				// branches return the column names GetCondition and the RowFilter read.
				sql += " View_Condition_User.IsCondition_User as IsCondition, View_Condition_User.orderNum_User as orderNum ";
				sql += " FROM View_Condition INNER JOIN View_Condition_User ON View_Condition.VC_Guid = View_Condition_User.VC_Guid ";
				sql+=" where ViewName = '"+EscapeSqlValue(ViewName)+"' and View_Condition_User.UserGuid = '"+EscapeSqlValue(UserGuid)+"' ";
				sql += " order by View_Condition_User.IsCondition_User desc, View_Condition_User.OrderNum_User desc ";
				
				dvCondition = DB.ExecuteDataView(sql);
				// No rows means the user has no copy of this view's settings yet. The sync copies
				// the system rows that have IsCondition = 1, and the query runs again. If the
				// system has none, the view stays empty.
				if (dvCondition.Count == 0)
				{
					// 没有 则同步
					View_Condition_User_Syn(ViewName, UserGuid);
					dvCondition = DB.ExecuteDataView(sql);
				}
				// The filter is applied after the query, so user rows that are switched off stay
				// in the view but are hidden; the SQL sort order is kept.
				dvCondition.RowFilter = " IsCondition = 1 ";
			}
			return dvCondition;
		}
		/// <summary>
		/// 生成输入类型检索控件 原语根据sCtrViewSearchPre+fieldName获取
		/// </summary>
		private void AddCtrl_Text_NVarchar(HtmlTableCell cell, string fieldName)
		{
			// TextBox here is the WebControls2X control because of the using alias. Its ID equals
			// the prefix plus the field name with no suffix, which the default TextBox branch of
			// GetCondition looks up.
			TextBox m_txt = new TextBox();
			cell.Controls.Add(m_txt);
			m_txt.ID = sCtrViewSearchPre + fieldName;
			m_txt.Style.Add("Class", "Inputtxt");

			m_txt.BackColor = Color.FromName("white");
			m_txt.BorderStyle = BorderStyle.Inset;
			
			m_txt.Font.Size = FontUnit.Point(9);
		}
		
		private void AddCtrl_Text_Num(HtmlTableCell cell, string fieldName)
		{
			// Two numeric boxes with 2 decimal places form a range, with a label between them.
			// Their "_From"/"_To" IDs match the Numeric/int branch of GetCondition.
			NumericTextBox m_Tx_littleOfMoney = new NumericTextBox();
			NumericTextBox m_Tx_BiggerOfMoney = new NumericTextBox();
			m_Tx_littleOfMoney.NumericProperty.Precision = 2;
			
			m_Tx_BiggerOfMoney.NumericProperty.Precision = 2;
			
			Label lb = new Label();
			
			//对数字类型的值进行处理
			cell.Controls.Add(m_Tx_littleOfMoney);
			cell.Controls.Add(lb);cell.Controls.Add(m_Tx_BiggerOfMoney);
            
			m_Tx_littleOfMoney.ID = sCtrViewSearchPre + fieldName+"_From";
			m_Tx_littleOfMoney.Style.Add("Class", "Inputtxt");
			m_Tx_littleOfMoney.BackColor = Color.FromName("white");
			m_Tx_littleOfMoney.BorderStyle = BorderStyle.Inset;
			m_Tx_littleOfMoney.Font.Size = FontUnit.Point(9);
			m_Tx_littleOfMoney.Width = Unit.Parse("120px");
			lb.Text = "至";
			lb.Font.Size = FontUnit.Point(9);
			
			m_Tx_BiggerOfMoney.ID = sCtrViewSearchPre + fieldName+"_To";
			m_Tx_BiggerOfMoney.Style.Add("Class", "Inputtxt");
			m_Tx_BiggerOfMoney.BackColor = Color.FromName("white");
			m_Tx_BiggerOfMoney.BorderStyle = BorderStyle.Inset;
			m_Tx_BiggerOfMoney.Font.Size = FontUnit.Point(9);
			m_Tx_BiggerOfMoney.Width = Unit.Parse("120px");
			
		}
		
		private void AddCtrl_DatePick(HtmlTableCell cell, string fieldName)
		{
			// A nested one-row table holds four cells: start date, separator label, end date, and
			// an empty cell at 50% width that keeps the date boxes to the left.
			HtmlTable tbl = new HtmlTable();
			cell.Controls.Add(tbl);
			tbl.Width = "100%";
			HtmlTableRow trow = new HtmlTableRow();
			tbl.Rows.Insert(0, trow);
			
			HtmlTableCell tcell;
			
			DateTextBox m_txt = new DateTextBox();//开始日期
			DateTextBox m_txtS = new DateTextBox();//结束日期
			Label lbl = new Label();//至
			
			tcell = new HtmlTableCell();
			trow.Cells.Add(tcell);
			tcell.Controls.Add(m_txt);
			tcell = new HtmlTableCell();
			trow.Cells.Add(tcell);tcell.Controls.Add(lbl);
			tcell = new HtmlTableCell();
			trow.Cells.Add(tcell);tcell.Controls.Add(m_txtS);
			tcell = new HtmlTableCell();
			trow.Cells.Add(tcell);
			tcell.Width = "50%";
			
			// These IDs are the ones the DatePick branch of GetCondition reads.
			m_txt.ID = sCtrViewSearchPre + fieldName+"_From";
			m_txt.Character = DateCharacter.LINK;
			m_txt.InputDateType = eInputDateType.Date;
			m_txt.Font.Size = FontUnit.Point(9);
			
			lbl.Text = "至";
			lbl.Font.Size = FontUnit.Point(9);
			
			m_txtS.ID = sCtrViewSearchPre + fieldName + "_To";
			m_txtS.Character = DateCharacter.LINK;
			m_txtS.InputDateType = eInputDateType.Date;
			m_txtS.Font.Size = FontUnit.Point(9);
			
		}
		
		/// <summary>
		/// 根据传入的参数来生成查询条件
		/// </summary>
		/// <param name="controlHolder">PlaceHolder控件</param>
		/// <param name="ViewName">视图名称</param>
		/// <param name="UserGuid">用户编号</param>
		/// <returns>返回一个查询条件的字符串</returns>
		public string GetCondition(PlaceHolder controlHolder, string ViewName, string UserGuid)
		{
			// The rows come from GetConditionView in its order, and each matching, non-empty input
			// adds a clause starting with " and ". If no input is filled, the result is an empty
			// string.
			string sCondition = "";
			
			DataView dView = GetConditionView(ViewName,UserGuid);
			//只检索设置为可检索的，并按设置中的顺序排列
			for (int i = 0; i < dView.Count; i++)
			{
				string fn = dView[i]["fieldName"].ToString();
				
				// Display types with no case, such as CheckBox, Image or Html, add nothing.
				switch (dView[i]["fielddisplaytype"].ToString())
				{
					case "TextBox":
						// Only "Numeric" and "int" get a numeric range. Every other type,
						// "datetime" included, shown as a TextBox is searched with LIKE.
						switch(dView[i]["fieldtype"].ToString())
						{
							case "Numeric":
							case "int":
								// The cast needs controls with these IDs and types to exist inside
								// controlHolder, because FindControl returns null when no ID
								// matches.
								NumericTextBox m_Tx_NumericFrom = (NumericTextBox)controlHolder.FindControl(sCtrViewSearchPre + fn + "_From");
								NumericTextBox m_Tx_NumericTo = (NumericTextBox)controlHolder.FindControl(sCtrViewSearchPre + fn + "_To");
								if (m_Tx_NumericTo.Text != "")
								{
									// The upper bound is appended first. For fn = Amount with From
									// 100 and To 500 this gives " and Amount <= 500 and Amount >=
									// 100".
									sCondition = sCondition + " and " + fn + " <= " + ToSqlNumber(m_Tx_NumericTo.Value);
								}
								if (m_Tx_NumericFrom.Text != "")
								{
									sCondition = sCondition + " and " + fn + " >= " + ToSqlNumber(m_Tx_NumericFrom.Value);
								}
								break;
							default:
								TextBox m_Tx_fieldname = (TextBox)controlHolder.FindControl(sCtrViewSearchPre + fn);
								if (m_Tx_fieldname.Text != "")
								{
									// The text is matched anywhere in the column: "abc" on Name
									// gives " and Name like '%abc%' ".
									sCondition = sCondition + " and " + fn + " like '%" + EscapeSqlValue(m_Tx_fieldname.Text) + "%' ";
								}
								break;
						}
						break;
					case "Radio":
					case "DropdownList":
						// Radio fields are read as a DropDownList too. An index of 0 is treated as
						// no choice, so the first list item never filters.
						DropDownList Drp_CodeName = (DropDownList)controlHolder.FindControl(sCtrViewSearchPre + fn);
						if (Drp_CodeName.SelectedIndex > 0)
						{
							sCondition = sCondition + " and " + fn + " = '" + EscapeSqlValue(Drp_CodeName.SelectedValue) + "' ";
						}
						break;
					case "DatePick":
						DateTextBox m_DatePickFrom = (DateTextBox)controlHolder.FindControl(sCtrViewSearchPre + fn + "_From");
						DateTextBox m_DatePickTo = (DateTextBox)controlHolder.FindControl(sCtrViewSearchPre + fn + "_To");
						if (m_DatePickTo.Text != "")
						{
							// Adding 23:59:59 includes the whole end day. A To value D gives " <=
							// 'D 23:59:59' ", so rows timed later that day still match.
							sCondition = sCondition + " and " + fn + " <= '" + EscapeSqlValue(m_DatePickTo.Text) + " 23:59:59' ";
						}
						if (m_DatePickFrom.Text != "")
						{
							sCondition = sCondition + " and " + fn + " >= '" + EscapeSqlValue(m_DatePickFrom.Text) + "' ";
						}
						break;
					default:
						break;
				}
			}
			return sCondition;
		}
		
		/// <summary>
		/// 新增一条视图检索的记录
		/// </summary>
		/// <param name="ViewName">视图名称</param>
		/// <param name="fieldName">列名</param>
		/// <param name="fieldType">列类型</param>
		/// <param name="fielddisplaytype">显示类型</param>
		/// <param name="fieldChineseName">列显示的中文名称</param>
		/// <param name="orderNum">顺序号</param>
		/// <param name="CodeName">自定义选项</param>
		/// <param name="IsCondition">是否作为当前可检索字段出现</param>
		public void View_Condition_Add(string ViewName, string fieldName, string fieldType, string fielddisplaytype, string fieldChineseName, int orderNum, string CodeName, string CodeSql, bool IsCondition)
		{
			// The connection is opened before the parameters are added, which is allowed because
			// they are only sent at ExecuteNonQuery.
			Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
			SqlConnection conn = (SqlConnection) db.CreateConnection();
			SqlCommand cmd = new SqlCommand("INSERT INTO View_Condition"
                 +"(VC_Guid,ViewName,fieldName,fieldType,fielddisplaytype,fieldChineseName,orderNum,CodeName,CodeSql,IsCondition)"
                 + " VALUES(@m_VC_Guid,@m_ViewName,@m_fieldName,@m_fieldType,@m_fielddisplaytype,@m_fieldChineseName,@m_orderNum,@m_CodeName,@m_CodeSql,@m_IsCondition)", conn);
			conn.Open();
			
			// Each row gets a new GUID string as its key. The parameters are declared 50
			// characters wide, except CodeSql at 200.
			cmd.Parameters.Add(new SqlParameter("@m_VC_Guid", SqlDbType.NVarChar, 50)).Value = Guid.NewGuid().ToString();
			cmd.Parameters.Add(new SqlParameter("@m_ViewName", SqlDbType.NVarChar, 50)).Value = ViewName;
			cmd.Parameters.Add(new SqlParameter("@m_fieldName", SqlDbType.NVarChar, 50)).Value = fieldName;
			cmd.Parameters.Add(new SqlParameter("@m_fieldType", SqlDbType.NVarChar, 50)).Value = fieldType;
			cmd.Parameters.Add(new SqlParameter("@m_fielddisplaytype", SqlDbType.NVarChar, 50)).Value = fielddisplaytype;
			cmd.Parameters.Add(new SqlParameter("@m_fieldChineseName", SqlDbType.NVarChar, 50)).Value = fieldChineseName;
			cmd.Parameters.Add(new SqlParameter("@m_orderNum", SqlDbType.Int)).Value = orderNum;
			cmd.Parameters.Add(new SqlParameter("@m_CodeName", SqlDbType.NVarChar, 50)).Value = CodeName;
			cmd.Parameters.Add(new SqlParameter("@m_CodeSql", SqlDbType.NVarChar, 200)).Value = CodeSql;
			cmd.Parameters.Add(new SqlParameter("@m_IsCondition", SqlDbType.Bit, 1)).Value = IsCondition;
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				// The new exception's message is the full text of the original, stack trace
				// included, not just its message.
				throw new System.Exception(e.ToString());
			}
			cmd.Dispose();
			conn.Close();
			conn.Dispose();
		}
		
		/// <summary>
		/// 更新一条系统的设置的视图检索的记录
		/// </summary>
		/// <param name="VC_Guid">检索列的编号</param>
		/// <param name="fieldType">列类型</param>
		/// <param name="fielddisplaytype">显示类型</param>
		/// <param name="fieldChineseName">列显示的中文名称</param>
		/// <param name="orderNum">顺序号</param>
		/// <param name="CodeName">自定义选项</param>
		/// <param name="IsCondition">是否作为当前可检索字段出现</param>
		public void View_Condition_Update(string VC_Guid, string fieldType, string fielddisplaytype, string fieldChineseName, int orderNum, string CodeName, string CodeSql, bool IsCondition)
		{
			// Rows are updated by VC_Guid. ViewName and fieldName are never changed here.
			Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
			SqlConnection conn = (SqlConnection) db.CreateConnection();
            SqlCommand cmd = new SqlCommand("UPDATE View_Condition SET fieldType=@m_fieldType,fielddisplaytype=@m_fielddisplaytype,"+
	                                "fieldChineseName=@m_fieldChineseName,orderNum=@m_orderNum,CodeName=@m_CodeName,CodeSql=@m_CodeSql,IsCondition=@m_IsCondition"+
	                                " WHERE VC_Guid=@m_VC_Guid", conn);
			
			cmd.Parameters.Add(new SqlParameter("@m_fieldType", SqlDbType.NVarChar, 50)).Value = fieldType;
			cmd.Parameters.Add(new SqlParameter("@m_fielddisplaytype", SqlDbType.NVarChar, 50)).Value = fielddisplaytype;
			cmd.Parameters.Add(new SqlParameter("@m_fieldChineseName", SqlDbType.NVarChar, 50)).Value = fieldChineseName;
			cmd.Parameters.Add(new SqlParameter("@m_orderNum", SqlDbType.Int)).Value = orderNum;
			cmd.Parameters.Add(new SqlParameter("@m_CodeName", SqlDbType.NVarChar, 50)).Value = CodeName;
			cmd.Parameters.Add(new SqlParameter("@m_CodeSql", SqlDbType.NVarChar, 200)).Value = CodeSql;
			cmd.Parameters.Add(new SqlParameter("@m_IsCondition", SqlDbType.Bit, 1)).Value = IsCondition;
			cmd.Parameters.Add(new SqlParameter("@m_VC_Guid", SqlDbType.NVarChar, 50)).Value = VC_Guid;
			
			// The connection opens only after every parameter is set.
			conn.Open();
			
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				throw new System.Exception(e.ToString());
			}
			cmd.Dispose();
			conn.Close();
			conn.Dispose();
		}
		
		/// <summary>
		/// 同步系统设置的视图检索记录，为某个用户
		/// </summary>
		/// <param name="ViewName">视图名称</param>
		/// <param name="UserGuid">用户编号</param>
		public void View_Condition_User_Syn(string ViewName, string UserGuid)
		{
			// Replaces a user's settings for one view with a fresh copy of the system settings.
			// Any earlier per-user changes to visibility or order are lost.
			Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
			SqlConnection conn = (SqlConnection) db.CreateConnection();
			string sql = "";
			sql += " delete from View_Condition_User where UserGuid = @m_UserGuid and VC_ViewName = @m_ViewName ";
			// One batch first deletes the user's rows for the view, then inserts one row per
			// system row that has IsCondition = 1. Each new row gets a NewID() key,
			// IsCondition_User set to 1 and the system orderNum.
			sql+= " INSERT INTO View_Condition_User(VC_User_Guid,VC_Guid,VC_ViewName,UserGuid,IsCondition_User,orderNum_User) (select NewID(),VC_Guid,@m_ViewName,@m_UserGuid,1,orderNum from View_Condition where IsCondition = 1 and ViewName = @m_ViewName) ";
			
			SqlCommand cmd = new SqlCommand(sql, conn);
			conn.Open();
			cmd.Parameters.Add(new SqlParameter("@m_ViewName", SqlDbType.NVarChar, 50)).Value = ViewName;
			cmd.Parameters.Add(new SqlParameter("@m_UserGuid", SqlDbType.NVarChar, 50)).Value = UserGuid;
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				throw new System.Exception(e.ToString());
			}
			cmd.Dispose();
			conn.Close();
			conn.Dispose();
		}
		
		/// <summary>
		/// 更新某用户视图检索关系记录
		/// </summary>
		/// <param name="VC_User_Guid">关系编号</param>
		/// <param name="IsCondition_User">是否作为当前可检索字段出现</param>
		/// <param name="orderNum_User">顺序号</param>
		public void View_Condition_User_Update(string VC_User_Guid, bool IsCondition_User, int orderNum_User)
		{
			// Changes only the visibility flag and order of one user relation row, found by
			// VC_User_Guid. The system row it points to is left as it is.
			Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);
			SqlConnection conn = (SqlConnection) db.CreateConnection();
			SqlCommand cmd = new SqlCommand("UPDATE View_Condition_User SET IsCondition_User=@m_IsCondition_User,orderNum_User=@m_orderNum_User"+
	                                " WHERE VC_User_Guid=@m_VC_User_Guid", conn);
			
			cmd.Parameters.Add(new SqlParameter("@m_IsCondition_User", SqlDbType.Bit, 1)).Value = IsCondition_User;
			cmd.Parameters.Add(new SqlParameter("@m_orderNum_User", SqlDbType.Int)).Value = orderNum_User;
			cmd.Parameters.Add(new SqlParameter("@m_VC_User_Guid", SqlDbType.NVarChar, 50)).Value = VC_User_Guid;
			
			conn.Open();
			
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				throw new System.Exception(e.ToString());
			}
			cmd.Dispose();
			conn.Close();
			conn.Dispose();
		}
	}
}
