/*
 * Overrides CA initialisation for the 新疆 region. EMPCAInit first picks a CA instance: it uses the
 * EBUS type and a parameter dictionary when IsEBUSCA holds, and the BZT type otherwise. When that
 * type counts as an EMP CA type, certificates are fetched through a TBFile QR request and the
 * method returns there. Otherwise cbase.CAInit runs. Either path sets IsCAInit and puts
 * context.IsScanCode back to its earlier value unless initialisation succeeded.
 */
using System;
using System.Collections.Generic;
using NorvoBex;
using NorvoBex.TBFile;
using Alvorio.ZTB.QingBiao;

namespace TorveRex.Bizlogic.新疆
{
    public class TBCABase : TorveRex.Bizlogic.global.TBCABase
    {
        public TBCABase() : base() { }

        public override void EMPCAInit()
        {
            // 初始化参数
            bool isScanCode = context.IsScanCode;
            // isScanCode is captured first so that each failing path can restore it, because the
            // successful paths force it to true.
            int empType = context.BasicDB.BZT_CAType;

            if (IsEBUSCA)
            {
                ResetTypeByRecognitionInfo();
                empType = context.BasicDB.EBUS_CAType;
                Dictionary<string, string> CA_params = EBUSCAParams();
                cbase = AlvoRioCA.GetCAInstance(empType, CA_params);
                // The same parameter dictionary is kept on the instance and published through
                // AlvoRioCA.cABase.
                cbase.ExtInfo = CA_params;
                AlvoRioCA.cABase = cbase;
            }
            else
            {
                cbase = AlvoRioCA.GetCAInstance(empType);
            }

            // 如果当前服务端登录方式优先选择鉴权登录和（证书登录或公共事实或预约核验登录），则调用TBFile证书登录接口进行证书获取
            if (context.IsEMPCAType(empType.ToString()))
            {
                Dictionary<string, string> CA_params = CAParamInstance();
                // The QG type requests QR code type 9, and every other EMP type gets 8.
                if (context.QGCAType == empType.ToString())
                {
                    CA_params["QrCodeType"] = "9";
                }
                else
                {
                    CA_params["QrCodeType"] = "8";
                }

                TBFileCAContext TB_File_Context = TBFileCAContext.getInstance(CA_params);

                // 注:预约核验必须证书绑定了机构，并且挂接了om_trainperson_task_ref表任务完成后，此处可以获取到证书，获取不到则无法完成预约核验
                if (context.QGCAType.Equals(empType.ToString()))
                {
                    TB_File_Context.body.qrinfo.signatureobjects.Add(new SignBean() { oid = "", org = "MQ==" });
                }

                TB_File_Context.body.qrinfo.des = "获取证书信息";
                
                // 鉴权相关 mantis:0024525  鉴权接口需要下发 appName和appUrl
                TB_File_Context.AppName = context.BasicDB.BZT_AppName;
                TB_File_Context.AppUrl = context.BasicDB.BZT_AppUrl;

                // Success marks CA as initialised and forces scan-code mode. Failure also clears
                // IsCertInit, which the CAInit path below never touches.
                if (cbase.ProcessTBFileRequest(TB_File_Context).IsGood)
                {
                    // 解决切换CA制作类型后 调用的接口获取不到证书，导致证书登录失败问题
                    context.IsScanCode = true;
                    IsCAInit = 1;
                    return;
                }
                else
                {
                    context.IsScanCode = isScanCode;
                    IsCAInit = 0;
                    IsCertInit = 0;
                    return;
                }
            }
           
            // 根据制作类型获取CA实例
            if (!IsEBUSCA)
            {
                // A non-EBUS instance was created from BZT_CAType, but CAInit receives Bid_CAType.
                // An EBUS instance keeps the EBUS type.
                empType = context.BasicDB.Bid_CAType;
            }
           
            IsCAInit = cbase.CAInit(empType);
            if (IsCAInit == 1)
            {
                context.IsScanCode = true;
            }
            else
            {
                context.IsScanCode = isScanCode;
            }

            return;
        }
    }
}
