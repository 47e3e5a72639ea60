/*
 * Checks for garbled text by posting sendMap to the checkGarbledCode path through a new
 * JYZJService and returning its string reply.
 */
using Alvorio.Minonor.Api.MinonorSaas.impl;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.Garbled
{
    public class checkGBK:GarbledInterface
    {
        public string checkGarbled(Dictionary<string, object> sendMap)
        {

            return new JYZJService().post(config.DCConfig.checkGarbledCode, sendMap);
        }
    }
}
