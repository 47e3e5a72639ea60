/*
 * Maps the two input kinds for the precompile call, stream and URL, to the lowercase strings sent
 * as the type, using a static dictionary.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    //预编译接口文件类型0文件流1url
    public static class UploadTypeEnum
    {
        public static Dictionary<string, string> UploadTypeEnumMap = new Dictionary<string, string>();
        static UploadTypeEnum()
        {
            UploadTypeEnumMap.Add("文件流", "stream");
            UploadTypeEnumMap.Add("文件地址", "url");
        }
    }
}
