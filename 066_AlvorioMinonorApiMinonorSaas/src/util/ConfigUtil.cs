/*
 * Looks up a section and key in an ini file, by default MinonorSaasB2G.ini in the application
 * base, via IniUtil.Read.
 */
using System;
using System.IO;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class ConfigUtil
	{
		public static string getConfigValue(string section, string key, string evdebex = "")
		{
			// Resolved from the application base, not the working directory.
			string filePath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "MinonorSaasB2G.ini");
			return getConfigValue(filePath, section, key, evdebex);
		}

		public static string getConfigValue(string filePath, string section, string key, string evdebex = "")
		{
			return IniUtil.Read(section, key, evdebex, filePath);
		}
	}
}
