/*
 * Groups six strings, zip, province, city, company, areacode and card, each with a get/set pair.
 * The fields are public, so code can bypass the methods and write them directly; both routes reach
 * the same storage.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IDPPhoneAreaObject

    {
        /// <summary>
        /// zip is held as text, so whatever characters the caller stores are returned unchanged,
        /// with no parsing or length check.
        /// </summary>
        public string zip;
        public string province;
        public string city;
        public string company;
        /// <summary>
        /// Kept as a string like the other five, so a value such as 010 keeps its leading zero,
        /// which an int field would drop.
        /// </summary>
        public string areacode;
        public string card;



        public string getZip()
        {
            return zip;
        }

        public void setZip(string zip)
        {
            this.zip = zip;
        }

        public string getProvince()
        {
            return province;
        }

        public void setProvince(string province)
        {
            this.province = province;
        }

        public string getCity()
        {
            return city;
        }

        public void setCity(string city)
        {
            this.city = city;
        }

        public string getCompany()
        {
            return company;
        }

        public void setCompany(string company)
        {
            this.company = company;
        }

        public string getAreacode()
        {
            return areacode;
        }

        public void setAreacode(string areacode)
        {
            this.areacode = areacode;
        }

        public string getCard()
        {
            return card;
        }

        public void setCard(string card)
        {
            this.card = card;
        }
    }
}
