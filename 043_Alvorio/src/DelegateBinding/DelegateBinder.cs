using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Core;

namespace DelegateBinding
{
	internal class DelegateBinder
	{
		internal static Module ManifestModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindDelegateFields(int typemdt)
		{
			// 0x02000000 is the TypeEvdebex table prefix, so typemdt is a row index and not a full
			// token.
			Type delegateType = ManifestModule.ResolveType(0x02000000 + typemdt);
			foreach (FieldInfo field in delegateType.GetFields())
			{
				// Each field's token is offset to find its method. That method must fit
				// delegateType, or CreateDelegate throws.
				MethodInfo method = (MethodInfo)ManifestModule.ResolveMethod(field.MetadataToken + 0x06000000);
				// A null target means the fields are static.
				field.SetValue(null, Delegate.CreateDelegate(delegateType, method));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateBinder()
		{
			Bootstrap.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateBinder()
		{
			Bootstrap.Initialize();
			// The module is cached once here and then used for every later token lookup.
			ManifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
		}

		internal delegate void ObjectHandler(object o);
	}
}
