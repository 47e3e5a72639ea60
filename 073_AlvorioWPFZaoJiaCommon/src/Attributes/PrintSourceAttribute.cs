/*
 * Declares metadata that tags fields or properties as print data sources. The constructor fixes
 * four values: a display name, a source name, a source type and a report type. An optional array
 * of available values, an info text and a total condition can also be set as named arguments.
 * Because AllowMultiple is true, one member may carry several of these attributes. Inherited =
 * false means the attributes are not picked up from base-class members.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public partial class PrintSourceAttribute : Attribute
    {
        public static int[] ZTBGC_AVAILABLE;

        public static int[] JSSHGC_AVAILABLE;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsSupport(int value, int czztCode, int gclb)
            => true;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetCzztCode(string czzt)
            => 0;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetGclb(int czztCode, string dwgc)
            => 0;

        private string disName;
        public string DisName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => disName;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => disName = value;
        }

        private string sourceName;
        public string SourceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => sourceName;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => sourceName = value;
        }

        /// <summary>
        /// Stored as a raw integer with no range check here, so any value passed to the constructor
        /// is kept as given.
        /// </summary>
        private int sourceType;
        public int SourceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => sourceType;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => sourceType = value;
        }

        /// <summary>
        /// Also an unchecked integer, set only through the constructor or the public setter.
        /// </summary>
        private int reportType;
        public int ReportType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => reportType;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => reportType = value;
        }

        /// <summary>
        /// Not set by the constructor, so it stays null unless given as a named argument, e.g.
        /// [PrintSource("Name", "Src", 1, 2, Available = new[] { 1, 3 })]. An int array is a valid
        /// attribute argument type.
        /// </summary>
        private int[] available;
        public int[] Available
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => available;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => available = value;
        }

        private string info;
        public string Info
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => info;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => info = value;
        }

        /// <summary>
        /// Like Available and Info, this stays null after construction and is filled only by a
        /// named argument or a later assignment.
        /// </summary>
        private string totalCondition;
        public string TotalCondition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => totalCondition;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => totalCondition = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrintSourceAttribute(string _disName, string _sourceName, int _sourceType, int _reportType)
        {
            DisName = _disName;
            SourceName = _sourceName;
            SourceType = _sourceType;
            ReportType = _reportType;
        }
    }
}
