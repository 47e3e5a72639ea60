/*
 * Turns metadata tokens into runtime type and field handles, always resolved against the first
 * module of this class's own assembly.
 */
namespace MetadataHandles {
    using System;

    internal class TokenResolver
    {
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
            => moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        internal static RuntimeFieldHandle GetFieldHandleFromToken(int token)
            => moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        /// <summary>
        /// Set before either resolver first runs; tokens are read as this module's, so they must
        /// come from it.
        /// </summary>
        internal static ModuleHandle moduleHandle = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
