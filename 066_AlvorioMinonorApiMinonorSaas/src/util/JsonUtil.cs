/*
 * Wraps Json.NET to turn objects into JSON and JSON into lists or typed objects with a chosen
 * DateTime format, and reads JObject fields as strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class JsonUtil
	{
		public static string objectToJson(object obj)
		{
			// The default format writes a DateTime as 17 digits: four for the year, two each for
			// month, day, hour, minute and second, and three for milliseconds.
			return objectToJson(obj, "yyyyMMddHHmmssfff");
		}

		public static string objectToJson(object obj, string dateFormat)
		{
			IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
			dateTimeConverter.DateTimeFormat = dateFormat;
			// Formatting.None yields compact output with no line breaks or indentation.
			return JsonConvert.SerializeObject(obj, Formatting.None, dateTimeConverter);
		}

		public static List<X> jsonToList<X>(string jsonString, string dateFormat)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
			dateTimeConverter.DateTimeFormat = dateFormat;
			settings.Converters.Add(dateTimeConverter);
			return JsonConvert.DeserializeObject<List<X>>(jsonString, settings);
		}

		/// <summary>
		/// Uses Json.NET's default date handling, unlike the other readers.
		/// </summary>
		public static T jsonToObject<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value);
		}

		public static T jsonToObject1<T>(string value, string dateFormat)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			IsoDateTimeConverter dateTimeConverter = new IsoDateTimeConverter();
			dateTimeConverter.DateTimeFormat = dateFormat;
			settings.Converters.Add(dateTimeConverter);
			return JsonConvert.DeserializeObject<T>(value, settings);
		}

		/// <summary>
		/// Returns empty for a null object, a missing key, or text that is empty or spelled null,
		/// NULL or Null.
		/// </summary>
		public static string getString(JObject json, string key)
		{
			if (json == null)
				return "";
			if (json?[key] == null)
				return "";
			object value = json[key];
			if (value == null)
				return "";
			string strValue = value.ToString();
			if ("".Equals(strValue) || "null".Equals(strValue) || "NULL".Equals(strValue) || "Null".Equals(strValue))
				return "";
			return strValue;
		}
	}
}
