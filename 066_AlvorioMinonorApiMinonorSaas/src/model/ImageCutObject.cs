/*
 * Wraps a single private string, result, read and written only through getResult and setResult,
 * which add no logic.
 */
using Newtonsoft.Json;
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ImageCutObject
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
