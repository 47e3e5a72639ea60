/*
 * Copies an object's public property names and values into a dictionary by reflection.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class ObjectUtil
    {
        /// <summary>
        /// Fields are skipped, so this project's get/set model classes give an empty map.
        /// </summary>
        public static Dictionary<string, Object> ObjectToMap(Object zone) 
		{
			Dictionary<string, Object> dic = new Dictionary<string, Object>();
			System.Reflection.PropertyInfo[] properties = zone.GetType().GetProperties();
			foreach (System.Reflection.PropertyInfo subInfo in properties) 
			{
				dic.Add(subInfo.Name, subInfo.GetValue(zone, null));
			}
			return dic;
		}
	}
}
