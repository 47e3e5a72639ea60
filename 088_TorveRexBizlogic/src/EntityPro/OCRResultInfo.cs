/*
 * Carries recognised text for many kinds of document in one flat record of thirty-five string
 * properties, each a plain pass-through to its backing field. Every value stays raw text, so
 * dates, capital amounts and codes are neither parsed nor checked here, and any field that was
 * never filled reads as null.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    public class OcrResultInfo
    {
        private string _business_scope;
        private string _start_time;
        private string _registration_authority;
        private string _address;
        private string _uniformCreditCode;
        private string _name;
        private string _company;
        private string _economic_type;
        private string _registered_capital;
        /// <summary>
        /// validity_time, validate and expire_date are three independent fields; writing one leaves
        /// the others untouched, so a reader must know which one the filler set.
        /// </summary>
        private string _validity_time;
        private string _enterprise_qualification;
        /// <summary>
        /// certificate_number, certificate, certno and number are likewise separate slots with no
        /// link between them.
        /// </summary>
        private string _certificate_number;
        /// <summary>
        /// issuedate and issue_date are different fields despite the similar names; a value written
        /// to one is not visible through the other.
        /// </summary>
        private string _issuedate;
        private string _license_id;
        private string _limits;
        private string _sex;
        private string _birth;
        private string _major;
        private string _education;
        private string _eduSpecialty;
        private string _registrationno;
        private string _specialty;
        private string _validate;
        private string _certificate;
        private string _number;
        /// <summary>
        /// id_card is a plain string with no format or length check.
        /// </summary>
        private string _certno;
        private string _id_card;
        private string _b_credentials;
        private string _bank;
        private string _danweiname;
        private string _account;
        private string _nation;
        private string _expire_date;
        private string _issue_unit;
        private string _issue_date;

        /// <summary>
        /// Setters store whatever they are given, including null or empty strings, and getters
        /// return it unchanged.
        /// </summary>
        public string business_scope { get => _business_scope; set => _business_scope = value; }
        public string start_time { get => _start_time; set => _start_time = value; }
        public string registration_authority { get => _registration_authority; set => _registration_authority = value; }
        public string address { get => _address; set => _address = value; }
        public string uniformCreditCode { get => _uniformCreditCode; set => _uniformCreditCode = value; }
        public string name { get => _name; set => _name = value; }
        public string company { get => _company; set => _company = value; }
        public string economic_type { get => _economic_type; set => _economic_type = value; }
        /// <summary>
        /// registered_capital is text, so any arithmetic on it needs parsing by the caller, which
        /// must cope with values that are not numbers.
        /// </summary>
        public string registered_capital { get => _registered_capital; set => _registered_capital = value; }
        public string validity_time { get => _validity_time; set => _validity_time = value; }
        public string enterprise_qualification { get => _enterprise_qualification; set => _enterprise_qualification = value; }
        public string certificate_number { get => _certificate_number; set => _certificate_number = value; }
        public string issuedate { get => _issuedate; set => _issuedate = value; }
        public string license_id { get => _license_id; set => _license_id = value; }
        public string limits { get => _limits; set => _limits = value; }
        public string sex { get => _sex; set => _sex = value; }
        /// <summary>
        /// birth is stored as text rather than as a DateTime, so no calendar check takes place.
        /// </summary>
        public string birth { get => _birth; set => _birth = value; }
        public string major { get => _major; set => _major = value; }
        public string education { get => _education; set => _education = value; }
        public string eduSpecialty { get => _eduSpecialty; set => _eduSpecialty = value; }
        public string registrationno { get => _registrationno; set => _registrationno = value; }
        public string specialty { get => _specialty; set => _specialty = value; }
        public string validate { get => _validate; set => _validate = value; }
        public string certificate { get => _certificate; set => _certificate = value; }
        public string number { get => _number; set => _number = value; }
        public string certno { get => _certno; set => _certno = value; }
        public string id_card { get => _id_card; set => _id_card = value; }
        public string b_credentials { get => _b_credentials; set => _b_credentials = value; }
        public string bank { get => _bank; set => _bank = value; }
        public string danweiname { get => _danweiname; set => _danweiname = value; }
        public string account { get => _account; set => _account = value; }
        public string nation { get => _nation; set => _nation = value; }
        public string expire_date { get => _expire_date; set => _expire_date = value; }
        /// <summary>
        /// issue_unit and issue_date are filled independently of company and issuedate; nothing
        /// copies values between these pairs.
        /// </summary>
        public string issue_unit { get => _issue_unit; set => _issue_unit = value; }
        public string issue_date { get => _issue_date; set => _issue_date = value; }
    }
}
