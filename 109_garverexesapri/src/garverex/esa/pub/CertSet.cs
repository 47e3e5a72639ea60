/*
 * Holds a list of certificates and narrows it with filters by issuer, subject, key usage, serial
 * number and validity date. Each filter scans the current list and returns a new CertSet, so calls
 * can be chained, e.g. byValidity().forSign(). CertStore fills these sets from its store listings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using garverex.esa.pri;
using garverex.esa.pub;

namespace garverex.esa.pub
{

    public class CertSet
    {
        private List<Certificate> _certs = new List<Certificate>();

        /// <summary>
        /// Keeps the caller's list itself rather than a copy, so later changes to that list show
        /// through this set.
        /// </summary>
        public CertSet(List<Certificate> certs)
        {
            _certs = certs;
        }
        /// <summary>
        /// Copies the array's elements into the set's own list.
        /// </summary>
        public CertSet(Certificate[] certs)
        {
            foreach (Certificate c in certs)
            {
                _certs.Add(c);
            }
        }

        public CertSet()
        {
        }

        /// <summary>
        /// Regex.IsMatch succeeds on a match anywhere in the issuer string; anchor the pattern with
        /// ^ and $ to require a whole-string match.
        /// </summary>
        public CertSet byIssuer(String regex)
        {
            Regex reg = new Regex(regex);

            List<Certificate> newCertList = new List<Certificate>();
            foreach (Certificate c in _certs)
            {
                if (reg.IsMatch(c.issuer()))
                {
                    newCertList.Add(c);
                }
            }
            return new CertSet(newCertList.ToArray());
        }

        public CertSet bySubject(String regex)
        {
            Regex reg = new Regex(regex);
            List<Certificate> newCertList = new List<Certificate>();
            foreach (Certificate c in _certs)
            {
                if (reg.IsMatch(c.subject()))
                {
                    newCertList.Add(c);
                }
            }
            return new CertSet(newCertList.ToArray());
        }

        /// <summary>
        /// keyUsage is a bit mask of GARVEREX flags; a certificate matches only if it has every
        /// requested bit, e.g. 0x80|0x20 needs both digitalSignature and keyEncipherment.
        /// </summary>
        public CertSet byKeyUsage(int keyUsage)
        {
            // A zero mask returns an empty set rather than every certificate.
            if (keyUsage == 0)
            {
                return new CertSet();
            }
            List<Certificate> newCertList = new List<Certificate>();
            foreach (Certificate c in _certs)
            {
                // The certificate's usage names are converted to the same bit mask before the
                // test.
                if ((InnerUtil.keyUsageSA2I(c.keyUsage()) & keyUsage) == keyUsage)
                {
                    newCertList.Add(c);
                }
            }
            return new CertSet(newCertList.ToArray());
        }

        /// <summary>
        /// The names are turned into a mask first, so a name list that maps to 0 yields an empty
        /// set.
        /// </summary>
        public CertSet byKeyUsage(String[] keyUsageNames)
        {
            return byKeyUsage(InnerUtil.keyUsageSA2I(keyUsageNames));
        }

        public CertSet bySerialnumber(String serialnumber)
        {
            List<Certificate> newCertList = new List<Certificate>();
            foreach (Certificate c in _certs)
            {
                // The comparison ignores letter case by upper-casing both sides. The loop stops at
                // the first hit, so the result holds at most one certificate.
                if (c.serialNumber().ToUpper() == serialnumber.ToUpper())
                {
                    newCertList.Add(c);
                    break;
                }
            }

            return new CertSet(newCertList.ToArray());
        }

        public CertSet byValidity()
        {
            return byValidity(DateTime.Now);
        }

        /// <summary>
        /// Both bounds are inclusive: a certificate is kept when notBefore &lt;= date &lt;=
        /// notAfter.
        /// </summary>
        public CertSet byValidity(DateTime date)
        {
            List<Certificate> newCertList = new List<Certificate>();
            foreach (Certificate c in _certs)
            {
                if (c.notBefore() <= date
                    && date <= c.notAfter())
                {
                    newCertList.Add(c);
                }
            }
            return new CertSet(newCertList.ToArray());
        }


        public CertSet forEncrypt()
        {
            return byKeyUsage(GARVEREX.keyEncipherment);
        }

        public CertSet forSign()
        {
            return byKeyUsage(GARVEREX.digitalSignature);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0 to size()-1.
        /// </summary>
        public Certificate get(int i)
        {
            return _certs[i];
        }

        public int size()
        {
            return _certs.Count;
        }

    }
}
