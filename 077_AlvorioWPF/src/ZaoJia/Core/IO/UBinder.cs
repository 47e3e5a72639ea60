/*
 * Supplies a serialization binder whose type lookup and helper lookups each return null.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace Alvorio.WPF.ZaoJia.Core.IO
{
	public class UBinder : SerializationBinder
	{
		/// <summary>
		/// Returning null resolves no type here and leaves the choice of type to the formatter.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			return null;
		}

		public Assembly findassembly(AssemblyName assemblyName)
		{
			return null;
		}

		public Type findtype(Assembly assmbly, string typeName, bool isigore)
		{
			return null;
		}
	}
}
