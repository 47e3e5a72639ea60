/*
 * Submits an image file to the Minonor SaaS client's YSHJ negative check and collects the list of
 * results. ZBFileNegativeRequest sends the file under a new GUID. Once the service accepts it, the
 * method polls GetTBFileCheckResult with that GUID until a result arrives or two minutes pass. In
 * both calls a header code of "1" means success, and exceptions are logged and rethrown. The
 * static method sends one fixed request and prints the reply to the console.
 */
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TorveRex.Bizlogic.Common
{
    public class RejectBidderCheck
    {

        /// <summary>
        /// Sends a request built from a hard-coded path and row GUID; it returns nothing and only
        /// writes the header code and text to the console.
        /// </summary>
        public static void sendApplyForNegative_YSHJ()
        {
            MinonorRentarenSClient client = new MinonorRentarenSClient();

            NegativeRequest request = new NegativeRequest();
            string filePath = @"C:\Users\user01\Desktop\报名申请表.jpg";
            request.setDatarowguid("758C0466-E8AE-11E9-86AA-005056AF0A2F");
            request.setFilename("报名申请表.jpg");
            request.setFiletype(".jpg");
            request.setIndustrytype("建设工程");
            request.setFilepath(filePath);
            MinonorRentarenSObject response = client.checkYSHJNegative(request);
            Console.WriteLine(response.getHeader().getCode());
            Console.WriteLine(response.getHeader().getText());
        }


        /// <summary>
        /// ZB黑白灰名单提交申请
        /// </summary>
        /// <param name="FilePath">报名申请表Path</param>
        /// <param name="Applyguid">返回申请GUID</param>
        /// <returns>返回是否申请成功</returns>
        public bool ZBFileNegativeRequest(string XMType, string FilePath, out List<NegativeYSHJObject> NegativeObject_YSHJ, out string Applyguid)
        {
            // The out values start empty, so a rejected submission returns false with an empty
            // GUID and a null list.
            Applyguid = "";
            NegativeObject_YSHJ = null;
            try
            {
                string datarowguid = Guid.NewGuid().ToString();
                var indType = "建设工程";
                // The three known project types pass through unchanged; any other value, including
                // null, falls back to the first one.
                switch (XMType)
                {
                    case "建设工程":
                        indType = "建设工程";
                        break;
                    case "政府采购":
                        indType = "政府采购";
                        break;
                    case "土地矿业":
                        indType = "土地矿业";
                        break;
                    default:
                        indType = "建设工程";
                        break;
                }
               
                NegativeRequest RPrequest = new NegativeRequest();
                RPrequest.setDatarowguid(datarowguid);
                RPrequest.setFilename(Path.GetFileName(FilePath));
                // The file type is always sent as .jpg, whatever the file's real extension is.
                RPrequest.setFiletype(".jpg");
                RPrequest.setIndustrytype(indType);
                RPrequest.setFilepath(FilePath);

                MinonorRentarenSClient client = new MinonorRentarenSClient();
                MinonorRentarenSObject Response_Post = client.checkYSHJNegative(RPrequest);
                Golobal.Log.Info("招标文件黑白灰名单审查提交申请:" + Response_Post.getHeader().getText());

                if (Response_Post.getHeader().getCode().Equals("1"))
                {
                    // Set as soon as the service accepts the request, so the caller gets the GUID
                    // even when polling times out and false is returned.
                    Applyguid = datarowguid;

                    var stopwatch = new Stopwatch();
                    stopwatch.Start();
                    //获取审查结果
                    bool getres = false;
                    // Checks the elapsed time before each try and sleeps 10 s after a miss. This
                    // gives about twelve tries, near 0, 10, ..., 110 s, before the 120 s limit
                    // ends the loop; slow calls mean fewer tries.
                    while (stopwatch.ElapsedMilliseconds < 120000)
                    {
                        getres = GetTBFileCheckResult(Applyguid, out NegativeObject_YSHJ);
                        if (getres)
                        {
                            break;
                        }
                        Thread.Sleep(10000);
                    }
                    stopwatch.Stop();

                    if (getres)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so callers see the failure rather
                // than a false result.
                Golobal.Log.Error("招标文件黑白灰名单查验异常：", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Asks once for the result list of the given GUID. It returns true with the service's list
        /// when the header code is "1", and false with a null list otherwise. Errors are logged and
        /// rethrown, which ends the polling loop in ZBFileNegativeRequest.
        /// </summary>
        private bool GetTBFileCheckResult(string Applyguid, out List<NegativeYSHJObject> zBFileNegativeObject)
        {
            zBFileNegativeObject = null;
            try
            {
                NegativeRequest RGrequest = new NegativeRequest();
                RGrequest.setDatarowguid(Applyguid);

                MinonorRentarenSClient client = new MinonorRentarenSClient();
                MinonorRentarenSObject Response_Get = client.getYSHJNegativeList(RGrequest);
                Golobal.Log.Info("获取招标文件黑白灰名单审查结果:" + Response_Get.getHeader().getText());

                if (Response_Get.getHeader().getCode().Equals("1"))
                {
                    zBFileNegativeObject = Response_Get.getNegativeYSHJlst();
                    // Logs each entry's number; the list is handed out exactly as the service
                    // returned it.
                    foreach(var item in zBFileNegativeObject)
                    {
                        Golobal.Log.Info("获取招标文件黑白灰名单审查结果:" +item.getNegativeno());
                    }
                    
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("获取黑白灰名单相关信息异常：", ex);
                throw ex;
            }
        }
    }
}
