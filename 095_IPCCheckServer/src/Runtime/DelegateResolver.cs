/*
 * Fills the static fields of a type with delegates built from the running assembly's own metadata.
 * ResolveDelegates takes a type number and resolves that type, then pairs each of its public
 * fields with a method whose token is derived from the field's own token.
 */
using System;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace IPCCheckServer.Runtime{
	internal class DelegateResolver {
		internal static Module module;

		internal delegate void ObjectHandler(object o);

		[MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateResolver()
        {
            module = typeof(DelegateResolver).Assembly.ManifestModule;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResolveDelegates(int typemdt)
        {
            // The number is offset by a fixed constant to form the metadata token passed to
            // ResolveType.
            Type type = module.ResolveType(33554432 + typemdt);
			System.Reflection.FieldInfo[] fields =type.GetFields();
			foreach (FieldInfo fieldInfo in fields)
			{
				MethodInfo methodInfo = (MethodInfo)module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				// Each delegate has the resolved type itself as its delegate type and no target,
				// and it is stored in the static field.
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}
	}
}
