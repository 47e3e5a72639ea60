/*
 * Revokes the newest signatures of a PDF held by a PdfReader and places the resulting document in
 * Global.GlobalStream as a new BufferStream, which callers read after a true return; on false the
 * reason is in GlobalError. When removal reaches the first signature, the signature fields are
 * removed and the whole document is rewritten through a PdfStamper; otherwise the bytes of an
 * earlier revision are extracted, which drops all later revisions.
 */
using System.Collections.Generic;
using System.IO;

namespace SignAPI
{
    class PdfSealRevoke
    {

        iTextSharp.text.pdf.PdfReader reader = null;
        public PdfSealRevoke(iTextSharp.text.pdf.PdfReader reader)
        {
            this.reader = reader;
        }

        public bool RevokeSeal(ref SortedSet<int> removenums)
        {

            // Only trailing signatures may go: with 3 revisions, {1, 2} passes since 2 + 1 = 3,
            // while {0, 1} fails. An empty set reads as 0 for both Max and Min.
            int max = removenums.Max;
            int total = reader.AcroFields.TotalRevisions;
            // 如果撤销的最后一个不是最后一次的签章
            if (max + 1 < total)
            {
                GlobalError.SetError(ErrorInfo.NOT_THE_LAST_ONE);
                return false;
            }
            int min = removenums.Min;
            IList<string> signNames = reader.AcroFields.GetSignatureNames();
            // Set positions index the signature-name list directly.
            if (0 == min)
            {
                foreach (int removeIndex in removenums)
                {
                    bool boo = reader.AcroFields.RemoveField(signNames[removeIndex]);
                    if (!boo)
                    {
                        GlobalError.SetError(ErrorInfo.REMOVE_SIGN_ERROR);
                        return false;
                    }
                }
                // GlobalStream is replaced before the stamper writes the modified reader into it.
                Global.GlobalStream = new BufferStream();
                iTextSharp.text.pdf.PdfStamper stamper = new iTextSharp.text.pdf.PdfStamper(reader, Global.GlobalStream);
                stamper.Close();
                stamper.Dispose();
            }
            else
            {
                Stream relStream1 = new MemoryStream();
                if (reader.AcroFields != null)
                {
                    // Extracting the revision of the signature just before the lowest removed one
                    // gives the document as it stood before any removed signature was added.
                    relStream1 = reader.AcroFields.ExtractRevision(signNames[min - 1]);
                    if (relStream1 != null)
                    {
                        byte[] buffer1 = new byte[relStream1.Length];
                        relStream1.Read(buffer1, 0, buffer1.Length);

                        Global.GlobalStream = new BufferStream(buffer1);
                    }
                }
                relStream1.Close();
                relStream1.Dispose();
            }
            return true;
        }

        public bool RevokeSeal(string signatureName, string preSignatureName)
        {

            // preSignatureName must name the signature preceding signatureName; its revision
            // becomes the result unless signatureName is the only one.
            int currentRevision = reader.AcroFields.GetRevision(signatureName);
            int totalRevision = reader.AcroFields.TotalRevisions;
            return this.Revoke(currentRevision, totalRevision, signatureName, preSignatureName);

        }



        bool Revoke(int currentRevision, int totalRevision, string signatureName, string preSignatureName)
        {
            // 判断是否是最后一个签章
            if (currentRevision < totalRevision)
            {
                GlobalError.SetError(ErrorInfo.NOT_THE_LAST_ONE);
                return false;
            }

            // 如果撤销的是第一个签章
            if (totalRevision == 1)
            {
                // A failed field removal returns false without setting GlobalError.
                Global.GlobalStream = new BufferStream();
                iTextSharp.text.pdf.PdfStamper stamp2 = new iTextSharp.text.pdf.PdfStamper(reader, Global.GlobalStream);
                bool removeField = reader.AcroFields.RemoveField(signatureName);
                if (!removeField)
                {
                    // 移除失败
                    return false;
                }
                stamp2.Close();
                stamp2.Dispose();
            }
            // 撤销非第一个签章
            else
            {
                Stream relStream = new MemoryStream();
                if (reader.AcroFields != null)
                {
                    relStream = reader.AcroFields.ExtractRevision(preSignatureName);
                    if (relStream != null)
                    {
                        byte[] buffer = new byte[relStream.Length];
                        relStream.Read(buffer, 0, buffer.Length);
                        Global.GlobalStream = new BufferStream(buffer);
                    }
                    else
                    {
                        GlobalError.SetError(ErrorInfo.REMOVE_SIGN_ERROR);
                        return false;
                    }
                }
                relStream.Close();
                relStream.Dispose();
            }

            return true;
        }
    }
}
