/*
 * Declares P/Invoke bindings into a 32-bit native library, plus managed wrapper signatures and
 * shared static state for a card reader. The native entry points cover reader enumeration, open,
 * close, control, directory change, PIN verification and command execution. Most of these come in
 * a plain form and a "_Net" form, and there are crypto helpers for verification, triple DES,
 * signing, RSA and digests. Reader state travels as a ReaderContext passed by reference, so the
 * native side reads it and writes results back into the caller's copy. RsaBlock and SignBlock
 * carry key material, and CommandRecord pairs a context with a fixed payload buffer and tags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CardReader.Native
{
	/// <summary>
	/// All members are static, so every caller shares the same field values, command list and
	/// active context.
	/// </summary>
	internal class CardReaderNative
	{
		/// <summary>
		/// The context array is marshaled as a native pointer with Out semantics, so the native
		/// side fills elements of a caller-allocated array. p1 is passed by reference so the native
		/// side can both read and update it. Each element's embedded arrays must already match
		/// their SizeConst lengths.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Enum")]
		private static extern uint NativeEnum([MarshalAs(UnmanagedType.LPArray), Out] CardReaderNative.ReaderContext[] p0, ref uint p1);

		/// <summary>
		/// Passing the context by ref makes the marshaler copy it in and back out, so fields such
		/// as Handle that the native side sets are visible to the caller after the call.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Open")]
		private static extern uint NativeOpen(ref CardReaderNative.ReaderContext p0);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Close")]
		private static extern uint NativeClose(ref CardReaderNative.ReaderContext p0);

		/// <summary>
		/// p2 and p4 are byte arrays whose sizes travel separately in p3 and p5. p6 comes back by
		/// reference. A byte[] is pinned during the call, so native writes into p4 land directly in
		/// the managed array.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Control")]
		private static extern uint NativeControl(ref CardReaderNative.ReaderContext p0, uint p1, byte[] p2, uint p3, byte[] p4, uint p5, ref uint p6);

		/// <summary>
		/// No CharSet is given on this import, so the string is marshaled with the DllImport
		/// default rather than the Auto setting used on the structs.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4ChangeDir")]
		private static extern uint NativeChangeDir(ref CardReaderNative.ReaderContext p0, string p1);

		/// <summary>
		/// The PIN goes in as raw bytes with its length in p2. p3 is a further plain numeric
		/// argument.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4VerifyPin")]
		private static extern uint NativeVerifyPin(ref CardReaderNative.ReaderContext p0, byte[] p1, uint p2, uint p3);

		/// <summary>
		/// Combines a string argument with input and output buffers in the same layout as
		/// NativeControl: p3 and p5 are lengths and p6 is updated by reference.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Execute")]
		private static extern uint NativeExecute(ref CardReaderNative.ReaderContext p0, string p1, byte[] p2, uint p3, byte[] p4, uint p5, ref uint p6);

		/// <summary>
		/// This import and NativeSetTimeOut take no ReaderContext, so they do not depend on an
		/// opened reader.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4SetIniPath_Net")]
		private static extern uint NativeSetIniPath(string p0);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4SetTimeOut_Net")]
		private static extern uint NativeSetTimeOut(int p0);

		/// <summary>
		/// The _Net entry points have the same signatures as the plain ones, so a caller can switch
		/// between families without changing arguments. There is no _Net form of the directory
		/// change.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Enum_Net")]
		private static extern uint NativeEnumNet([MarshalAs(UnmanagedType.LPArray), Out] CardReaderNative.ReaderContext[] p0, ref uint p1);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Open_Net")]
		private static extern uint NativeOpenNet(ref CardReaderNative.ReaderContext p0);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Close_Net")]
		private static extern uint NativeCloseNet(ref CardReaderNative.ReaderContext p0);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Control_Net")]
		private static extern uint NativeControlNet(ref CardReaderNative.ReaderContext p0, uint p1, byte[] p2, uint p3, byte[] p4, uint p5, ref uint p6);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4VerifyPin_Net")]
		private static extern uint NativeVerifyPinNet(ref CardReaderNative.ReaderContext p0, byte[] p1, uint p2, uint p3);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPS4Execute_Net")]
		private static extern uint NativeExecuteNet(ref CardReaderNative.ReaderContext p0, string p1, byte[] p2, uint p3, byte[] p4, uint p5, ref uint p6);

		/// <summary>
		/// The RsaBlock is passed by ref, so its two 128-byte arrays must be allocated at exactly
		/// that length before the call, or marshaling fails.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPVerify")]
		private static extern uint NativeVerify(int p0, byte[] p1, uint p2, byte[] p3, uint p4, ref CardReaderNative.RsaBlock p5);

		/// <summary>
		/// None of the three byte arrays has a length argument beside it. The only other inputs are
		/// the int values p1 and p4.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPTDES")]
		private static extern uint NativeTripleDes(byte[] p0, int p1, byte[] p2, byte[] p3, int p4);

		/// <summary>
		/// p4 is updated by reference alongside the output buffer p3. The SignBlock is marshaled in
		/// and out as a 708-byte sequential record.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPSign")]
		private static extern uint NativeSign(int p0, byte[] p1, uint p2, byte[] p3, ref uint p4, ref CardReaderNative.SignBlock p5);

		/// <summary>
		/// Decrypts with a SignBlock, while the public-key encrypt below uses an RsaBlock. In both,
		/// p1 is updated by reference for the output buffer p0.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPRSAPrivateDecrypt")]
		private static extern uint NativeRsaPrivateDecrypt(byte[] p0, ref uint p1, byte[] p2, uint p3, ref CardReaderNative.SignBlock p4);

		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPRSAPublicEncrypt")]
		private static extern uint NativeRsaPublicEncrypt(byte[] p0, ref uint p1, byte[] p2, uint p3, ref CardReaderNative.RsaBlock p4);

		/// <summary>
		/// This is the only import declared public, so code outside the class can call the native
		/// digest directly.
		/// </summary>
		[DllImport("EP_WPF_ZJ_NET_32.dll", EntryPoint = "EPDigest")]
		public static extern uint EPDigest(int p0, byte[] p1, uint p2, byte[] p3, ref uint p4);

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint EnumerateReaders([MarshalAs(UnmanagedType.LPArray), Out] CardReaderNative.ReaderContext[] a, ref uint b)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint OpenReader(ref CardReaderNative.ReaderContext a, bool b = true)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint SelectReader(ref CardReaderNative.ReaderContext a, int b)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ControlReader(ref CardReaderNative.ReaderContext a, uint b, object c, uint e, object g, uint h, ref uint i)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ControlReaderNet(ref CardReaderNative.ReaderContext a, uint b, object c, uint e, object g, uint h, ref uint i)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ChangeDirectory(ref CardReaderNative.ReaderContext a, object b)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint VerifyPin(ref CardReaderNative.ReaderContext a, object b, uint c, uint e)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ExecuteCommand(ref CardReaderNative.ReaderContext a, object b, object c, uint e, object g, uint h, ref uint i)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ExecuteCommandNet(ref CardReaderNative.ReaderContext a, object b, object c, uint e, object g, uint h, ref uint i)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLastErrorText(bool a = true)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool TryGetReaderInfo(CardReaderNative.ReaderContext a, ref string b)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckReader(CardReaderNative.ReaderContext a)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long ReadCardData(object a, ref byte[] b)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] EncodeToBytes(object a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsSameValue(object a, object b)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckValue(object a)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckObject(object a)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReleaseObject(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ComputeReaderCode(ref CardReaderNative.ReaderContext a, bool b = true)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static uint ToStatusCode(int a)
		{
			return 0U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetCommandTimeout(int a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void dTimer_Tick(object sender, object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsTimerRunning()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] ReadSector(object a, CardReaderNative.ReaderContext b, ref long c)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] ReadSectorFirst(object a, object b, ref long c, object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] ReadSectorSecond(object a, object b, ref long c, object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ReadSectorPublic(object a, object b, ref long c, object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long GetCardNumber(object a, ref string b)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long GetCardName(object a, ref string b)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static long ReadBlock(byte a, byte b, ref byte[] c)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long GetVersion(ref string a)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static long WriteBlock(byte a, byte b, object c)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long GetStatusCode(object a)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static short EncodeShort(byte a, byte b)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] DecodeShort(short a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static CardReaderNative.RsaBlock BuildRsaBlock(object a)
		{
			return default(CardReaderNative.RsaBlock);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToText(object a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsWithinRange(object a, object b, object c)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] ToByteRange(object a, int b, int c)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CardReaderNative()
		{
			// These are plain static fields, not const or readonly, so any code can overwrite them
			// at runtime and later readers will see the new value.
			Code4 = 4U;
			Code8 = 8U;
			Code40 = 40U;
			Code37 = 37U;
			Code38 = 38U;
			Code39 = 39U;
			Code41 = 41U;
			Code42 = 42U;
			Code32 = 32U;
			Code33 = 33U;
			Code34 = 34U;
			// Several fields share one value: CodeZeroA, CodeZeroB, CodeZeroC and CodeZeroD are
			// all 0, Code8 and Code8B are both 8, and Code4 and Code4B are both 4. Comparing
			// fields by value cannot tell them apart.
			CodeZeroA = 0U;
			Code128 = 128U;
			Code192 = 192U;
			CodeZeroB = 0U;
			CodeOne = 1U;
			CodeTwo = 2U;
			Code161 = 161U;
			Code162 = 162U;
			Code163 = 163U;
			Code6 = 6U;
			Code7 = 7U;
			Code8B = 8U;
			Code9 = 9U;
			Code165 = 165U;
			Code166 = 166U;
			Code167 = 167U;
			Code168 = 168U;
			Code171 = 171U;
			Code172 = 172U;
			Code173 = 173U;
			CodeZeroC = 0U;
			Code256 = 256U;
			Code8192 = 8192U;
			CodeZeroD = 0U;
			Code770 = 770U;
			CodeOneB = 1U;
			CodeTwoB = 2U;
			Code3 = 3U;
			Code4B = 4U;
			Code5 = 5U;
			Code6B = 6U;
			Code17 = 17U;
			Code18 = 18U;
			Code19 = 19U;
			Code20 = 20U;
			Code32B = 32U;
			Code33B = 33U;
			Code27265 = 27265U;
			Code27266 = 27266U;
			Code27010 = 27010U;
			Code26881 = 26881U;
			Code27264 = 27264U;
			Code27268 = 27268U;
			Code27392 = 27392U;
			Code27011 = 27011U;
			Code27009 = 27009U;
			Code37891 = 37891U;
			Code27013 = 27013U;
			Code37635 = 37635U;
			// Code26368 is the only code field typed int. Mixing it with the uint codes in
			// arithmetic promotes the expression to long.
			Code26368 = 26368;
			Code65536 = 65536U;
			Code131072 = 131072U;
			Code262144 = 262144U;
			Code524288 = 524288U;
			Code1048576 = 1048576U;
			Code2097152 = 2097152U;
			CodeMaxValue = uint.MaxValue;
			// The text comes from a call on the bootstrapper with a numeric argument and is stored
			// untyped as object, so readers must cast it.
			ResourceTextOne = Bootstrapper.StartupGuard.xgt(9598);
			ResourceTextTwo = Bootstrapper.StartupGuard.xgt(9618);
			// KeyBuffer is declared as object while holding an 8-byte array, so a cast to byte[]
			// is needed before indexing.
			KeyBuffer = new byte[8];
			ResourceTextThree = Bootstrapper.StartupGuard.xgt(9630);
			// Starts empty, and being public and static, it is shared by all callers.
			CommandList = new List<CardReaderNative.CommandRecord>();
		}

		public static uint Code4;

		public static uint Code8;

		public static uint Code40;

		public static uint Code37;

		public static uint Code38;

		public static uint Code39;

		public static uint Code41;

		public static uint Code42;

		public static uint Code32;

		public static uint Code33;

		public static uint Code34;

		public static uint CodeZeroA;

		public static uint Code128;

		public static uint Code192;

		public static uint CodeZeroB;

		public static uint CodeOne;

		public static uint CodeTwo;

		public static uint Code161;

		public static uint Code162;

		public static uint Code163;

		public static uint Code6;

		public static uint Code7;

		public static uint Code8B;

		public static uint Code9;

		public static uint Code165;

		public static uint Code166;

		public static uint Code167;

		public static uint Code168;

		public static uint Code171;

		public static uint Code172;

		public static uint Code173;

		public static uint CodeZeroC;

		public static uint Code256;

		public static uint Code8192;

		public static uint CodeZeroD;

		public static uint Code770;

		public static uint CodeOneB;

		public static uint CodeTwoB;

		public static uint Code3;

		public static uint Code4B;

		public static uint Code5;

		public static uint Code6B;

		public static uint Code17;

		public static uint Code18;

		public static uint Code19;

		public static uint Code20;

		public static uint Code32B;

		public static uint Code33B;

		public static uint Code27265;

		public static uint Code27266;

		public static uint Code27010;

		public static uint Code26881;

		public static uint Code27264;

		public static uint Code27268;

		public static uint Code27392;

		public static uint Code27011;

		public static uint Code27009;

		public static uint Code37891;

		public static uint Code27013;

		public static uint Code37635;

		public static int Code26368;

		public static uint Code65536;

		public static uint Code131072;

		public static uint Code262144;

		public static uint Code524288;

		public static uint Code1048576;

		public static uint Code2097152;

		public static uint CodeMaxValue;

		private static object ResourceTextOne;

		private static object ResourceTextTwo;

		private static object KeyBuffer;

		public static object ResourceTextThree;

		/// <summary>
		/// SpareValue is not assigned in the static constructor, so it holds null until some code
		/// sets it.
		/// </summary>
		public static object SpareValue;

		/// <summary>
		/// Each list entry maps integer keys to contexts. The field is not initialized here, so it
		/// is null until assigned.
		/// </summary>
		private static List<Dictionary<int, CardReaderNative.ReaderContext>> ContextCache;

		public static List<CardReaderNative.CommandRecord> CommandList;

		/// <summary>
		/// As a struct field it starts zeroed, with its array fields null, until something assigns
		/// a full context.
		/// </summary>
		public static CardReaderNative.ReaderContext ActiveContext;

		/// <summary>
		/// Sequential layout fixes the field order the native side sees. In a 32-bit process the
		/// struct marshals to 92 bytes: 4 + 4 + 4 for the pointer, then 12 + 56 + 8, then 4. In a
		/// 64-bit process the pointer takes 8 bytes and the struct marshals to 96.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct ReaderContext
		{
			public int Status;

			public int Mode;

			/// <summary>
			/// IntPtr follows the process pointer size, which is why the struct's marshaled size
			/// depends on bitness.
			/// </summary>
			public IntPtr Handle;

			/// <summary>
			/// ByValArray embeds the bytes inline. A managed array shorter than SizeConst makes
			/// marshaling throw, so these arrays need 12, 56 and 8 elements respectively.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public byte[] SerialNumber;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 56)]
			public byte[] Attributes;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Nonce;

			public uint Length;
		}

		/// <summary>
		/// Marshals to 260 bytes: a 4-byte length followed by two inline 128-byte arrays.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct RsaBlock
		{
			public uint Length;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] FirstBlock;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] SecondBlock;
		}

		/// <summary>
		/// Marshals to 708 bytes: a 4-byte length, five 128-byte parts and one 64-byte part, all of
		/// which must be allocated at their declared sizes before any native call.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct SignBlock
		{
			public uint Length;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] Part1;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] Part2;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] Part3;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] Part4;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public byte[] Part5;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public byte[] Part6;
		}

		/// <summary>
		/// Records are kept in the shared CommandList, and each one holds a reader context by value
		/// together with buffers and tags.
		/// </summary>
		public class CommandRecord
		{
			/// <summary>
			/// ReaderContext is a struct, so this getter returns a copy. Assigning to a field
			/// through it, such as record.Context.Status, does not compile, and the whole struct
			/// must be read, changed and set back.
			/// </summary>
			public CardReaderNative.ReaderContext Context { get; set; }

			public string Name { get; set; }

			public byte[] Payload { get; set; }

			public List<string> Tags { get; set; }

			public byte[] Signature { get; set; }

			public bool IsValid { get; set; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CommandRecord(CardReaderNative.ReaderContext a)
			{
				// A new record starts invalid with a zeroed 1024-byte Payload and an empty Tags
				// list. Name and Signature are left null, so callers must check them before use.
				this.IsValid = false;
				this.Payload = new byte[1024];
				this.Tags = new List<string>();
			}
		}
	}
}
