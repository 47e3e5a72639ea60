/*
 * Defines a DbProviderFactory subclass whose only instance is the public static Instance field,
 * created at the end of the static constructor; the private constructor keeps other code from
 * making more. Each Create override returns null, and the static constructor calls
 * Bootstrapper.StartupGuard.xhd plus helpers that do nothing or return true.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace System.Data.SQLite
{
    public class SQLiteFactory : DbProviderFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SQLiteFactory()
        {
        }

        /// <summary>
        /// Returns null, as does every other Create override below, so code using this factory has
        /// to check each result before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbCommand CreateCommand()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbCommandBuilder CreateCommandBuilder()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbConnection CreateConnection()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbDataAdapter CreateDataAdapter()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DbParameter CreateParameter()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SQLiteFactory()
        {
            Bootstrapper.StartupGuard.xhd();
            // IsAvailable returns true, so this branch runs Initialize and then Reset, both empty.
            // IsConnected is reached only when IsAvailable gives false.
            if (IsAvailable())
            {
                Initialize();
                Reset();
            }
            else
            {
                IsConnected();
            }
            // Assigned last, so Instance is still null during the calls above. Outside code first
            // sees it after the static constructor finishes.
            Instance = new SQLiteFactory();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Reset()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Track(object value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAvailable()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsConnected()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        public static readonly SQLiteFactory Instance;
    }
}
