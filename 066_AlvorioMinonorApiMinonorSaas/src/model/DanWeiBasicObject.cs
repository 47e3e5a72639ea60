/*
 * Carries the registration details of one unit as 24 public fields, from rowguid to datakey, each
 * with its own getter and setter. toString writes all of them into a single JSON object by string
 * concatenation. Keys appear in field declaration order and every value is wrapped in quotes,
 * reg_capital included. All dates are stored as plain strings, so their format is whatever the
 * caller supplies.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Security;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class DanWeiBasicObject
    {
        /// <summary>
        /// The fields are public, so code can assign them directly or through the set methods. Both
        /// routes write the same storage, and the getter returns whichever value was written last.
        /// </summary>
        public string rowguid;

        public string getRowguid()
        {
            return rowguid;
        }

        public void setRowguid(string rowguid)
        {
            this.rowguid = rowguid;
        }

        public string legal_name;

        public string getLegal_name()
        {
            return legal_name;
        }

        public void setLegal_name(string legal_name)
        {
            this.legal_name = legal_name;
        }

        public string legal_code;

        public string getLegal_code()
        {
            return legal_code;
        }

        public void setLegal_code(string legal_code)
        {
            this.legal_code = legal_code;
        }

        public string industrytype;

        public string getIndustrytype()
        {
            return industrytype;
        }

        public void setIndustrytype(string industrytype)
        {
            this.industrytype = industrytype;
        }

        public string industryname;

        public string getIndustryname()
        {
            return industryname;
        }

        public void setIndustryname(string industryname)
        {
            this.industryname = industryname;
        }

        public string region_code;

        public string getRegion_code()
        {
            return region_code;
        }

        public void setRegion_code(string region_code)
        {
            this.region_code = region_code;
        }

        public string legal_address;

        public string getLegal_address()
        {
            return legal_address;
        }

        public void setLegal_address(string legal_address)
        {
            this.legal_address = legal_address;
        }

        /// <summary>
        /// establish_date, certificate_date, zhucedate, license_end_date and inserttime are plain
        /// strings and are never parsed, so toString copies them out character for character.
        /// </summary>
        public string establish_date;

        public string getEstablish_date()
        {
            return establish_date;
        }

        public void setEstablish_date(string establish_date)
        {
            this.establish_date = establish_date;
        }

        public string certificate_date;

        public string getCertificate_date()
        {
            return certificate_date;
        }

        public void setCertificate_date(string certificate_date)
        {
            this.certificate_date = certificate_date;
        }

        public string zhucedate;

        public string getZhucedate()
        {
            return zhucedate;
        }

        public void setZhucedate(string zhucedate)
        {
            this.zhucedate = zhucedate;
        }

        public string legal_represent;

        public string getLegal_represent()
        {
            return legal_represent;
        }

        public void setLegal_represent(string legal_represent)
        {
            this.legal_represent = legal_represent;
        }

        public string legal_mobile;

        public string getLegal_mobile()
        {
            return legal_mobile;
        }

        public void setLegal_mobile(string legal_mobile)
        {
            this.legal_mobile = legal_mobile;
        }

        public string legal_idcard;

        public string getLegal_idcard()
        {
            return legal_idcard;
        }

        public void setLegal_idcard(string legal_idcard)
        {
            this.legal_idcard = legal_idcard;
        }

        public string area;

        public string getArea()
        {
            return area;
        }

        public void setArea(string area)
        {
            this.area = area;
        }

        /// <summary>
        /// reg_capital is the only field typed object rather than string, so it can hold a number,
        /// a string or null.
        /// </summary>
        public object reg_capital;

        public object getReg_capital()
        {
            return reg_capital;
        }

        /// <summary>
        /// The setter takes any object without conversion. The value is turned into text only in
        /// toString.
        /// </summary>
        public void setReg_capital(object reg_capital)
        {
            this.reg_capital = reg_capital;
        }

        public string license_end_date;

        public string getLicense_end_date()
        {
            return license_end_date;
        }

        public void setLicense_end_date(string license_end_date)
        {
            this.license_end_date = license_end_date;
        }

        public string xukefanwei;

        public string getXukefanwei()
        {
            return xukefanwei;
        }

        public void setXukefanwei(string xukefanwei)
        {
            this.xukefanwei = xukefanwei;
        }

        public string country_region;

        public string getCountry_region()
        {
            return country_region;
        }

        public void setCountry_region(string country_region)
        {
            this.country_region = country_region;
        }

        public string country_region_name;

        public string getCountry_region_name()
        {
            return country_region_name;
        }

        public void setCountry_region_name(string country_region_name)
        {
            this.country_region_name = country_region_name;
        }

        public string registrar;

        public string getRegistrar()
        {
            return registrar;
        }

        public void setRegistrar(string registrar)
        {
            this.registrar = registrar;
        }

        public string companytypecode;

        public string getCompanytypecode()
        {
            return companytypecode;
        }

        public void setCompanytypecode(string companytypecode)
        {
            this.companytypecode = companytypecode;
        }

        public string companytypename;

        public string getCompanytypename()
        {
            return companytypename;
        }

        public void setCompanytypename(string companytypename)
        {
            this.companytypename = companytypename;
        }

        public string inserttime;

        public string getInserttime()
        {
            return inserttime;
        }

        public void setInserttime(string inserttime)
        {
            this.inserttime = inserttime;
        }

        /// <summary>
        /// datakey is the last key toString writes, so it closes the JSON object.
        /// </summary>
        public string datakey;

        public string getDatakey()
        {
            return datakey;
        }

        public void setDatakey(string datakey)
        {
            this.datakey = datakey;
        }

        /// <summary>
        /// The method is named toString in lower case, so it is a separate method from
        /// object.ToString. Calls to ToString, string interpolation and Console.WriteLine on this
        /// object give the default type name, not this JSON.
        /// </summary>
        public string toString()
        {
            // Each string field is concatenated as it is, and C# concatenation turns a null field
            // into an empty string. An unset legal_name therefore produces "legal_name":"".
            // reg_capital goes through Convert.ToString, which returns an empty string for null
            // and uses the current culture for numbers. A boxed 150 becomes "150", still quoted,
            // so readers of this output receive every value as a JSON string.
            return ("{\"rowguid\":\"" + this.rowguid + "\",\"legal_name\":\"" + this.legal_name
					+ "\",\"legal_code\":\"" + this.legal_code + "\",\"industrytype\":\"" + this.industrytype
					+ "\",\"industryname\":\"" + this.industryname + "\",\"region_code\":\"" + this.region_code
					+ "\",\"legal_address\":\"" + this.legal_address + "\",\"establish_date\":\""
					+ this.establish_date + "\",\"certificate_date\":\"" + this.certificate_date
					+ "\",\"zhucedate\":\"" + this.zhucedate + "\",\"legal_represent\":\""
					+ this.legal_represent + "\",\"legal_mobile\":\"" + this.legal_mobile
					+ "\",\"legal_idcard\":\"" + this.legal_idcard + "\",\"area\":\"" + this.area
					+ "\",\"reg_capital\":\"" + Convert.ToString(this.reg_capital) + "\",\"license_end_date\":\"" + this.license_end_date + "\",\"xukefanwei\":\""
					+ this.xukefanwei + "\",\"country_region\":\"" + this.country_region
					+ "\",\"country_region_name\":\"" + this.country_region_name + "\",\"registrar\":\""
					+ this.registrar + "\",\"companytypecode\":\"" + this.companytypecode
					+ "\",\"companytypename\":\"" + this.companytypename + "\",\"inserttime\":\""
					+ this.inserttime + "\",\"datakey\":\"" + this.datakey + "\"}");
        }



    }
}
