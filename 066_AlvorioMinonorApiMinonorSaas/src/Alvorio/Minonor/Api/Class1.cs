/*
 * Drives a remote service through MinonorRentarenSClient. Each public demo method builds its own
 * client and request, fills the request with text fetched by integer key from iL317WKwKi, calls
 * one client method and writes the response header code or text and some payload fields to the
 * console. The methods share no fields, so they can run in any order, and RunDemo picks which one
 * runs. Small static helpers convert between strings, Base64, hex and files. dopost skips the
 * client and builds an HttpWebRequest by hand; one of its headers comes from ssotoken, which first
 * posts to a token endpoint and reads a nested JSON value. Only dopost and the two file helpers
 * catch exceptions; in every other method a failed call or a null payload propagates to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.util;
using Newtonsoft.Json.Linq;
using Console = System.Console;

namespace Alvorio.Minonor.Api
{
    /// <summary>
    /// Sample calls against MinonorRentarenSClient. Each method builds its own client and request, fills
    /// fields from iL317WKwKi by integer key, calls one endpoint and prints the results. The same
    /// key always yields the same text, so fields set from a shared key (238, 644, 1460, 2042,
    /// 2052) carry equal values.
    /// </summary>
    public class Class1
    {

        /// <summary>
        /// Runs only getTBFileCheckResult and ignores args. To run a different endpoint, call that
        /// method here instead, because nothing else in the class invokes the demos.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RunDemo(string[] args)
        {
            Class1.getTBFileCheckResult();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void tbFileCheck()
        {
            // Read first and passed to setUrl further down, so the request carries a URL alongside
            // the separate file guid and file name.
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(0);
            TBFileCheckApplyRequest request1 = new TBFileCheckApplyRequest();
            // The extension info holds the unit name and credit code. It is filled here and
            // attached to the request with setExtinfo before the call is made.
            TBFileCheckApplyExtInfo tbFileCheckApplyExtInfo = new TBFileCheckApplyExtInfo();
            tbFileCheckApplyExtInfo.setDanweiname(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(94));

            tbFileCheckApplyExtInfo.setUnifiedsocialcreditcode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(110));
            request1.setFileguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(150));
            request1.setFilename(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(226));
            request1.setUploadtype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setUrl(str);

            request1.setFiletype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(244));
            request1.setExtinfo(tbFileCheckApplyExtInfo);
            // A new client is created for each demo, so no connection or header state carries over
            // from one method to the next.
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.tbFileCheck(request1);
            // Equals is called on the expected code string rather than on the header code, so a
            // null code compares unequal and does not throw. A null header from getHeader() would
            // still throw. A mismatch only prints the header text, and execution goes on to read
            // the payload anyway.
            if (!global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(256).Equals(minonorRentarenSObject.getHeader().getCode()))
                Console.WriteLine(minonorRentarenSObject.getHeader().getText());
            // The cast selects the object overload of WriteLine, which prints the value's
            // ToString().
            Console.WriteLine((object) minonorRentarenSObject.getTbFileCheckApplyInfoObject().getApplyguid());
            // Printed after the apply guid as a fixed closing line, whatever the response code
            // was.
            Console.WriteLine(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(266));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getTBFileCheckList()
        {
            // Only the file guid is set. The list lookup is keyed by that guid, and no other field
            // of the apply request is filled.
            TBFileCheckApplyRequest request1 = new TBFileCheckApplyRequest();
            request1.setFileguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(298));
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            MinonorRentarenSObject tbFileCheckList = minonorRentarenSClient.getTBFileCheckList(request1);
            // Same success test as in tbFileCheck: the code is compared with the key-256 text, and
            // a mismatch only prints the header text.
            if (!global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(256).Equals(tbFileCheckList.getHeader().getCode()))
                Console.WriteLine(tbFileCheckList.getHeader().getText());
            // An empty list prints nothing. If the client returned null here, the foreach below
            // would throw NullReferenceException.
            List<TBFileCheckApplyInfoObject> infoObjectList = tbFileCheckList.getTbFileCheckApplyInfoObjects();
            foreach (TBFileCheckApplyInfoObject infoObject in infoObjectList)
                Console.WriteLine((object) infoObject.getApplyguid());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getTBFileCheckPointList()
        {
            TBFileCheckPointRequest request1 = new TBFileCheckPointRequest();
            // The check-point list is requested by apply guid, not by file guid as in
            // getTBFileCheckList.
            request1.setApplyguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(374));
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            MinonorRentarenSObject checkPointList = minonorRentarenSClient.getTBFileCheckPointList(request1);
            if (!global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(256).Equals(checkPointList.getHeader().getCode()))
                Console.WriteLine(checkPointList.getHeader().getText());
            // getTbFileCheckPointListObject is called twice, once for the guid and once for the
            // point list, so both reads come from the same response object.
            Console.WriteLine((object) checkPointList.getTbFileCheckPointListObject().getApplyguid());
            List<TBFileCheckPointInfoObject> pointInfoObjectList = checkPointList.getTbFileCheckPointListObject().getCheckPointInfoObjects();
            foreach (TBFileCheckPointInfoObject pointInfoObject in pointInfoObjectList)
                Console.WriteLine(pointInfoObject.getCheckpointname());
        }

        /// <summary>
        /// This is the demo that RunDemo runs. It asks for check results by apply guid and prints
        /// the abnormal-content list of each result entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getTBFileCheckResult()
        {
            TBFileCheckResultRequest request1 = new TBFileCheckResultRequest();
            request1.setApplyguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(450));
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            MinonorRentarenSObject checkResult = minonorRentarenSClient.getTBFileCheckResult(request1);
            if (!global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(256).Equals(checkResult.getHeader().getCode()))
                Console.WriteLine(checkResult.getHeader().getText());
            // On a failed code the header text is printed first, and these reads still run against
            // whatever payload object the response holds.
            Console.WriteLine((object) checkResult.getTbFileCheckResultListObject().getApplyguid());
            List<TBFileCheckResultInfoObject> resultInfoObjectList = checkResult.getTbFileCheckResultListObject().getCheckResultInfoObjects();
            foreach (TBFileCheckResultInfoObject resultInfoObject in resultInfoObjectList)
                Console.WriteLine(resultInfoObject.getAbnormalcontentlist());
        }

        /// <summary>
        /// Returns null, not an empty string, when source is null or empty; for example,
        /// EncodeBase64("") returns null. Any other input is turned into bytes with the encoding
        /// named by key 526 and then Base64 encoded, so the output length is 4 * ceil(byteCount /
        /// 3).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncodeBase64(string source)
        {
            string s = (string) null;
            if (!string.IsNullOrEmpty(source))
            {
                // GetEncoding throws if the name fetched by key 526 is not a known encoding, so
                // every non-empty call depends on that name resolving.
                byte[] bytes = Encoding.GetEncoding(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(526)).GetBytes(source);
                s = Convert.ToBase64String(bytes);
            }
            return s;
        }

        /// <summary>
        /// The inverse of EncodeBase64. It uses the same key-526 encoding, so a round trip gives
        /// back the original text for any characters that encoding can represent. Null or empty
        /// input returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecodeBase64(string s)
        {
            string str = (string) null;
            if (!string.IsNullOrEmpty(s))
            {
                // Convert.FromBase64String throws FormatException on text that is not valid
                // Base64, and the exception is not caught here.
                byte[] bytes = Convert.FromBase64String(s);
                str = Encoding.GetEncoding(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(526)).GetString(bytes);
            }
            return str;
        }

        /// <summary>
        /// Unlike the Base64 helpers, this returns an empty string rather than null for null or
        /// empty input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ByteToHexString(byte[] bytes)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Each byte is formatted with the format string from key 540 and appended in array
            // order, so the output follows the byte order of the input.
            if (bytes != null && bytes.Length != 0)
                foreach (byte num in bytes)
                    stringBuilder.Append(num.ToString(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(540)));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// A synchronous PDF check by file path. The header text is printed without checking the
        /// code, and then the scan-file info from the PDF payload is printed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void doPDF()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            PDFCheckRequest request1 = new PDFCheckRequest();
            // The same path key (548) is used by checkPDFAsync, so both PDF demos submit the same
            // file location.
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(548);
            request1.setTemplatetype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(644));
            request1.setFilepath(str);
            request1.setFiletype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(656));
            request1.setChecktype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(666));
            // Despite its name, request2 holds the response returned by checkPDF.
            MinonorRentarenSObject request2 = minonorRentarenSClient.checkPDF(request1);
            Console.WriteLine(request2.getHeader().getText());
            PDFCheckObject pdfCheckObject = request2.getPdfCheckObject();
            Console.WriteLine(pdfCheckObject.getScanfileinfo());
        }

        /// <summary>
        /// Same shape as doPDF, but the OCR request takes a picture type where the PDF request
        /// takes a file type and a check type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void doOCR()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            OcrCheckRequest request1 = new OcrCheckRequest();
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(676);
            request1.setTemplatetype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(812));
            request1.setFilepath(str);
            request1.setPictype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(824));
            MinonorRentarenSObject request2 = minonorRentarenSClient.checkOcr(request1);
            Console.WriteLine(request2.getHeader().getText());
            OcrCheckObject ocrCheckObject = request2.getOcrCheckObject();
            Console.WriteLine(ocrCheckObject.getScanfileinfo());
        }

        /// <summary>
        /// The asynchronous submit adds a datakey to the same template type, file type, path and
        /// check type as doPDF. Only the header is printed here; the results are read separately by
        /// getAsyncPDFResult, which queries by datakey and template type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void checkPDFAsync()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            var request1 = new PDFCheckRequest();
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(548);
            request1.setDatakey(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(834));
            request1.setTemplatetype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(644));
            request1.setFiletype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(656));
            request1.setFilepath(str);
            request1.setChecktype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(666));
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.checkPDFAsync(request1);
            Console.WriteLine(minonorRentarenSObject.getHeader().getCode());
            Console.WriteLine(minonorRentarenSObject.getHeader().getText());
        }

        /// <summary>
        /// Sends the file content inline instead of a path. The file named by key 866 is read once
        /// and Base64 encoded, and that string goes into setFilestream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void checkPDFBatchAsync()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            // On a read failure, FileToBase64String prints the error, waits for Enter on the
            // console and returns an empty string. The batch is then sent with that empty stream.
            string str1 = Class1.FileToBase64String(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(866));
            List<PDFCheckRequest> pdfCheckRequestList = new List<PDFCheckRequest>();
            // The bound of 1 means exactly one request, at index 0, goes into the list. Raising it
            // would add requests that all carry the same Base64 string and the same key-1014
            // datakey.
            for (int index = 0; index < 1; ++index)
            {
                string str2 = str1;
                PDFCheckRequest request1 = new PDFCheckRequest();
                request1.setDatakey(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1014));
                request1.setTemplatetype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(644));
                request1.setFiletype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(656));
                request1.setFilestream(str2);
                request1.setChecktype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(666));
                pdfCheckRequestList.Add(request1);
            }
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.checkPDFBatchAsync(pdfCheckRequestList);
            Console.WriteLine(minonorRentarenSObject.getHeader().getCode());
            Console.WriteLine(minonorRentarenSObject.getHeader().getText());
        }

        /// <summary>
        /// Polls for an asynchronous result using a datakey (key 1050) and the same template type
        /// (key 644) as the submissions. It then prints the code, the text and the scan-file info.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getAsyncPDFResult()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            PDFCheckRequest request1 = new PDFCheckRequest();
            request1.setDatakey(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1050));
            request1.setTemplatetype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(644));
            MinonorRentarenSObject asyncPdfResult = minonorRentarenSClient.getAsyncPDFResult(request1);
            Console.WriteLine(asyncPdfResult.getHeader().getCode());
            Console.WriteLine(asyncPdfResult.getHeader().getText());
            Console.WriteLine(asyncPdfResult.getPdfCheckObject().getScanfileinfo());
        }

        /// <summary>
        /// Requests seal and signature data from a file URL, with signing enabled inside a
        /// rectangle given by its upper-left and lower-right corners.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getSealByPDF()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            SealRequest request1 = new SealRequest();
            request1.setFileurl(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1084));
            request1.setNeedSign(true);
            // The corners (200,800) and (800,1350) give a region 800-200 = 600 wide and 1350-800 =
            // 550 tall, in whatever units the service expects.
            request1.setSignLeftUpX(200);
            request1.setSignLeftUpY(800);
            request1.setSignRightDownX(800);
            request1.setSignRightDownY(1350);
            MinonorRentarenSObject sealByPdf = minonorRentarenSClient.getSealByPDF(request1);
            Console.WriteLine(sealByPdf.getHeader().getCode());
            Console.WriteLine(sealByPdf.getHeader().getText());
            // Three separate fields of the seal object are printed: person seal, seal and sign.
            Console.WriteLine(sealByPdf.getSealObject().getPerson_seal());
            Console.WriteLine(sealByPdf.getSealObject().getSeal());
            Console.WriteLine(sealByPdf.getSealObject().getSign());
        }

        /// <summary>
        /// Submits a file for the negative check. The datarowguid key 1460 is also used by
        /// getNegativeList and sendApplyForModelTemp, so all three send the same row id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void sendApplyForNegative()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            NegativeRequest request1 = new NegativeRequest();
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1382);
            request1.setDatarowguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1460));
            request1.setFilename(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1494));
            request1.setFiletype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1524));
            // Industry type reuses key 238, the same text as the upload type in tbFileCheck and
            // the attach fields in addSpaceAttach.
            request1.setIndustrytype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setFilepath(str);
            MinonorRentarenSObject negative = minonorRentarenSClient.checkNegative(request1);
            Console.WriteLine(negative.getHeader().getCode());
            Console.WriteLine(negative.getHeader().getText());
        }

        /// <summary>
        /// Reads the negative list back using the same datarowguid text as sendApplyForNegative,
        /// then prints four fields of each entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getNegativeList()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            NegativeRequest request1 = new NegativeRequest();
            request1.setDatarowguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1460));
            MinonorRentarenSObject negativeList = minonorRentarenSClient.getNegativeList(request1);
            Console.WriteLine(negativeList.getHeader().getCode());
            Console.WriteLine(negativeList.getHeader().getText());
            foreach (NegativeObject negativeObject in negativeList.getNegativelst())
            {
                Console.WriteLine(negativeObject.getNegativeno());
                Console.WriteLine(negativeObject.getDisablecontentname());
                Console.WriteLine(negativeObject.getAbnormalcontent());
                Console.WriteLine(negativeObject.getExtendinfo());
            }
        }

        /// <summary>
        /// The request is sent with no fields set, so the call relies entirely on the defaults of
        /// NegativeRequest.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getNegativeInfo()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            NegativeRequest request1 = new NegativeRequest();
            MinonorRentarenSObject negativeInfo = minonorRentarenSClient.getNegativeInfo(request1);
            Console.WriteLine(negativeInfo.getHeader().getCode());
            Console.WriteLine(negativeInfo.getHeader().getText());
            // Each line is the disable content, then the key-1540 separator, then the negative
            // number, concatenated in that order.
            foreach (NegativeInfoObject negativeInfoObject in negativeInfo.getNegativeInfolst())
                Console.WriteLine(negativeInfoObject.getDisablecontent() + global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1540) + negativeInfoObject.getNegativeno());
        }

        /// <summary>
        /// Submits a sensitive-content check with a check type, title, file name and path under row
        /// guid key 1654.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void sendApplyForSensitive()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            SensitiveRequest request1 = new SensitiveRequest();
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1546);
            request1.setDatarowguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1654));
            request1.setChecktype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1704));
            request1.setChecktitle(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1714));
            request1.setCheckfilename(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1750));
            request1.setFilepath(str);
            // issync is set to true, so the isIssync test below lets the method go on to print
            // page numbers. Setting it to false would end the method after the header.
            request1.setIssync(true);
            MinonorRentarenSObject sensitive = minonorRentarenSClient.checkSensitive(request1);
            // Prints the response object itself through its ToString() before the header fields.
            Console.WriteLine((object) sensitive);
            Console.WriteLine(sensitive.getHeader().getCode());
            Console.WriteLine(sensitive.getHeader().getText());
            if (!request1.isIssync())
                return;
            foreach (SensitiveObject sensitiveObject in sensitive.getSensitivelst())
                Console.WriteLine((object) sensitiveObject.getPagenumber());
        }

        /// <summary>
        /// Fetches the sensitive list with the same key-1654 row guid as sendApplyForSensitive and
        /// prints each entry's page number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getCheckInfoForSensitive()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            var request1 = new SensitiveRequest();
            request1.setDatarowguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1654));
            MinonorRentarenSObject sensitiveList = minonorRentarenSClient.getSensitiveList(request1);
            Console.WriteLine(sensitiveList.getHeader().getCode());
            Console.WriteLine(sensitiveList.getHeader().getText());
            foreach (SensitiveObject sensitiveObject in sensitiveList.getSensitivelst())
                Console.WriteLine((object) sensitiveObject.getPagenumber());
        }

        /// <summary>
        /// Submits a model-template check. The file path key 1836 is shared with addSpaceAttach,
        /// the row guid key 1460 with the negative-check demos, and the industry type key 238 with
        /// sendApplyForNegative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void sendApplyForModelTemp()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ModelTempRequest request1 = new ModelTempRequest();
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1836);
            request1.setDatarowguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1460));
            request1.setFilename(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1926));
            request1.setFiletype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1944));
            request1.setIndustrytype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setFilepath(str);
            request1.setModeltempname(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1956));
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.CheckModelTemp(request1);
            Console.WriteLine(minonorRentarenSObject.getHeader().getCode());
            Console.WriteLine(minonorRentarenSObject.getHeader().getText());
        }

        /// <summary>
        /// Looks up a cluster number from three identifying fields: unit name, organisation number
        /// and platform code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getClusterNumber()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ClusterRequest request1 = new ClusterRequest();
            request1.setDanweiname(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1976));
            request1.setUnitorgnum(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1988));
            request1.setPlatcode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2002));
            MinonorRentarenSObject clusterNumber = minonorRentarenSClient.getClusterNumber(request1);
            Console.WriteLine(clusterNumber.getHeader().getCode());
            Console.WriteLine(clusterNumber.getHeader().getText());
        }

        /// <summary>
        /// Sends an ExchangeRateRequest with no fields set and prints only the header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getExchangeRate()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ExchangeRateRequest request1 = new ExchangeRateRequest();
            MinonorRentarenSObject exchangeRate = minonorRentarenSClient.getExchangeRate(request1);
            Console.WriteLine(exchangeRate.getHeader().getCode());
            Console.WriteLine(exchangeRate.getHeader().getText());
        }

        /// <summary>
        /// Sends a guide tip for one user guid through sendGuid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Guide()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            GuidRequest request1 = new GuidRequest();
            request1.setTipinfo(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2010));
            request1.setUserguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2034));
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.sendGuid(request1);
            Console.WriteLine(minonorRentarenSObject.getHeader().getCode());
            Console.WriteLine(minonorRentarenSObject.getHeader().getText());
        }

        /// <summary>
        /// Queries unit basic info with paging (first = 1, pageSize = 10), one sort rule and a
        /// credit code. Both the credit code and the unit type take the key-2042 text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getSpaceInfo()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            EnterpriseRequest request1 = new EnterpriseRequest();
            ConditionObject conditionObject = new ConditionObject();
            conditionObject.setFirst(1);
            conditionObject.setPageSize(10);
            request1.setConditionMap(conditionObject);
            request1.setCreditCode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2042));
            request1.setDanweiType(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2042));
            GridObject gridObject = new GridObject();
            List<OrderBy> list = new List<OrderBy>();
            OrderBy orderBy = new OrderBy();
            // One OrderBy entry with sort 0 on the key-2052 field. That field key also appears in
            // the chain-query grid maps and in getTracingSource.
            orderBy.setSort(0);
            orderBy.setSortfield(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2052));
            list.Add(orderBy);
            gridObject.setOrderByList(list);
            request1.setGridMap(gridObject);
            MinonorRentarenSObject danWeiBasicInfo = minonorRentarenSClient.getDanWeiBasicInfo(request1);
            Console.WriteLine(danWeiBasicInfo.getHeader().getCode());
            Console.WriteLine(danWeiBasicInfo.getHeader().getText());
        }

        /// <summary>
        /// Updates unit basic info. The data field is a JSON string, not an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void setSpaceInfo()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            SetEnterpriseRequest request1 = new SetEnterpriseRequest();
            request1.setCreditcode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2070));
            JObject jobject = new JObject();
            jobject.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2110), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2134));
            // JObject.ToString() produces indented JSON text holding the single key-2110 property,
            // and that text is what setData stores.
            request1.setData(jobject.ToString());
            request1.setRowguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2164));
            MinonorRentarenSObject danWeiBasicInfo = minonorRentarenSClient.setDanWeiBasicInfo(request1);
            Console.WriteLine(danWeiBasicInfo.getHeader().getCode());
            Console.WriteLine(danWeiBasicInfo.getHeader().getText());
        }

        /// <summary>
        /// The chain request takes its condition and grid maps as serialized JSON strings. The
        /// condition map is {key 2240: 10}, and the grid map nests the sort object under key 2296.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getChainDanwei()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ChainRequest request1 = new ChainRequest();
            JObject jobject1 = new JObject();
            jobject1.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2240), 10);
            JObject jobject2 = new JObject();
            JObject jobject3 = new JObject();
            // The sort object holds key 2262 = 0 and key 2274 = the key-2052 field text, matching
            // the OrderBy in getSpaceInfo.
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2262), 0);
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2274), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2052));
            JArray jarray = new JArray();
            jarray.Add(jobject3);
            jobject2.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2296), jobject3);
            // Both maps are serialized with JObject.ToString() before being set, so the request
            // carries text and not JSON objects.
            request1.setConditionMap(jobject1.ToString());
            request1.setGridMap(jobject2.ToString());
            MinonorRentarenSObject chainDanWei = minonorRentarenSClient.GetChainDanWei(request1);
            Console.WriteLine(chainDanWei.getHeader().getCode());
            Console.WriteLine(chainDanWei.getHeader().getText());
        }

        /// <summary>
        /// Builds exactly the same condition and grid maps as getChainDanwei and differs only in
        /// the client method it calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getChainJSGCZhongBiao()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ChainRequest request1 = new ChainRequest();
            JObject jobject1 = new JObject();
            jobject1.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2240), 10);
            JObject jobject2 = new JObject();
            JObject jobject3 = new JObject();
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2262), 0);
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2274), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2052));
            JArray jarray = new JArray();
            jarray.Add(jobject3);
            jobject2.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2296), jobject3);
            request1.setConditionMap(jobject1.ToString());
            request1.setGridMap(jobject2.ToString());
            MinonorRentarenSObject jsgcZhongBiao = minonorRentarenSClient.getChainJSGCZhongBiao(request1);
            Console.WriteLine(jsgcZhongBiao.getHeader().getCode());
            Console.WriteLine(jsgcZhongBiao.getHeader().getText());
        }

        /// <summary>
        /// Same payload as getChainDanwei, sent through getChainJSGCContract.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getChainJSGCContract()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ChainRequest request1 = new ChainRequest();
            JObject jobject1 = new JObject();
            jobject1.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2240), 10);
            JObject jobject2 = new JObject();
            JObject jobject3 = new JObject();
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2262), 0);
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2274), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2052));
            JArray jarray = new JArray();
            jarray.Add(jobject3);
            jobject2.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2296), jobject3);
            request1.setConditionMap(jobject1.ToString());
            request1.setGridMap(jobject2.ToString());
            MinonorRentarenSObject chainJsgcContract = minonorRentarenSClient.getChainJSGCContract(request1);
            Console.WriteLine(chainJsgcContract.getHeader().getCode());
            Console.WriteLine(chainJsgcContract.getHeader().getText());
        }

        /// <summary>
        /// Same payload as getChainDanwei, sent through getChainZFCGZhongBiao.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getChainZFCGZhongBiao()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ChainRequest request1 = new ChainRequest();
            JObject jobject1 = new JObject();
            jobject1.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2240), 10);
            JObject jobject2 = new JObject();
            JObject jobject3 = new JObject();
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2262), 0);
            jobject3.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2274), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2052));
            JArray jarray = new JArray();
            jarray.Add(jobject3);
            jobject2.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2296), jobject3);
            request1.setConditionMap(jobject1.ToString());
            request1.setGridMap(jobject2.ToString());
            MinonorRentarenSObject chainZfcgZhongBiao = minonorRentarenSClient.getChainZFCGZhongBiao(request1);
            Console.WriteLine(chainZfcgZhongBiao.getHeader().getCode());
            Console.WriteLine(chainZfcgZhongBiao.getHeader().getText());
        }

        /// <summary>
        /// Adds an attachment by file path. The attach code, attach name, credit code and unit type
        /// all take the key-238 text, so all four are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void addSpaceAttach()
        {
            // The key-1836 path is the same one sendApplyForModelTemp uploads.
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(1836);
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            AddSpaceAttachRequest request1 = new AddSpaceAttachRequest();
            request1.setAttachcode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setAttachname(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setFilepath(str);
            request1.setCreditcode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setDanweitype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(238));
            request1.setDatatype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2314));
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.addAttachInfo(request1);
            Console.WriteLine(minonorRentarenSObject.getHeader().getCode());
            Console.WriteLine(minonorRentarenSObject.getHeader().getText());
        }

        /// <summary>
        /// Deletes attachments listed by id. The single id, the credit code, the unit type and the
        /// data type all take the key-2042 text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void delSpaceAttach()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            DelSpaceAttachRequest request1 = new DelSpaceAttachRequest();
            List<string> stringList = new List<string>();
            stringList.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2042));
            request1.setAttachlist(stringList);
            request1.setCreditcode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2042));
            request1.setDanweitype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2042));
            request1.setDatatype(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2042));
            MinonorRentarenSObject minonorRentarenSObject = minonorRentarenSClient.delAttachInfo(request1);
            Console.WriteLine(minonorRentarenSObject.getHeader().getCode());
            Console.WriteLine(minonorRentarenSObject.getHeader().getText());
        }

        /// <summary>
        /// Asks for the source of one field in one table, using the key-2052 field and the key-2320
        /// table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getTracingSource()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            TracingSourceRequest tracingSourceRequest = new TracingSourceRequest();
            tracingSourceRequest.setTargetfield(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2052));
            tracingSourceRequest.setTargettable(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2320));
            MinonorRentarenSObject tracingSource = minonorRentarenSClient.getTracingSource(tracingSourceRequest);
            Console.WriteLine(tracingSource.getHeader().getCode());
            Console.WriteLine(tracingSource.getHeader().getText());
        }

        /// <summary>
        /// Requests an average transaction time over a time range for one area code. The area key
        /// 2454 is the same one getAnnouncement sends as its area code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getAverageJiaoyiTime()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            AverageJiaoyiRequest averageJiaoyiRequest = new AverageJiaoyiRequest();
            // The end time is set before the start time. Each is a separate field, and both are
            // passed as text fetched by key.
            averageJiaoyiRequest.setEndtime(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2370));
            averageJiaoyiRequest.setStarttime(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2412));
            averageJiaoyiRequest.setXiaqucode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2454));
            MinonorRentarenSObject averageJiaoyiTime = minonorRentarenSClient.getAverageJiaoyiTime(averageJiaoyiRequest);
            Console.WriteLine(averageJiaoyiTime.getHeader().getCode());
            Console.WriteLine(averageJiaoyiTime.getHeader().getText());
        }

        /// <summary>
        /// Searches announcements on page 1 with 10 per page, filtered by area, title and platform
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getAnnouncement()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ChainAnnRequest chainAnnRequest = new ChainAnnRequest();
            chainAnnRequest.setAreacode(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2454));
            chainAnnRequest.setGonggaotitle(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2470));
            chainAnnRequest.setPageindex(1);
            chainAnnRequest.setPagesize(10);
            chainAnnRequest.setPlatformcodesearch(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2478));
            // new DateTime() is default(DateTime), the same as DateTime.MinValue, so both
            // publish-time bounds are sent as that minimum value.
            chainAnnRequest.setPublicstarttime(new DateTime());
            chainAnnRequest.setPublicendtime(new DateTime());
            MinonorRentarenSObject tenderAnnQuaInqueryAnn = minonorRentarenSClient.getChainTenderAnnQuaInqueryAnn(chainAnnRequest);
            Console.WriteLine(tenderAnnQuaInqueryAnn.getHeader().getCode());
            Console.WriteLine(tenderAnnQuaInqueryAnn.getHeader().getText());
        }

        /// <summary>
        /// Fetches one announcement's detail by its guid (key 2486) and prints only the header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void getAnnouncementDetail()
        {
            MinonorRentarenSClient minonorRentarenSClient = new MinonorRentarenSClient();
            ChainAnnDetailRequest request1 = new ChainAnnDetailRequest();
            request1.setGonggaoguid(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2486));
            MinonorRentarenSObject tenderAnnQuaInqueryAnnDetail = minonorRentarenSClient.getChainTenderAnnQuaInqueryAnnDetail(request1);
            Console.WriteLine(tenderAnnQuaInqueryAnnDetail.getHeader().getCode());
            Console.WriteLine(tenderAnnQuaInqueryAnnDetail.getHeader().getText());
        }

        /// <summary>
        /// Posts to an endpoint directly with HttpWebRequest instead of using the client. Any
        /// exception, including one from ssotoken, is caught and printed instead of being thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void dopost()
        {
            try
            {
                JObject jobject = new JObject();
                jobject.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2498), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2526));
                jobject.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2550), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2578));
                jobject.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2590), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2608));
                // The body is the key-2624 text followed by the indented JSON of the three
                // properties added above.
                string s = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2624) + jobject.ToString();
                string str = "";
                HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2642));
                httpWebRequest.Method = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2784);
                httpWebRequest.AllowAutoRedirect = true;
                // Timeout is in milliseconds, so 20000 allows 20 seconds for the response.
                httpWebRequest.Timeout = 20000;
                httpWebRequest.ContentType = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2796);
                // There are two auth headers. One comes from TokenUtil.createToken with null
                // params. The other comes from ssotoken(), which makes its own HTTP call
                // before this request is sent, and a failure there lands in the catch below.
                httpWebRequest.Headers.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2866), TokenUtil.createToken(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2900), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2916), (string) null));
                httpWebRequest.Headers.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2942), Class1.ssotoken());
                // Encoding.Default depends on the platform, while the response below is decoded as
                // UTF-8. Both ends must agree on the encoding for non-ASCII text to survive.
                byte[] bytes = Encoding.Default.GetBytes(s);
                // ContentLength must equal the encoded byte count, not the string length, because
                // multi-byte characters make the two differ. It is set before the request stream
                // is opened.
                httpWebRequest.ContentLength = (long) bytes.Length;
                using (Stream requestStream = httpWebRequest.GetRequestStream())
                    requestStream.Write(bytes, 0, bytes.Length);
                // GetResponse throws WebException for error status codes, so a non-success reply
                // ends up in the catch rather than being printed as a body.
                HttpWebResponse response = (HttpWebResponse) httpWebRequest.GetResponse();
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    str = reader.ReadToEnd();
                Console.WriteLine(str);
            }
            catch (Exception ex)
            {
                // Prints the full exception, including the type and stack trace, and the method
                // returns normally.
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Gets a token string by posting the key-3240 body to the key-3498 URL through
        /// HttpClientUtil.postBodyToken. It then parses the response and reads one value two levels
        /// deep.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ssotoken()
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2972), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(2994));
            dictionary.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3070), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3100));
            dictionary.Add(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3176), global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3200));
            string str = global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3240);
            string sourceStr = HttpClientUtil.postBodyToken(global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3498), str);
            // JObject.Parse throws JsonReaderException if the response is not a JSON object, and
            // the exception is not caught in this method.
            JObject jobject1 = JObject.Parse(sourceStr);
            // The key-3618 property is turned back into text and parsed again, so it must itself
            // hold a JSON object. If the property is missing, the indexer returns null and
            // ToString() throws NullReferenceException.
            JObject jobject2 = JObject.Parse(jobject1[global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3618)].ToString());
            // The key-3634 value is returned as text. If that property is missing, it throws
            // NullReferenceException in the same way.
            return jobject2[global::uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.iL317WKwKi(3634)].ToString();
        }

        /// <summary>
        /// Reads a whole file into memory and returns it as Base64; for example, 3 bytes become 4
        /// characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FileToBase64String(string filepath)
        {
            try
            {
                // FileStream(path, FileMode.Open) opens with read-write access, so a missing file
                // or a file that cannot be opened for writing ends up in the catch.
                FileStream fileStream = new FileStream(filepath, FileMode.Open);
                byte[] buffer = new byte[(int) fileStream.Length];
                fileStream.Read(buffer, 0, buffer.Length);
                fileStream.Close();
                return Convert.ToBase64String(buffer);
            }
            catch (Exception ex)
            {
                // On failure, prints the message, blocks until Enter is pressed on the console and
                // then returns an empty string instead of throwing.
                System.Console.Write(ex.Message);
                System.Console.ReadLine();
                return "";
            }
        }

        /// <summary>
        /// Writes decoded Base64 to a new file. FileMode.CreateNew throws IOException if the file
        /// already exists, so an existing file is never overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Base64StringToFile(string base64, string filepath)
        {
            try
            {
                // Decoding comes before the file is created, so invalid Base64 fails with
                // FormatException and leaves no empty file behind.
                byte[] buffer = Convert.FromBase64String(base64);
                FileStream fileStream = new FileStream(filepath, FileMode.CreateNew);
                fileStream.Write(buffer, 0, buffer.Length);
                fileStream.Close();
            }
            catch (Exception ex)
            {
                // Same handling as in FileToBase64String: the message is printed and the method
                // waits for Enter before returning.
                System.Console.Write(ex.Message);
                System.Console.ReadLine();
            }
        }

        /// <summary>
        /// Constructing an instance runs the static bMlws3VzdJacl2Nu call first. Every other member
        /// is static and needs no instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Class1() => uOGQ3I8Ku9iiX1bBDh.vGdBv7GnqH5JSAf2Nu.bMlws3VzdJacl2Nu();
    }
}
