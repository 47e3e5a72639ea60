/*
 * Maps a type string to a garbled-text checker, returning a checkGBK only when it equals the GBK
 * entry of GarbledEnummap.
 */
using Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum;

namespace Alvorio.Minonor.Api.MinonorSaas.Garbled
{
    public class GarbledFactory
    {
        /// <summary>
        /// 获取实例化对象
        /// </summary>

        public static GarbledInterface getGarbledInstance(string type)
        {
            GarbledInterface dcgl = null;
            if (GarbledEnum.GarbledEnummap["GBK"].Equals(type))
            {
                dcgl = new checkGBK();
            }
            // Any other type returns null, so callers must check before use.
            return dcgl;
        }
    }
}
