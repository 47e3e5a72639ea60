/*
 * Maps Chinese data-source names to their code strings in a static dictionary that the static
 * constructor fills once, so a caller looks up a code by its name.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    //数据源编号
    public static class DataNoEnum
    {
        public static Dictionary<string, string> DataNoEnummap = new Dictionary<string, string>();
        static DataNoEnum()
        {
            // Add throws on a repeated key, so each name here must be unique. Otherwise the type
            // initializer fails and every later use of DataNoEnum throws
            // TypeInitializationException.
            DataNoEnummap.Add("企业基本信息", "100");
            DataNoEnummap.Add("招标人扩展信息", "100E11");
            DataNoEnummap.Add("投标人扩展信息", "100E13");
            DataNoEnummap.Add("代理扩展信息", "100E18");
            DataNoEnummap.Add("企业资质", "103");
            DataNoEnummap.Add("从业人员", "111");
            DataNoEnummap.Add("企业财务", "120");
            DataNoEnummap.Add("信息披露", "121");
            DataNoEnummap.Add("信用评价", "122");
            DataNoEnummap.Add("人员奖惩记录", "123");
            DataNoEnummap.Add("投标人证书信息", "150");
            DataNoEnummap.Add("黑名单信息", "302");
            DataNoEnummap.Add("企业奖励", "304");
            DataNoEnummap.Add("单位业绩", "399");
        }
    }
}
