/*
 * Maps the two attachment parameter kinds to the codes "1" and "2" in a static dictionary built by
 * the static constructor.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    //入库的文件附件参数类型 1：附件路径 2：下载地址
    public static partial class UploadType
    { 
        public static Dictionary<string, string> UploadTypeMap = new Dictionary<string, string>();
        static UploadType()
        {
            UploadTypeMap.Add("附件路径", "1");
            UploadTypeMap.Add("下载地址", "2");
        }
    }
}
