/*
 * Holds, inside ReportPdfWriter, one shared object and a large set of public static slots for
 * predicates over two record types: ReportData, tested by its Lb value, and QingBiaoData, tested
 * by its DataType. The static constructor creates the single shared instance. Its instance methods
 * each test one record, and their signatures match the two delegate types of the slots, so a
 * method group on SharedInstance can be converted to a Func and stored in a slot. No slot is
 * assigned here, so each holds null until other code sets it. Code that reads a slot must either
 * assign it first or handle null.
 */
using System;
using DataBaseInterFace.Model;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		[Serializable]
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// The one instance created by the static constructor. It is readonly, so it cannot be
			/// replaced once that constructor has run. The class declares no instance fields here,
			/// so every predicate bound through this object depends only on the record passed in.
			/// Because this field and all slots are static, they are not part of what serialization
			/// writes for an instance of this Serializable class.
			/// </summary>
			public static readonly ReportPdfWriter.PredicateCache SharedInstance;

			/// <summary>
			/// Slots typed Func&lt;ReportData, bool&gt; are named RecordFilterNN and run from 01 to
			/// 25, interleaved with the QingBiaoData slots rather than grouped. Each is public,
			/// static and not readonly, so any code can assign or replace it at any time, and later
			/// readers anywhere in the process see the new delegate.
			/// </summary>
			public static Func<ReportData, bool> RecordFilter01;

			public static Func<ReportData, bool> RecordFilter02;

			public static Func<ReportData, bool> RecordFilter03;

			/// <summary>
			/// Slots typed Func&lt;QingBiaoData, bool&gt; are named ReportFilterNNN and run from
			/// 001 to 257 here. Like the ReportData slots, they hold null by default. Invoking a
			/// null slot throws NullReferenceException, and passing one as the predicate to LINQ's
			/// Where throws ArgumentNullException, so a slot has to be assigned before its first
			/// use.
			/// </summary>
			public static Func<QingBiaoData, bool> ReportFilter001;

			public static Func<QingBiaoData, bool> ReportFilter002;

			public static Func<QingBiaoData, bool> ReportFilter003;

			public static Func<QingBiaoData, bool> ReportFilter004;

			public static Func<QingBiaoData, bool> ReportFilter005;

			public static Func<QingBiaoData, bool> ReportFilter006;

			public static Func<QingBiaoData, bool> ReportFilter007;

			public static Func<QingBiaoData, bool> ReportFilter008;

			public static Func<QingBiaoData, bool> ReportFilter009;

			public static Func<QingBiaoData, bool> ReportFilter010;

			public static Func<QingBiaoData, bool> ReportFilter011;

			public static Func<QingBiaoData, bool> ReportFilter012;

			public static Func<QingBiaoData, bool> ReportFilter013;

			public static Func<QingBiaoData, bool> ReportFilter014;

			public static Func<QingBiaoData, bool> ReportFilter015;

			public static Func<QingBiaoData, bool> ReportFilter016;

			public static Func<QingBiaoData, bool> ReportFilter017;

			public static Func<QingBiaoData, bool> ReportFilter018;

			public static Func<QingBiaoData, bool> ReportFilter019;

			public static Func<QingBiaoData, bool> ReportFilter020;

			public static Func<QingBiaoData, bool> ReportFilter021;

			public static Func<QingBiaoData, bool> ReportFilter022;

			public static Func<QingBiaoData, bool> ReportFilter023;

			public static Func<QingBiaoData, bool> ReportFilter024;

			public static Func<QingBiaoData, bool> ReportFilter025;

			public static Func<QingBiaoData, bool> ReportFilter026;

			public static Func<QingBiaoData, bool> ReportFilter027;

			public static Func<QingBiaoData, bool> ReportFilter028;

			public static Func<QingBiaoData, bool> ReportFilter029;

			public static Func<QingBiaoData, bool> ReportFilter030;

			public static Func<QingBiaoData, bool> ReportFilter031;

			public static Func<QingBiaoData, bool> ReportFilter032;

			public static Func<QingBiaoData, bool> ReportFilter033;

			public static Func<QingBiaoData, bool> ReportFilter034;

			public static Func<QingBiaoData, bool> ReportFilter035;

			public static Func<QingBiaoData, bool> ReportFilter036;

			public static Func<QingBiaoData, bool> ReportFilter037;

			public static Func<QingBiaoData, bool> ReportFilter038;

			/// <summary>
			/// This ReportData slot sits between QingBiaoData slots. Its declared type, not its
			/// position, decides which record type it accepts. Assigning SharedInstance.IsLbThree
			/// here compiles, while IsDataKindTwo would not, because that method takes a
			/// QingBiaoData.
			/// </summary>
			public static Func<ReportData, bool> RecordFilter04;

			public static Func<QingBiaoData, bool> ReportFilter039;

			/// <summary>
			/// Another ReportData slot placed among QingBiaoData ones. When adding or looking up a
			/// slot, check the prefix and the declared type, not the neighbouring fields.
			/// </summary>
			public static Func<ReportData, bool> RecordFilter05;

			public static Func<QingBiaoData, bool> ReportFilter040;

			public static Func<QingBiaoData, bool> ReportFilter041;

			public static Func<QingBiaoData, bool> ReportFilter042;

			public static Func<QingBiaoData, bool> ReportFilter043;

			public static Func<QingBiaoData, bool> ReportFilter044;

			public static Func<QingBiaoData, bool> ReportFilter045;

			public static Func<QingBiaoData, bool> ReportFilter046;

			public static Func<QingBiaoData, bool> ReportFilter047;

			public static Func<QingBiaoData, bool> ReportFilter048;

			public static Func<QingBiaoData, bool> ReportFilter049;

			public static Func<QingBiaoData, bool> ReportFilter050;

			public static Func<QingBiaoData, bool> ReportFilter051;

			public static Func<QingBiaoData, bool> ReportFilter052;

			public static Func<QingBiaoData, bool> ReportFilter053;

			public static Func<QingBiaoData, bool> ReportFilter054;

			/// <summary>
			/// Start of the longest run of ReportData slots, 06 through 18. Each accepts a delegate
			/// built from IsLbTwo2, IsLbThree or IsLbTwoStrict on SharedInstance, or any other
			/// lambda that takes a ReportData and returns bool.
			/// </summary>
			public static Func<ReportData, bool> RecordFilter06;

			public static Func<ReportData, bool> RecordFilter07;

			public static Func<ReportData, bool> RecordFilter08;

			public static Func<ReportData, bool> RecordFilter09;

			public static Func<ReportData, bool> RecordFilter10;

			public static Func<ReportData, bool> RecordFilter11;

			public static Func<ReportData, bool> RecordFilter12;

			public static Func<ReportData, bool> RecordFilter13;

			public static Func<ReportData, bool> RecordFilter14;

			public static Func<ReportData, bool> RecordFilter15;

			public static Func<ReportData, bool> RecordFilter16;

			public static Func<ReportData, bool> RecordFilter17;

			public static Func<ReportData, bool> RecordFilter18;

			/// <summary>
			/// A single QingBiaoData slot inside the ReportData run. Its Func&lt;QingBiaoData,
			/// bool&gt; type fits IsDataKindTwo and IsDataKindTwoStrict.
			/// </summary>
			public static Func<QingBiaoData, bool> ReportFilter055;

			public static Func<ReportData, bool> RecordFilter19;

			public static Func<ReportData, bool> RecordFilter20;

			public static Func<ReportData, bool> RecordFilter21;

			public static Func<ReportData, bool> RecordFilter22;

			public static Func<ReportData, bool> RecordFilter23;

			public static Func<QingBiaoData, bool> ReportFilter056;

			public static Func<QingBiaoData, bool> ReportFilter057;

			public static Func<QingBiaoData, bool> ReportFilter058;

			public static Func<QingBiaoData, bool> ReportFilter059;

			public static Func<QingBiaoData, bool> ReportFilter060;

			public static Func<QingBiaoData, bool> ReportFilter061;

			public static Func<QingBiaoData, bool> ReportFilter062;

			public static Func<QingBiaoData, bool> ReportFilter063;

			public static Func<QingBiaoData, bool> ReportFilter064;

			public static Func<QingBiaoData, bool> ReportFilter065;

			public static Func<QingBiaoData, bool> ReportFilter066;

			public static Func<QingBiaoData, bool> ReportFilter067;

			public static Func<QingBiaoData, bool> ReportFilter068;

			public static Func<QingBiaoData, bool> ReportFilter069;

			public static Func<QingBiaoData, bool> ReportFilter070;

			public static Func<QingBiaoData, bool> ReportFilter071;

			public static Func<QingBiaoData, bool> ReportFilter072;

			public static Func<QingBiaoData, bool> ReportFilter073;

			public static Func<QingBiaoData, bool> ReportFilter074;

			public static Func<QingBiaoData, bool> ReportFilter075;

			public static Func<QingBiaoData, bool> ReportFilter076;

			public static Func<QingBiaoData, bool> ReportFilter077;

			public static Func<QingBiaoData, bool> ReportFilter078;

			public static Func<QingBiaoData, bool> ReportFilter079;

			public static Func<QingBiaoData, bool> ReportFilter080;

			public static Func<QingBiaoData, bool> ReportFilter081;

			public static Func<QingBiaoData, bool> ReportFilter082;

			public static Func<QingBiaoData, bool> ReportFilter083;

			public static Func<QingBiaoData, bool> ReportFilter084;

			public static Func<QingBiaoData, bool> ReportFilter085;

			public static Func<QingBiaoData, bool> ReportFilter086;

			public static Func<QingBiaoData, bool> ReportFilter087;

			public static Func<QingBiaoData, bool> ReportFilter088;

			public static Func<QingBiaoData, bool> ReportFilter089;

			public static Func<QingBiaoData, bool> ReportFilter090;

			public static Func<QingBiaoData, bool> ReportFilter091;

			public static Func<QingBiaoData, bool> ReportFilter092;

			public static Func<QingBiaoData, bool> ReportFilter093;

			public static Func<QingBiaoData, bool> ReportFilter094;

			public static Func<QingBiaoData, bool> ReportFilter095;

			public static Func<QingBiaoData, bool> ReportFilter096;

			public static Func<QingBiaoData, bool> ReportFilter097;

			public static Func<QingBiaoData, bool> ReportFilter098;

			public static Func<QingBiaoData, bool> ReportFilter099;

			public static Func<QingBiaoData, bool> ReportFilter100;

			public static Func<QingBiaoData, bool> ReportFilter101;

			public static Func<QingBiaoData, bool> ReportFilter102;

			public static Func<QingBiaoData, bool> ReportFilter103;

			public static Func<QingBiaoData, bool> ReportFilter104;

			public static Func<QingBiaoData, bool> ReportFilter105;

			public static Func<QingBiaoData, bool> ReportFilter106;

			public static Func<QingBiaoData, bool> ReportFilter107;

			public static Func<QingBiaoData, bool> ReportFilter108;

			public static Func<QingBiaoData, bool> ReportFilter109;

			public static Func<QingBiaoData, bool> ReportFilter110;

			public static Func<QingBiaoData, bool> ReportFilter111;

			public static Func<QingBiaoData, bool> ReportFilter112;

			public static Func<QingBiaoData, bool> ReportFilter113;

			public static Func<QingBiaoData, bool> ReportFilter114;

			public static Func<QingBiaoData, bool> ReportFilter115;

			public static Func<QingBiaoData, bool> ReportFilter116;

			public static Func<QingBiaoData, bool> ReportFilter117;

			public static Func<QingBiaoData, bool> ReportFilter118;

			public static Func<QingBiaoData, bool> ReportFilter119;

			public static Func<QingBiaoData, bool> ReportFilter120;

			public static Func<QingBiaoData, bool> ReportFilter121;

			public static Func<QingBiaoData, bool> ReportFilter122;

			public static Func<QingBiaoData, bool> ReportFilter123;

			public static Func<QingBiaoData, bool> ReportFilter124;

			public static Func<QingBiaoData, bool> ReportFilter125;

			public static Func<QingBiaoData, bool> ReportFilter126;

			public static Func<QingBiaoData, bool> ReportFilter127;

			public static Func<QingBiaoData, bool> ReportFilter128;

			public static Func<QingBiaoData, bool> ReportFilter129;

			public static Func<QingBiaoData, bool> ReportFilter130;

			public static Func<QingBiaoData, bool> ReportFilter131;

			public static Func<QingBiaoData, bool> ReportFilter132;

			public static Func<QingBiaoData, bool> ReportFilter133;

			public static Func<QingBiaoData, bool> ReportFilter134;

			public static Func<QingBiaoData, bool> ReportFilter135;

			public static Func<QingBiaoData, bool> ReportFilter136;

			public static Func<QingBiaoData, bool> ReportFilter137;

			public static Func<QingBiaoData, bool> ReportFilter138;

			public static Func<QingBiaoData, bool> ReportFilter139;

			public static Func<QingBiaoData, bool> ReportFilter140;

			public static Func<QingBiaoData, bool> ReportFilter141;

			public static Func<QingBiaoData, bool> ReportFilter142;

			public static Func<QingBiaoData, bool> ReportFilter143;

			public static Func<QingBiaoData, bool> ReportFilter144;

			public static Func<QingBiaoData, bool> ReportFilter145;

			public static Func<QingBiaoData, bool> ReportFilter146;

			public static Func<QingBiaoData, bool> ReportFilter147;

			public static Func<QingBiaoData, bool> ReportFilter148;

			public static Func<QingBiaoData, bool> ReportFilter149;

			public static Func<QingBiaoData, bool> ReportFilter150;

			public static Func<QingBiaoData, bool> ReportFilter151;

			public static Func<QingBiaoData, bool> ReportFilter152;

			public static Func<QingBiaoData, bool> ReportFilter153;

			public static Func<QingBiaoData, bool> ReportFilter154;

			public static Func<QingBiaoData, bool> ReportFilter155;

			public static Func<QingBiaoData, bool> ReportFilter156;

			public static Func<QingBiaoData, bool> ReportFilter157;

			public static Func<QingBiaoData, bool> ReportFilter158;

			public static Func<QingBiaoData, bool> ReportFilter159;

			public static Func<QingBiaoData, bool> ReportFilter160;

			public static Func<QingBiaoData, bool> ReportFilter161;

			public static Func<QingBiaoData, bool> ReportFilter162;

			public static Func<QingBiaoData, bool> ReportFilter163;

			public static Func<QingBiaoData, bool> ReportFilter164;

			public static Func<QingBiaoData, bool> ReportFilter165;

			public static Func<QingBiaoData, bool> ReportFilter166;

			public static Func<QingBiaoData, bool> ReportFilter167;

			public static Func<QingBiaoData, bool> ReportFilter168;

			public static Func<QingBiaoData, bool> ReportFilter169;

			public static Func<QingBiaoData, bool> ReportFilter170;

			public static Func<QingBiaoData, bool> ReportFilter171;

			public static Func<QingBiaoData, bool> ReportFilter172;

			public static Func<QingBiaoData, bool> ReportFilter173;

			public static Func<QingBiaoData, bool> ReportFilter174;

			public static Func<QingBiaoData, bool> ReportFilter175;

			public static Func<QingBiaoData, bool> ReportFilter176;

			public static Func<QingBiaoData, bool> ReportFilter177;

			public static Func<QingBiaoData, bool> ReportFilter178;

			public static Func<QingBiaoData, bool> ReportFilter179;

			public static Func<QingBiaoData, bool> ReportFilter180;

			public static Func<QingBiaoData, bool> ReportFilter181;

			public static Func<QingBiaoData, bool> ReportFilter182;

			public static Func<QingBiaoData, bool> ReportFilter183;

			public static Func<QingBiaoData, bool> ReportFilter184;

			public static Func<QingBiaoData, bool> ReportFilter185;

			public static Func<QingBiaoData, bool> ReportFilter186;

			public static Func<QingBiaoData, bool> ReportFilter187;

			public static Func<QingBiaoData, bool> ReportFilter188;

			public static Func<QingBiaoData, bool> ReportFilter189;

			public static Func<QingBiaoData, bool> ReportFilter190;

			public static Func<QingBiaoData, bool> ReportFilter191;

			public static Func<QingBiaoData, bool> ReportFilter192;

			public static Func<QingBiaoData, bool> ReportFilter193;

			public static Func<QingBiaoData, bool> ReportFilter194;

			public static Func<QingBiaoData, bool> ReportFilter195;

			public static Func<QingBiaoData, bool> ReportFilter196;

			public static Func<QingBiaoData, bool> ReportFilter197;

			public static Func<QingBiaoData, bool> ReportFilter198;

			public static Func<QingBiaoData, bool> ReportFilter199;

			public static Func<QingBiaoData, bool> ReportFilter200;

			public static Func<QingBiaoData, bool> ReportFilter201;

			public static Func<QingBiaoData, bool> ReportFilter202;

			public static Func<QingBiaoData, bool> ReportFilter203;

			public static Func<QingBiaoData, bool> ReportFilter204;

			public static Func<QingBiaoData, bool> ReportFilter205;

			public static Func<QingBiaoData, bool> ReportFilter206;

			public static Func<QingBiaoData, bool> ReportFilter207;

			public static Func<QingBiaoData, bool> ReportFilter208;

			public static Func<QingBiaoData, bool> ReportFilter209;

			public static Func<QingBiaoData, bool> ReportFilter210;

			public static Func<QingBiaoData, bool> ReportFilter211;

			public static Func<QingBiaoData, bool> ReportFilter212;

			public static Func<QingBiaoData, bool> ReportFilter213;

			public static Func<QingBiaoData, bool> ReportFilter214;

			public static Func<QingBiaoData, bool> ReportFilter215;

			public static Func<QingBiaoData, bool> ReportFilter216;

			public static Func<QingBiaoData, bool> ReportFilter217;

			public static Func<QingBiaoData, bool> ReportFilter218;

			public static Func<QingBiaoData, bool> ReportFilter219;

			public static Func<QingBiaoData, bool> ReportFilter220;

			public static Func<QingBiaoData, bool> ReportFilter221;

			public static Func<QingBiaoData, bool> ReportFilter222;

			public static Func<QingBiaoData, bool> ReportFilter223;

			public static Func<QingBiaoData, bool> ReportFilter224;

			public static Func<QingBiaoData, bool> ReportFilter225;

			public static Func<QingBiaoData, bool> ReportFilter226;

			public static Func<QingBiaoData, bool> ReportFilter227;

			public static Func<QingBiaoData, bool> ReportFilter228;

			public static Func<QingBiaoData, bool> ReportFilter229;

			public static Func<QingBiaoData, bool> ReportFilter230;

			public static Func<QingBiaoData, bool> ReportFilter231;

			public static Func<QingBiaoData, bool> ReportFilter232;

			public static Func<QingBiaoData, bool> ReportFilter233;

			public static Func<QingBiaoData, bool> ReportFilter234;

			public static Func<QingBiaoData, bool> ReportFilter235;

			public static Func<QingBiaoData, bool> ReportFilter236;

			public static Func<QingBiaoData, bool> ReportFilter237;

			public static Func<QingBiaoData, bool> ReportFilter238;

			public static Func<QingBiaoData, bool> ReportFilter239;

			public static Func<QingBiaoData, bool> ReportFilter240;

			public static Func<QingBiaoData, bool> ReportFilter241;

			public static Func<QingBiaoData, bool> ReportFilter242;

			public static Func<QingBiaoData, bool> ReportFilter243;

			public static Func<QingBiaoData, bool> ReportFilter244;

			public static Func<QingBiaoData, bool> ReportFilter245;

			public static Func<QingBiaoData, bool> ReportFilter246;

			public static Func<QingBiaoData, bool> ReportFilter247;

			public static Func<QingBiaoData, bool> ReportFilter248;

			public static Func<QingBiaoData, bool> ReportFilter249;

			public static Func<QingBiaoData, bool> ReportFilter250;

			public static Func<QingBiaoData, bool> ReportFilter251;

			/// <summary>
			/// RecordFilter24 and RecordFilter25 are the last ReportData slots, and they again
			/// alternate with QingBiaoData slots.
			/// </summary>
			public static Func<ReportData, bool> RecordFilter24;

			public static Func<QingBiaoData, bool> ReportFilter252;

			public static Func<ReportData, bool> RecordFilter25;

			public static Func<QingBiaoData, bool> ReportFilter253;

			public static Func<QingBiaoData, bool> ReportFilter254;

			public static Func<QingBiaoData, bool> ReportFilter255;

			public static Func<QingBiaoData, bool> ReportFilter256;

			/// <summary>
			/// Last declared slot. Nothing in this class assigns it or any other slot.
			/// </summary>
			public static Func<QingBiaoData, bool> ReportFilter257;

			/// <summary>
			/// Because the static constructor is explicit, the runtime runs it once, just before
			/// the first access to any static member or the first creation of an instance. After it
			/// completes, every thread that reads SharedInstance gets the object created here.
			/// </summary>
			static PredicateCache()
			{
				// Creating the instance eagerly in the type initializer means no check-then-create
				// step runs on each access. No thread can observe two different shared instances,
				// since the field is readonly and set only here.
				ReportPdfWriter.PredicateCache.SharedInstance = new ReportPdfWriter.PredicateCache();
			}

			/// <summary>
			/// Returns true only when the record's Lb equals 2. For example, Lb 2 gives true, while
			/// Lb 3 or 0 gives false. Its parameter and return types match Func&lt;ReportData,
			/// bool&gt;, so SharedInstance.IsLbTwo2 can be stored in any RecordFilter slot.
			/// </summary>
			internal bool IsLbTwo2(ReportData s)
			{
				// s is dereferenced without a check, so a null record throws
				// NullReferenceException instead of returning false.
				return s.Lb == 2;
			}

			/// <summary>
			/// Returns true only when Lb equals 3. For a record with Lb 2 it returns false while
			/// IsLbTwo2 returns true, so the two never both accept the same record. A record with
			/// Lb 1 is rejected by both.
			/// </summary>
			internal bool IsLbThree(ReportData s)
			{
				// Like the other Lb tests, this reads s.Lb directly, so a null record throws
				// instead of being rejected.
				return s.Lb == 3;
			}

			/// <summary>
			/// Performs the same comparison as IsLbTwo2, Lb equal to 2. The two give identical
			/// results for every record and both throw on null, so storing either one in a slot
			/// produces the same filtering.
			/// </summary>
			internal bool IsLbTwoStrict(ReportData s)
			{
				// Lb 2 gives true and every other Lb value gives false. For example, with Lb
				// values 1, 2, 2 and 3 across four records, exactly the two middle records pass.
				return s.Lb == 2;
			}

			/// <summary>
			/// Returns true only when the record's DataType is EnumDataType.FengBu, and false for
			/// every other value of that enum. It matches Func&lt;QingBiaoData, bool&gt;, the type
			/// of the ReportFilter slots, so SharedInstance.IsDataKindTwo can be stored in any of
			/// them.
			/// </summary>
			internal bool IsDataKindTwo(QingBiaoData s)
			{
				// Enum equality compares the underlying numeric values. A DataType produced by
				// casting an integer that matches no declared member therefore gives false here. A
				// null record throws NullReferenceException when DataType is read.
				return s.DataType == EnumDataType.FengBu;
			}

			/// <summary>
			/// Same test as IsDataKindTwo: true only for EnumDataType.FengBu. Both return identical
			/// results for every QingBiaoData and both throw on null, so either can be stored in a
			/// ReportFilter slot with the same effect.
			/// </summary>
			internal bool IsDataKindTwoStrict(QingBiaoData s)
			{
				// With DataType values FengBu, another member and FengBu across three records, the
				// first and third pass and the middle one is rejected. The result depends on
				// nothing but that one property.
				return s.DataType == EnumDataType.FengBu;
			}
		}
	}
}
