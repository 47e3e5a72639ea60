/*
 * Asks ZtbAllOneExternalProxy.GetDogsInfo about a caller-supplied module dictionary and returns
 * one field of the result, throwing any non-empty ErrorInfo as an Exception.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using System.Windows.Forms;
using TorveRex.Properties;
namespace TorveRex
{
    public class Sense5
    {
        /// <summary>
        /// Returns false only for a null module; otherwise it sets strDogNum and returns true,
        /// unless the proxy reports an error.
        /// </summary>
        public static bool GetDogsInfo(ref string strDogNum, Dictionary<string, string> module)
        {
            if (module == null)
            {
                return false;
            }

            ZtbAllOneExternalProxy allOne = new ZtbAllOneExternalProxy();
            AllOneInfo info = allOne.GetDogsInfo(module, "");
            if (!String.IsNullOrEmpty(info.ErrorInfo))
            {
                throw new Exception(info.ErrorInfo);
            }
            strDogNum = info.DogNum;
            
            return true;

        }

        public string GetProductYXQ(Dictionary<string, string> module)
        {
            if (module == null)
            {
                throw new Exception("IS_YES_PASSWORD");
            }

            ZtbAllOneExternalProxy allOne = new ZtbAllOneExternalProxy();
            // Unlike GetDogsInfo, this passes "GetProductYXQ" as the second argument, and on a
            // null module it throws instead of returning false.
            AllOneInfo info = allOne.GetDogsInfo(module, "GetProductYXQ");
            if (!String.IsNullOrEmpty(info.ErrorInfo))
            {
                throw new Exception(info.ErrorInfo);
            }
            return info.ProductYXQ;

        }
    }
}
