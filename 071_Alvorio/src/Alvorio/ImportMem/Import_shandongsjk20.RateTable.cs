/*
 * Builds a fixed in-memory table of 200 AqwmsgfSgdfl rows, each holding a decimal Fl keyed by
 * three string codes: Xmlb, Jsfs and Zy. InitialGdFl creates a fresh list on every call, fills it
 * from literals in a fixed order and returns it, sharing no state with anything else. Rows are
 * grouped first by Jsfs ("1", then "2") and then by four Xmlb codes. Each group has one row for
 * each of 25 Zy codes, so every Xmlb, Jsfs and Zy combination occurs exactly once.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ExamController;

namespace Alvorio.ImportMem
{
    public partial class Import_shandongsjk20 : Import
    {

    /// <summary>
    /// Returns a new List&lt;AqwmsgfSgdfl&gt; of 200 rows built only from literals. Nothing is read
    /// from input, so it never returns null or an empty list, and every call yields the same
    /// contents. NoInlining stops the JIT from inlining this long body into its callers, so it
    /// stays a separate frame in stack traces and profiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected List<AqwmsgfSgdfl> InitialGdFl()
    {
        // A new list is created per call, so a caller may sort, filter or edit the result without
        // changing what later calls return. A caller that needs the table repeatedly pays for 200
        // object allocations each time.
        List<AqwmsgfSgdfl> DslxGdflLs = new List<AqwmsgfSgdfl>();

        // Block one: Jsfs "1", Xmlb "001001010", with Zy "001001010001" to "001001010025" in
        // ascending order. Every Zy string in the table starts with the nine characters
        // "001001010", the same text as this first Xmlb code, even in rows whose Xmlb is 020, 030
        // or 040.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.49m, Jsfs = "1", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.49m, Jsfs = "1", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.49m, Jsfs = "1", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.49m, Jsfs = "1", Zy = "001001010004" });
        // Zy ...005 breaks the run of 3.49 with 3.47, and the same 3.47 appears again at Zy
        // ...009. Equal rates do not follow from neighbouring codes, so each row must be read on
        // its own.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.47m, Jsfs = "1", Zy = "001001010005" });
        // Zy ...006, ...007 and ...010 share 2.32 here. The same three codes also move together in
        // the 020, 030 and 040 blocks, where they are among the rows whose Fl differs between Jsfs
        // "1" and "2".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 2.32m, Jsfs = "1", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 2.32m, Jsfs = "1", Zy = "001001010007" });
        // Zy ...008 has the lowest Fl of this block, 1.69. The same code gets 1.59 in the Jsfs "2"
        // block for this Xmlb.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.69m, Jsfs = "1", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.47m, Jsfs = "1", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 2.32m, Jsfs = "1", Zy = "001001010010" });
        // Zy ...011 and ...012 share 3.44 here but split apart in other Xmlb blocks, for example
        // 0.24 and 0.64 under "001001020".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.44m, Jsfs = "1", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.44m, Jsfs = "1", Zy = "001001010012" });
        // From Zy ...013 through ...025 the rate is a flat 1.73. A lookup for any of these
        // thirteen codes under Xmlb "001001010" and Jsfs "1" returns 1.73m.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010015" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010020" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.73m, Jsfs = "1", Zy = "001001010025" });

        // Block two: Xmlb "001001020" under Jsfs "1", again with one row per Zy from ...001 to
        // ...025. Its values are much smaller than in the first block; for Zy ...001 the rate
        // falls from 3.49 to 0.57.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "1", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "1", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "1", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "1", Zy = "001001010004" });
        // Zy ...005 gets 0.12 here, and the Jsfs "2" copy has the same 0.12. In this block, rows
        // ...001 to ...005, ...008, ...009, ...011 and ...012 hold the same Fl under both Jsfs
        // values.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.12m, Jsfs = "1", Zy = "001001010005" });
        // The 0.31 for ...006, ...007 and ...010 is one of the places where the Jsfs "2" copy
        // differs; there it reads 0.32.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.31m, Jsfs = "1", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.31m, Jsfs = "1", Zy = "001001010007" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.15m, Jsfs = "1", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.25m, Jsfs = "1", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.31m, Jsfs = "1", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.24m, Jsfs = "1", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.64m, Jsfs = "1", Zy = "001001010012" });
        // The tail run from ...013 to ...025 is 1.31 under Jsfs "1" and 1.33 under Jsfs "2".
        // Picking the wrong Jsfs here shifts the result by 0.02.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010015" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010020" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.31m, Jsfs = "1", Zy = "001001010025" });

        // Block three: Xmlb "001001030", Jsfs "1". Under this Jsfs, the four Xmlb rows for Zy
        // ...001 hold 3.49, 0.57, 0.66 and 0.92, which add up to 5.64.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "1", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "1", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "1", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "1", Zy = "001001010004" });
        // Zy ...005 drops to 0.10, the smallest Fl anywhere in the table. As a decimal literal,
        // 0.10m keeps its two-decimal scale, so it compares equal to 0.1m but prints as "0.10".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.10m, Jsfs = "1", Zy = "001001010005" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.62m, Jsfs = "1", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.62m, Jsfs = "1", Zy = "001001010007" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.34m, Jsfs = "1", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.53m, Jsfs = "1", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.62m, Jsfs = "1", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.52m, Jsfs = "1", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.55m, Jsfs = "1", Zy = "001001010012" });
        // Rows ...013 to ...025 carry 0.82 under both Jsfs values. In this block only ...006,
        // ...007 and ...010 change between "1" and "2".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010015" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010020" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "1", Zy = "001001010025" });

        // Block four: Xmlb "001001040", Jsfs "1". Unlike the first three blocks, its Zy codes are
        // not added in ascending order: ...016 comes after ...020, next to ...021 and ...022,
        // which share its 0.89.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "1", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "1", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "1", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "1", Zy = "001001010004" });
        // Here Zy ...005 rises to 1.59, above the 0.92 of ...001 to ...004. In the 020 and 030
        // blocks, ...005 is the lowest value instead.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.59m, Jsfs = "1", Zy = "001001010005" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.86m, Jsfs = "1", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.86m, Jsfs = "1", Zy = "001001010007" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.21m, Jsfs = "1", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.37m, Jsfs = "1", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.86m, Jsfs = "1", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.34m, Jsfs = "1", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.90m, Jsfs = "1", Zy = "001001010012" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010015" });
        // The run at 1.78 jumps from ...015 to ...017. Anyone checking coverage by reading
        // consecutive lines has to look further down to find ...016.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.78m, Jsfs = "1", Zy = "001001010020" });
        // Zy ...016 joins ...021 and ...022 at 0.89, so it sits five rows after ...020 rather than
        // between ...015 and ...017. This placement does not change any lookup result, because
        // each Xmlb, Jsfs and Zy triple occurs only once.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.89m, Jsfs = "1", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.89m, Jsfs = "1", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.89m, Jsfs = "1", Zy = "001001010022" });
        // The last three codes differ again: ...023 is 1.23, and ...024 and ...025 are 1.40. Their
        // Jsfs "2" counterparts are 1.24 and 1.42.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.23m, Jsfs = "1", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.40m, Jsfs = "1", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.40m, Jsfs = "1", Zy = "001001010025" });

        // Block five starts the Jsfs "2" half, which repeats the same four Xmlb groups in the same
        // Zy order, including the out-of-order ...016 in the 040 group. All 100 Jsfs "1" rows come
        // before any Jsfs "2" row, so a first-match search that ignores Jsfs always lands on the
        // Jsfs "1" row.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.29m, Jsfs = "2", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.29m, Jsfs = "2", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.29m, Jsfs = "2", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.29m, Jsfs = "2", Zy = "001001010004" });
        // For Xmlb "001001010", every Jsfs "2" rate is lower than its Jsfs "1" twin. For example,
        // 3.49 becomes 3.29, 3.47 becomes 3.27, 3.44 becomes 3.24, 2.32 becomes 2.19 and 1.73
        // becomes 1.63.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.27m, Jsfs = "2", Zy = "001001010005" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 2.19m, Jsfs = "2", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 2.19m, Jsfs = "2", Zy = "001001010007" });
        // Worked lookup: Xmlb "001001010", Jsfs "2" and Zy "001001010008" match only this row and
        // yield 1.59m, compared with 1.69m for Jsfs "1".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.59m, Jsfs = "2", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.27m, Jsfs = "2", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 2.19m, Jsfs = "2", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.24m, Jsfs = "2", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 3.24m, Jsfs = "2", Zy = "001001010012" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010015" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010020" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001010", Fl = 1.63m, Jsfs = "2", Zy = "001001010025" });

        // Block six mirrors block two. Jsfs is stored as a string, so a string comparison must use
        // "2" here; an integer 2 or a padded value such as " 2" will not match.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "2", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "2", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "2", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.57m, Jsfs = "2", Zy = "001001010004" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.12m, Jsfs = "2", Zy = "001001010005" });
        // Here ...006, ...007 and ...010 read 0.32, one hundredth above the Jsfs "1" value of
        // 0.31. This is the reverse of the 010 group, where Jsfs "2" is lower.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.32m, Jsfs = "2", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.32m, Jsfs = "2", Zy = "001001010007" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.15m, Jsfs = "2", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.25m, Jsfs = "2", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.32m, Jsfs = "2", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.24m, Jsfs = "2", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 0.64m, Jsfs = "2", Zy = "001001010012" });
        // Rows ...013 to ...025 read 1.33 here, compared with 1.31 for Jsfs "1".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010015" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010020" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001020", Fl = 1.33m, Jsfs = "2", Zy = "001001010025" });

        // Block seven mirrors block three, and the 0.66, 0.10, 0.34, 0.53, 0.52, 0.55 and 0.82
        // values are unchanged from Jsfs "1".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "2", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "2", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "2", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.66m, Jsfs = "2", Zy = "001001010004" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.10m, Jsfs = "2", Zy = "001001010005" });
        // Only these three codes differ in this block: ...006, ...007 and ...010 read 0.63 here,
        // compared with 0.62 under Jsfs "1".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.63m, Jsfs = "2", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.63m, Jsfs = "2", Zy = "001001010007" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.34m, Jsfs = "2", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.53m, Jsfs = "2", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.63m, Jsfs = "2", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.52m, Jsfs = "2", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.55m, Jsfs = "2", Zy = "001001010012" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010015" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010020" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010023" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001030", Fl = 0.82m, Jsfs = "2", Zy = "001001010025" });

        // Block eight, Xmlb "001001040" with Jsfs "2", keeps the same row order as block four. As
        // a result, the two halves of the list line up row by row: the row 100 positions after any
        // Jsfs "1" row has the same Xmlb and Zy.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "2", Zy = "001001010001" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "2", Zy = "001001010002" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "2", Zy = "001001010003" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.92m, Jsfs = "2", Zy = "001001010004" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.59m, Jsfs = "2", Zy = "001001010005" });
        // Rows ...006, ...007 and ...010 read 1.90 here, up from 1.86 under Jsfs "1".
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.90m, Jsfs = "2", Zy = "001001010006" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.90m, Jsfs = "2", Zy = "001001010007" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.21m, Jsfs = "2", Zy = "001001010008" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.37m, Jsfs = "2", Zy = "001001010009" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.90m, Jsfs = "2", Zy = "001001010010" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.34m, Jsfs = "2", Zy = "001001010011" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.90m, Jsfs = "2", Zy = "001001010012" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010013" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010014" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010015" });
        // The 1.79 run mirrors the 1.78 run of block four and likewise goes straight from ...015
        // to ...017.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010017" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010018" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010019" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.79m, Jsfs = "2", Zy = "001001010020" });
        // Rows ...016, ...021 and ...022 read 0.90 here, compared with 0.89 under Jsfs "1". This
        // matches the 0.90 that ...012 holds a few lines up.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.90m, Jsfs = "2", Zy = "001001010016" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.90m, Jsfs = "2", Zy = "001001010021" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 0.90m, Jsfs = "2", Zy = "001001010022" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.24m, Jsfs = "2", Zy = "001001010023" });
        // Zy ...024 and ...025 read 1.42, and ...025 closes block eight, bringing the list to
        // eight blocks of 25 rows, 200 rows in all.
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.42m, Jsfs = "2", Zy = "001001010024" });
        DslxGdflLs.Add(new AqwmsgfSgdfl { Xmlb = "001001040", Fl = 1.42m, Jsfs = "2", Zy = "001001010025" });

        // The caller receives the list itself, not a copy, and because it was just built, no other
        // reference to it exists at return. Keys absent from the table, such as a Jsfs of "3" or a
        // Zy of ...026, have no row, and nothing here supplies a fallback value.
        return DslxGdflLs;
    }


    }

}
