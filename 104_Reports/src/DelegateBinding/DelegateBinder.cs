namespace DelegateBinding
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Fills static delegate fields from metadata tokens at run time.
    /// </summary>
    internal partial class DelegateBinder
    {
        internal static Module assemblyModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateBinder()
        {
            assemblyModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typemdt)
        {
            // 0x02000000 is the TypeEvdebex table prefix, so typemdt is a row number in that table.
            Type type = assemblyModule.ResolveType(0x2000000 + typemdt);
            foreach (FieldInfo info in type.GetFields())
            {
                // Each field's token row is reused as a MethodEvdebex row (prefix 0x06000000). The
                // field and method tables must line up row for row, or the resolve or the cast
                // fails.
                MethodInfo info2 = (MethodInfo) assemblyModule.ResolveMethod(info.MetadataToken + 0x6000000);
                info.SetValue(null, Delegate.CreateDelegate(type, info2));
            }
        }

        internal delegate void ObjectHandler(object o);
    }
}
