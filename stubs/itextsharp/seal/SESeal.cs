// Stand-in for the vendor's extension of its iText build, iTextSharp.text.pdf.seal.SESeal (used by 107 SignAPI):
// reads an electronic seal (the GM/T 0031 SES_Seal ASN.1 structure) with BouncyCastle, giving only the members
// called: SES_SealInfo.Picture.Data, .Property.Type/Name/ValidStartTime/ValidEndTime and .ExtDatas[i].ExtnID/ExtnValue.
using System;
using System.Collections.Generic;
using System.Text;
using Org.BouncyCastle.Asn1;

namespace iTextSharp.text.pdf.seal
{
    public class SESeal
    {
        public SES_SealInfo SES_SealInfo { get; private set; }

        /// The seal read from its DER bytes; null when the bytes are not a seal.
        public static SESeal GetInstance(byte[] data)
        {
            try
            {
                Asn1Sequence seal = Asn1Sequence.GetInstance(Asn1Object.FromByteArray(data));
                return new SESeal { SES_SealInfo = SES_SealInfo.GetInstance(Asn1Sequence.GetInstance(seal[0])) };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class SES_SealInfo
    {
        public SES_ESPropertyInfo Property { get; private set; }
        public SES_ESPictrueInfo Picture { get; private set; }
        public ExtData[] ExtDatas { get; private set; }

        // SES_SealInfo ::= SEQUENCE { header, esID, property, picture, extDatas OPTIONAL }
        public static SES_SealInfo GetInstance(Asn1Sequence seq)
        {
            var info = new SES_SealInfo();
            info.Property = SES_ESPropertyInfo.GetInstance(Asn1Sequence.GetInstance(seq[2]));
            info.Picture = SES_ESPictrueInfo.GetInstance(Asn1Sequence.GetInstance(seq[3]));
            var ext = new List<ExtData>();
            if (seq.Count > 4)
                foreach (Asn1Encodable e in Asn1Sequence.GetInstance(seq[4]))
                    ext.Add(ExtData.GetInstance(Asn1Sequence.GetInstance(e)));
            info.ExtDatas = ext.ToArray();
            return info;
        }
    }

    public class SES_ESPropertyInfo
    {
        public int Type { get; private set; }
        public string Name { get; private set; }
        public DateTime ValidStartTime { get; private set; }
        public DateTime ValidEndTime { get; private set; }

        // type INTEGER, name UTF8String, [certListType INTEGER,] certList, createDate, validStart, validEnd
        // (the times are UTCTime in the older form, GeneralizedTime in the newer one)
        public static SES_ESPropertyInfo GetInstance(Asn1Sequence seq)
        {
            var p = new SES_ESPropertyInfo();
            p.Type = DerInteger.GetInstance(seq[0]).Value.IntValue;
            p.Name = ((IAsn1String)seq[1]).GetString();
            var times = new List<DateTime>();
            foreach (Asn1Encodable e in seq)
            {
                if (e is Asn1UtcTime)
                    times.Add(((Asn1UtcTime)e).ToDateTime());
                else if (e is Asn1GeneralizedTime)
                    times.Add(((Asn1GeneralizedTime)e).ToDateTime());
            }
            if (times.Count >= 3)
            {
                p.ValidStartTime = times[1];
                p.ValidEndTime = times[2];
            }
            return p;
        }
    }

    public class SES_ESPictrueInfo
    {
        /// the picture bytes, Base64
        public string Data { get; private set; }

        // type IA5String, data OCTET STRING, width INTEGER, height INTEGER
        public static SES_ESPictrueInfo GetInstance(Asn1Sequence seq)
        {
            var p = new SES_ESPictrueInfo();
            p.Data = Convert.ToBase64String(Asn1OctetString.GetInstance(seq[1]).GetOctets());
            return p;
        }
    }

    public class ExtData
    {
        public string ExtnID { get; private set; }
        public string ExtnValue { get; private set; }

        // ExtData ::= SEQUENCE { extnID OID, critical BOOLEAN DEFAULT FALSE, extnValue OCTET STRING }
        public static ExtData GetInstance(Asn1Sequence seq)
        {
            var x = new ExtData();
            x.ExtnID = DerObjectIdentifier.GetInstance(seq[0]).Id;
            Asn1Encodable last = seq[seq.Count - 1];
            x.ExtnValue = Encoding.UTF8.GetString(Asn1OctetString.GetInstance(last).GetOctets());
            return x;
        }
    }
}
