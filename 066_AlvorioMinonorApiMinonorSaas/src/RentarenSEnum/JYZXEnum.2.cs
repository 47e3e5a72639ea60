/*
 * Maps announcement-type names to form identifier strings in a static dictionary that the static
 * constructor fills once. A caller can then turn a readable type name into the form guid value.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    //表单Guid 文件上传之后返回信息-字段列表中FORMTYPE为formguid的值
    public static class JYZXEnum
    {
        public static Dictionary<string, string> JYZXEnummap = new Dictionary<string, string>();
        static JYZXEnum()
        {
            // Keys must stay distinct, because a repeated Add throws during type initialization
            // and then every access to the class fails.
            JYZXEnummap.Add("招标公告与资格预审公告", "Chain503");
            JYZXEnummap.Add("中标结果公告", "Chain513");
            JYZXEnummap.Add("采购资格预审公告", "Chain551");
            JYZXEnummap.Add("政府采购变更事项变更公告", "Chain552");
            JYZXEnummap.Add("政府采购中标成交结果公告", "Chain553");
            JYZXEnummap.Add("建设工程变更公告", "ChainA11");
            JYZXEnummap.Add("中标候选人公示", "Chain511");
            JYZXEnummap.Add("交易公告产权", "ChainC02");
            JYZXEnummap.Add("澄清公告产权交易", "ChainC03");
            JYZXEnummap.Add("成交公示产权交易", "ChainC04");
            JYZXEnummap.Add("交易公告国土资源", "ChainD02");
            JYZXEnummap.Add("变更公告国土资源", "ChainD03");
            JYZXEnummap.Add("成交公告国土资源", "ChainD04");
        }
    }
}
