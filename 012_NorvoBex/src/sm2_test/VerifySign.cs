namespace sm2_test
{
	/// <summary>
	/// 验证签名结果
	/// </summary>
	class VerifySign
	{
		/// <summary>
		/// 验签状态 握手验签SUCCESS签发时间验签SUCCESSCRL验证SUCCESS
		/// </summary>
		private string _status;
		/// <summary>
		/// 验签状态 握手验签SUCCESS签发时间验签SUCCESSCRL验证SUCCESS
		/// </summary>
		public string status
		{
			// Holds the raw status text as set, with no parsing or checking; per the existing note
			// a fully passed check reads as the handshake, issue-time and CRL results run
			// together.
			get { return _status; }
			set { this._status = value; }
		}
		/// <summary>
		/// 证书DN
		/// </summary>
		private string _certDN;
		/// <summary>
		/// 证书DN
		/// </summary>
		public string certDN
		{
			get { return _certDN; }
			set { this._certDN = value; }
		}
		/// <summary>
		/// 证书到期日期
		/// </summary>
		private string _termValidityAfterDate;
		/// <summary>
		/// 证书到期日期
		/// </summary>
		public string termValidityAfterDate
		{
			// Expiry is stored as unparsed text, so any date comparison needs the caller to parse
			// it first.
			get { return _termValidityAfterDate; }
			set { this._termValidityAfterDate = value; }
		}
		/// <summary>
		/// 错误码  当验签失败时有值 7001证书不合法 7002证书已过期  3009证书已吊销 10305 该证书不具备签名认证用途
		/// </summary>
		private string _error;
		/// <summary>
		/// 错误码  当验签失败时有值 7001证书不合法 7002证书已过期  3009证书已吊销 10305 该证书不具备签名认证用途
		/// </summary>
		public string error
		{
			// Set only when a check fails; codes are kept as strings, so compare against "7001",
			// "7002", "3009" or "10305" as text.
			get { return _error; }
			set { this._error = value; }
		}
	}
}
