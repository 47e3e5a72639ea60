using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.Garbled
{
    /// <summary>
    /// A garbled-text checker, made by GarbledFactory (checkGBK).
    /// </summary>
    public interface GarbledInterface
    {
        string checkGarbled(Dictionary<string, object> sendMap);
    }
}
