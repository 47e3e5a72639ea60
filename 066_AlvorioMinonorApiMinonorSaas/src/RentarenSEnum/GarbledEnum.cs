/*
 * Holds a one-entry static map from an encoding name to the flag string that marks converted text
 * as garbled.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
    //pdf转word 文档是否为乱码 （0代表正常，1代表乱码）
    public static class GarbledEnum
    {
        public static Dictionary<string, string> GarbledEnummap = new Dictionary<string, string>();
        static GarbledEnum()
        {
            GarbledEnummap.Add("GBK", "1");
        }
    }
}
