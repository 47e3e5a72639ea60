/*
 * Maps field keys to Chinese labels in one shared static table.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
	public static class DataNoEnum
	{
		#region 定义成员变量
		/// <summary>
		/// Lookups are case-sensitive, and the keys mix upper and lower case, so callers must match
		/// each spelling exactly.
		/// </summary>
		public static Dictionary<string, string> DataNoEnummap = new Dictionary<string, string>
		{
			{ "div_id", "区划代码" },
			{ "dxuid", "单位代码"},
			{ "item_id", "事项API代码" },
			{ "CONTENT_INFO_DETAIL_FILEID", "附件文件ID" },
			{ "content_info_types", "附件文件类型" },
			{ "content_info_detail_filename", "附件文件名" },
			{ "FORM_GATHER", "事项受理材料ID序列" },
			{ "bsjn_shensqd", "事项受理材料ID递增序列," },
			{ "opinion", "未受理原因" },
			{ "date_string", "未受理时间" },
			{ "date_string_accepted", "已受理时间" },
			{ "accept_num","受理编号" },
			{ "document_num", "证照编号" }
		};
		#endregion
	}
}
