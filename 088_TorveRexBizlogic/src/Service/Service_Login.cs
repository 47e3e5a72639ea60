/*
 * Logs in with the caller's mobile token and code, adds the current user's client details, and
 * turns the reply into the public loginEntity. Do first runs the base Do, sends the request
 * through GetUserArea, and copies the reply's fields into the entity. Callers read loginEntity
 * after Do returns. Do returns true only when the reply holds a non-empty value under its first
 * looked-up key.
 */
namespace TorveRex.Bizlogic.Service
{
	using TorveRex.Bizlogic.EntityPro;
	using TorveRex.Bizlogic.Service;
	using System;
	using System.Collections.Generic;

	public class Service_Login : Service_Base
	{

		public LoginEntity loginEntity
		{
			get;
			private set;
		}

		public Service_Login(Dictionary<string, object> arguments) : base(arguments)
		{
			// The entity is created here, so loginEntity is never null, even if Do fails before
			// filling any field.
			this.loginEntity = new LoginEntity();
		}

		protected override bool Do()
		{
			bool flag;
			base.Do();
			try
			{
				// Missing "mobileToken" or "mobilecode" arguments throw KeyNotFoundException,
				// which the catch below turns into a failed login; verifyCode is always sent
				// empty.
				Dictionary<string, string> strs = new Dictionary<string, string>()
				{
					{ "mobileToken", Convert.ToString(this._arguments["mobileToken"]) },
					{ "mobilecode", Convert.ToString(this._arguments["mobilecode"]) },
					{ "clientIp", AdvanceTBGlobalInfo.gUser.IP },
					{ "clientArea", AdvanceTBGlobalInfo.gUser.IPAreaName },
					{ "clientOSVersion", AdvanceTBGlobalInfo.gUser.OSVersion },
					{ "clientSoftwareVersion", AdvanceTBGlobalInfo.gUser.SoftwareVersion },
					{ "verifyCode", "" },
					{ "clientType", AdvanceTBGlobalInfo.gUser.LoginType },
					{ "clientNetCard", AdvanceTBGlobalInfo.gUser.Mac }
				};
				Dictionary<string, object> userArea = base.GetUserArea(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38242), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38254), strs);
				// An empty reply only sets a message when the base class recorded no
				// _exceptionInfo, so the entity is left untouched when that text already describes
				// the failure.
				if (userArea.Count <= 0)
				{
					if (string.IsNullOrEmpty(this._exceptionInfo))
					{
						this.loginEntity.IfLoginSuccess = false;
						this.loginEntity.ErrorMsg = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38358);
					}
					flag = false;
				}
				else if (!string.IsNullOrEmpty(userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38276)].ToString()))
				{
					this.loginEntity.UserGuid = userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38276)].ToString();
					this.loginEntity.CompanyName = (!userArea.ContainsKey(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38296)) || string.IsNullOrEmpty(userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38296)].ToString()) ? "" : userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38296)].ToString());
					// When the reply has no user name, the mobile token argument is used as the
					// name.
					this.loginEntity.UserName = (userArea.ContainsKey(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8846)) ? userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8846)].ToString() : Convert.ToString(this._arguments["mobileToken"]));
					this.loginEntity.UserPhone = (userArea.ContainsKey(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38320)) ? userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38320)].ToString() : "");
					this.loginEntity.HeadPicUrl = (!userArea.ContainsKey(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38334)) ? "" : userArea[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38334)].ToString());
					this.loginEntity.IfLoginSuccess = true;
					flag = true;
				}
				else
				{
					// A reply whose first value is empty fails without setting IfLoginSuccess or
					// ErrorMsg.
					flag = false;
				}
			}
			catch (Exception exception)
			{
				Golobal.Log.Error(string.Concat(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38380), exception.Message, Environment.NewLine, exception.StackTrace));
				this.loginEntity.IfLoginSuccess = false;
				// If the exception text contains either marker string, the markers are removed and
				// the rest is shown to the user; otherwise a fixed message replaces it.
				if (!exception.Message.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38394)) && !exception.Message.Contains(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(34598)))
				{
					this.loginEntity.ErrorMsg = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38420);
				}
				else
				{
					this.loginEntity.ErrorMsg = exception.Message.Replace(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(38394), "").Replace(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(34598), "");
				}
				flag = false;
			}
			return flag;
		}
	}
}
