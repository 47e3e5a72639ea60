using System;

namespace SelveMex.selvemex.license.entity
{
    /// <summary>
    /// What a licence file holds once LicenseDataStrategy has parsed it.
    /// </summary>
    public class LicenseEntity
    {
        public string licenseid;
        public string customer;
        public DateTime issued;
        public DateTime expire;
    }
}
