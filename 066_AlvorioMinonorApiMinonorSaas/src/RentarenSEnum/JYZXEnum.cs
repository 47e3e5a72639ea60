/*
 * Maps field keys to Chinese labels for user, item, area, file and test-record fields in one
 * shared static table.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
	public static class JYZXEnum
	{
		#region 定义成员变量
		/// <summary>
		/// Keys are matched case-sensitively, so placeItemId and placeitemid are different keys.
		/// </summary>
		public static Dictionary<string, string> JYZXEnummap = new Dictionary<string, string>
		{
			{"webid", "用户id" },
			{"unionid", "唯一码" },
			{"placeItemId", "事项id" },
			{"itemType", "事项类型" },
			{"area_code", "区域代码" },
			{"cert_file_name", "文件名" },
			{"cert_type", "文件类型" },
			{"file_url", "文件路径" },
			{"sndate", "检测日期" },
			{"yxqz", "有效期至" },
			{"jscyr", "检测从业人员" },
			{"blddpsdbh", "编号" },
			{"psdmj", "屏蔽级别" }
		};
		#endregion
	}
}
