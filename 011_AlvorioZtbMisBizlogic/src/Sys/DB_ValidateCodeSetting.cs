/*
 * Looks up ValidateCodeSetting rows keyed by the pair of XiaQuCode and ValidateCode, using the
 * AlvorioMis_ConnectionString database. bExists answers whether any row has that pair, and
 * GetDetail copies the first such row into the nested Detail_ValidateCodeSetting holder. Each call
 * creates its own Database and command and binds the two keys as parameters in whichever SQL form
 * DatabaseSettings.CmdSwitch returns. No state is kept between calls, so the two methods can be
 * called in either order.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;

 


namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	public class DB_ValidateCodeSetting
	{	

		/// <summary>
		/// 构造函数
		/// </summary>
		public DB_ValidateCodeSetting()
		{
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <returns></returns>
		public bool bExists(string XiaQuCode,string ValidateCode)
		{
			Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
			string strSql = DatabaseSettings.CmdSwitch("SELECT  Count(1) FROM ValidateCodeSetting WHERE  XiaQuCode=@XiaQuCode AND ValidateCode=@ValidateCode ", "SELECT Count(1) FROM ValidateCodeSetting WHERE  XiaQuCode=:XiaQuCode AND ValidateCode=:ValidateCode ");
			
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			 database.AddInParameter(sql_command,"XiaQuCode", DbType.String,XiaQuCode );
			 database.AddInParameter(sql_command,"ValidateCode", DbType.String,ValidateCode );
			
			 
			// Count(1) always yields exactly one row, so the scalar is a number and
			// Convert.ToInt32 gives the count. Any count above zero gives true, duplicates of the
			// pair included.
			return Convert.ToInt32(database.ExecuteScalar(sql_command))>0;
		}

		/// <summary>
		/// 获得数据详细
		/// </summary>
		/// <returns></returns>
		public Detail_ValidateCodeSetting GetDetail(string XiaQuCode,string ValidateCode)
		{
			Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
			string strSql = DatabaseSettings.CmdSwitch("SELECT * FROM ValidateCodeSetting WHERE  XiaQuCode=@XiaQuCode AND ValidateCode=@ValidateCode ", "SELECT * FROM ValidateCodeSetting WHERE  XiaQuCode=:XiaQuCode AND ValidateCode=:ValidateCode ");
			
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			 database.AddInParameter(sql_command,"XiaQuCode", DbType.String,XiaQuCode );
			 database.AddInParameter(sql_command,"ValidateCode", DbType.String,ValidateCode );
			

			// The result is created before the query runs. With no matching row, the caller gets
			// an object with every field at its default rather than null. The WHERE clause matches
			// XiaQuCode, so a returned XiaQuCode that is still null means no row was found;
			// bExists is the other way to tell.
			Detail_ValidateCodeSetting result = new Detail_ValidateCodeSetting();
			using (IDataReader dataReader = database.ExecuteReader(sql_command)) 
			{			
				// Only the first matching row is copied; further rows with the same pair are
				// ignored, and DBNull columns keep their defaults.
				if (dataReader.Read())
				{
				
							if(!Convert.IsDBNull(dataReader["BelongXiaQuCode"]))
							{
									result.BelongXiaQuCode = Convert.ToString(dataReader["BelongXiaQuCode"]);
							}
							if(!Convert.IsDBNull(dataReader["OperateUserName"]))
							{
									result.OperateUserName = Convert.ToString(dataReader["OperateUserName"]);
							}
							if(!Convert.IsDBNull(dataReader["OperateDate"]))
							{
									// A null OperateDate leaves DateTime.MinValue, since the field
									// is a value type.
									result.OperateDate = Convert.ToDateTime(dataReader["OperateDate"]);
							}
							if(!Convert.IsDBNull(dataReader["Row_ID"]))
							{
									result.Row_ID = Convert.ToInt32(dataReader["Row_ID"]);
							}
							if(!Convert.IsDBNull(dataReader["YearFlag"]))
							{
									result.YearFlag = Convert.ToString(dataReader["YearFlag"]);
							}
							if(!Convert.IsDBNull(dataReader["RowGuid"]))
							{
									result.RowGuid = Convert.ToString(dataReader["RowGuid"]);
							}
							if(!Convert.IsDBNull(dataReader["XiaQuCode"]))
							{
									result.XiaQuCode = Convert.ToString(dataReader["XiaQuCode"]);
							}
							if(!Convert.IsDBNull(dataReader["ValidateCode"]))
							{
									result.ValidateCode = Convert.ToString(dataReader["ValidateCode"]);
							}
							if(!Convert.IsDBNull(dataReader["QianZhui"]))
							{
									result.QianZhui = Convert.ToString(dataReader["QianZhui"]);
							}
					
				}
			}

			return result;
		}

		#region 数据库字典
		/// <summary>
		/// 验证码设置信息
		/// </summary>
		[Serializable()]
		public class Detail_ValidateCodeSetting
		{

			#region 字段变量
			/// <summary>
			/// A serializable holder with no logic. GetDetail fills only the non-null columns, so
			/// null, 0 or DateTime.MinValue here means a null column or a missing row.
			/// </summary>
			private string _BelongXiaQuCode;
			private string _OperateUserName;
			private System.DateTime _OperateDate;
			private int _Row_ID;
			private string _YearFlag;
			private string _RowGuid;
			private string _XiaQuCode;
			private string _ValidateCode;
			private string _QianZhui;
			#endregion

			#region 构造函数
			public Detail_ValidateCodeSetting()
			{
			}
			#endregion

			#region 字段属性
			public string BelongXiaQuCode
			{
				set
					{ this._BelongXiaQuCode = value; }
				get	{ return _BelongXiaQuCode;}
			}
			public string OperateUserName
			{
				set
					{ this._OperateUserName = value; }
				get	{ return _OperateUserName;}
			}
			public System.DateTime OperateDate
			{
				set
					{ this._OperateDate = value; }
				get	{ return _OperateDate;}
			}
			public int Row_ID
			{
				set
					{ this._Row_ID = value; }
				get	{ return _Row_ID;}
			}
			public string YearFlag
			{
				set
					{ this._YearFlag = value; }
				get	{ return _YearFlag;}
			}
			public string RowGuid
			{
				set
					{ this._RowGuid = value; }
				get	{ return _RowGuid;}
			}
			public string XiaQuCode
			{
				set
					{ this._XiaQuCode = value; }
				get	{ return _XiaQuCode;}
			}
			public string ValidateCode
			{
				set
					{ this._ValidateCode = value; }
				get	{ return _ValidateCode;}
			}
			public string QianZhui
			{
				set
					{ this._QianZhui = value; }
				get	{ return _QianZhui;}
			}
			#endregion

		}
		#endregion
	}
}
