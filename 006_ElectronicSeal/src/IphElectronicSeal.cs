namespace ElectronicSeal
{
    /// <summary>
    /// Written from its implementer phElectronicSeal (both halves): the calls the seal component offers its host.
    /// </summary>
    public interface IphElectronicSeal
    {
        string SOF_VerifySeal(string i_systemCode, string i_authCode, int i_businessType, string i_fileName, string i_serverurl);
        string SOF_GetLoginQR(string i_systemCode, string i_authCode, string i_businessType, string i_serverurl);
        string SOF_UserLogin(string i_systemCode, string i_authCode, string i_businessType, string i_serverurl);
        string SOF_GetLoginQRResponse(string i_systemCode, string i_authCode, string i_businessType, string i_qrid, string i_serverurl);
        string SOF_GetSealNum(string i_systemCode, string i_authCode, string i_sealfilePath);
        string SOF_GetPdfImg(string i_systemCode, string i_authCode, string i_sealfilePath, string sealtype);
    }
}
