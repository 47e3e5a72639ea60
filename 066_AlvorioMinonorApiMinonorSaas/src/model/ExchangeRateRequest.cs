/*
 * Declares a class with no members, so every instance carries no data.
 */
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExchangeRateRequest
    {
    }
}
