/*
 * Wraps one private string, result, which getResult returns exactly as setResult last stored it,
 * or null before any set.
 */
using System;
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ImageTypeObject
    {
        private String result;
        //result
        public String getResult()
        {
            return result;
        }

        public void setResult(String result)
        {
            this.result = result;
        }
    }
}
