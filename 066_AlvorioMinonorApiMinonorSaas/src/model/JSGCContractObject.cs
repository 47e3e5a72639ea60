/*
 * Holds thirteen public fields, eleven strings plus bid_amount and contract_price typed as object,
 * each mirrored by a get and set method that only reads or assigns the field. Because the fields
 * are public, code may bypass the methods with the same effect. No constructor is declared, so
 * every field starts null.
 */
using Newtonsoft.Json;
using System.Web;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class JSGCContractObject
    {
        /// <summary>
        /// Held as a plain string; nothing here enforces uniqueness or a GUID format.
        /// </summary>
        public string rowguid;
        public string projectcode;
        public string projectname;
        /// <summary>
        /// bid_section_code and bidder_code are set independently of projectcode; nothing here ties
        /// them together.
        /// </summary>
        public string bid_section_code;
        public string bid_section_name;
        public string bidder_name;
        public string bidder_code;
        /// <summary>
        /// Typed as object, so any value fits; a double passed in is boxed, and reading it back
        /// needs the exact unboxing type: after setBid_amount(12.5), (double)getBid_amount() gives
        /// 12.5 while (decimal)getBid_amount() throws InvalidCastException.
        /// </summary>
        public object bid_amount;
        /// <summary>
        /// Same object typing as bid_amount, so callers must check the runtime type, or null,
        /// before doing arithmetic with the value.
        /// </summary>
        public object contract_price;
        /// <summary>
        /// No parsing or format check happens; the string is kept as set.
        /// </summary>
        public string contract_sign_time;
        /// <summary>
        /// Like contract_sign_time, kept as raw text.
        /// </summary>
        public string inserttime;
        public string regioncode;
        public string datakey;


        //rowguid
        public string getRowguid()
        {
            return rowguid;
        }
        public void setRowguid(string rowguid)
        {
            this.rowguid = rowguid;

        }

        //projectcode
        public string getProjectcode()
        {
            return projectcode;
        }
        public void setProjectcode(string projectcode)
        {
            this.projectcode = projectcode;

        }

        //projectname
        public string getProjectname()
        {
            return projectname;
        }
        public void setProjectname(string projectname)
        {
            this.projectname = projectname;

        }

        //bid_section_code
        public string getBid_section_code()
        {
            return bid_section_code;
        }
        public void setBid_section_code(string bid_section_code)
        {
            this.bid_section_code = bid_section_code;

        }

        //bid_section_name
        public string getBid_section_name()
        {
            return bid_section_name;
        }
        public void setBid_section_name(string bid_section_name)
        {
            this.bid_section_name = bid_section_name;

        }

        //bidder_name
        public string getBidder_name()
        {
            return bidder_name;
        }
        public void setBidder_name(string bidder_name)
        {
            this.bidder_name = bidder_name;

        }

        //bidder_code
        public string getBidder_code()
        {
            return bidder_code;
        }
        public void setBidder_code(string bidder_code)
        {
            this.bidder_code = bidder_code;

        }

        //bid_amount
        public object getBid_amount()
        {
            return bid_amount;
        }
        /// <summary>
        /// Accepts any object, including null or a string, without conversion.
        /// </summary>
        public void setBid_amount(object bid_amount)
        {
            this.bid_amount = bid_amount;

        }

        //contract_price
        public object getContract_price()
        {
            return contract_price;
        }
        public void setContract_price(object contract_price)
        {
            this.contract_price = contract_price;

        }

        //contract_sign_time
        public string getContract_sign_time()
        {
            return contract_sign_time;
        }
        public void setContract_sign_time(string contract_sign_time)
        {
            this.contract_sign_time = contract_sign_time;

        }

        //inserttime
        public string getInserttime()
        {
            return inserttime;
        }
        public void setInserttime(string inserttime)
        {
            this.inserttime = inserttime;

        }

        //regioncode
        public string getRegioncode()
        {
            return regioncode;
        }
        public void setRegioncode(string regioncode)
        {
            this.regioncode = regioncode;

        }

        //datakey
        public string getDatakey()
        {
            return datakey;
        }
        /// <summary>
        /// Stores the value with no check; datakey is independent of rowguid here.
        /// </summary>
        public void setDatakey(string datakey)
        {
            this.datakey = datakey;

        }
    }
}
