/*
 * Maps the uppercase labels PDF, DOC and DOCX to the lowercase strings passed as the file type.
 * Reading any other key by indexer throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    //解析招标系统文件的 文件类型参数:pdf、doc、docx
    public static class ZtbFileTypeEnum
    {
        public static Dictionary<string, string> ZtbFileTypeEnumMap = new Dictionary<string, string>();
        static ZtbFileTypeEnum()
        {
            ZtbFileTypeEnumMap.Add("PDF", "pdf");
            ZtbFileTypeEnumMap.Add("DOC", "doc");
            ZtbFileTypeEnumMap.Add("DOCX", "docx");
        }
    }
}
