/*
 * Holds three values, Hbbm and FBDate as strings and ZSJ as a double, as public fields that
 * callers can read and write directly or through the matching get and set methods, which add no
 * logic.
 */
using System;
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ExchangeRateObject
    {
        public string Hbbm;
        public double ZSJ;
        public string FBDate;
        //Hbbm
        public String getHbbm()
        {
            return Hbbm;
        }
        public void setHbbm(String Hbbm)
        {
            this.Hbbm = Hbbm;
        }
        //ZSJ
        public double getZSJ()
        {
            return ZSJ;
        }
        public void setZSJ(double ZSJ)
        {
            this.ZSJ = ZSJ;
        }
        //FBDate
        public String getFBDate()
        {
            return FBDate;
        }
        public void setFBDate(String FBDate)
        {
            this.FBDate = FBDate;
        }

    }
}
