/*
 * Builds a fixed in-memory table of 200 GdFl rows, each holding a decimal Fl value keyed by three
 * strings. The keys are an Xmlb value ("农村", "城镇", "项目类别三" or "项目类别四"), a Jsfs value ("定额" or
 * "计算方式二") and a Zy level running from "困难群众一级" to "困难群众二十五级". Rows are laid out as eight blocks
 * of 25, one block per Xmlb and Jsfs pair. Every pair lists each of the 25 levels exactly once, so
 * any three-string combination matches at most one row. InitialGdFl takes no input, reads or
 * writes no shared state and builds a fresh list on every call, so callers need no set-up step
 * before using it.
 */
using System.Collections.Generic;

namespace Alvorio.ImportMem
{
    public partial class Import_shandongsjk22 : Import
    {

        /// <summary>
        /// Returns a newly allocated list on each call, filled row by row in source order, so a
        /// caller that edits or sorts the result does not change what the next call returns.
        /// Because the values are decimal literals, a figure such as 1.73 is held exactly, with no
        /// binary rounding before any later arithmetic.
        /// </summary>
        protected List<GdFl> InitialGdFl()
        {
            // The list starts empty and grows only through Add, with no de-duplication step.
            // Adding a second row for an Xmlb, Jsfs and Zy triple that already exists would leave
            // two matches for that key.
            List<GdFl> list = new List<GdFl>();

            // First block: Xmlb "农村" with Jsfs "定额". Levels are written inside the Zy string with
            // Chinese numerals rather than stored as integers, so a match has to use the exact
            // text, for example "困难群众十一级" for level eleven, not the number 11.
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.49m, Jsfs = "定额", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.49m, Jsfs = "定额", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.49m, Jsfs = "定额", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.49m, Jsfs = "定额", Zy = "困难群众四级" });
            // Level five breaks the run shared by levels one to four: those four hold 3.49, this
            // row holds 3.47, and the same 3.47 comes back at level nine.
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.47m, Jsfs = "定额", Zy = "困难群众五级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)2.32m, Jsfs = "定额", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)2.32m, Jsfs = "定额", Zy = "困难群众七级" });
            // Values do not rise or fall steadily with the level: level eight at 1.69 is lower
            // than both level seven (2.32) and level nine (3.47).
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.69m, Jsfs = "定额", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.47m, Jsfs = "定额", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)2.32m, Jsfs = "定额", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.44m, Jsfs = "定额", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.44m, Jsfs = "定额", Zy = "困难群众十二级" });
            // From level thirteen to level twenty-five every row of this block carries the same
            // 1.73, thirteen rows in all, so changing that figure means editing each row
            // separately.
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众二十级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众二十二级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.73m, Jsfs = "定额", Zy = "困难群众二十五级" });

            // Second block: Xmlb "城镇" with Jsfs "定额", again levels one to twenty-five in order.
            // Its values sit well below the "农村" block for the same level; level one is 0.57 here
            // against 3.49 above.
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "定额", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "定额", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "定额", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "定额", Zy = "困难群众四级" });
            // Level five drops to 0.12, the smallest value in this block, before level six rises
            // to 0.31.
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.12m, Jsfs = "定额", Zy = "困难群众五级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.31m, Jsfs = "定额", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.31m, Jsfs = "定额", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.15m, Jsfs = "定额", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.25m, Jsfs = "定额", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.31m, Jsfs = "定额", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.24m, Jsfs = "定额", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.64m, Jsfs = "定额", Zy = "困难群众十二级" });
            // Levels thirteen to twenty-five all share 1.31; level twelve at 0.64 is the last row
            // with a value of its own.
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众二十级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众二十二级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.31m, Jsfs = "定额", Zy = "困难群众二十五级" });

            // Third block: Xmlb "项目类别三" with Jsfs "定额". Its level five value of 0.10, shared only
            // with the matching "计算方式二" row, is the smallest Fl in the whole table.
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "定额", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "定额", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "定额", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "定额", Zy = "困难群众四级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.10m, Jsfs = "定额", Zy = "困难群众五级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.62m, Jsfs = "定额", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.62m, Jsfs = "定额", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.34m, Jsfs = "定额", Zy = "困难群众八级" });
            // Levels six, seven and ten share 0.62 while level nine, between them, holds 0.53, so
            // neighbouring levels cannot be assumed to share a value.
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.53m, Jsfs = "定额", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.62m, Jsfs = "定额", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.52m, Jsfs = "定额", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.55m, Jsfs = "定额", Zy = "困难群众十二级" });
            // Levels thirteen to twenty-five are all 0.82, the same repeated-tail layout as the
            // two blocks above but with this block's own figure.
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众二十级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众二十二级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "定额", Zy = "困难群众二十五级" });

            // Fourth block: Xmlb "项目类别四" with Jsfs "定额". It is the only "定额" block whose rows are
            // not in level order: level sixteen is added after level twenty, next to levels
            // twenty-one and twenty-two, and all three carry 0.89.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "定额", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "定额", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "定额", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "定额", Zy = "困难群众四级" });
            // Unlike the other "定额" blocks, level five rises here, from 0.92 for levels one to
            // four up to 1.59.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.59m, Jsfs = "定额", Zy = "困难群众五级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.86m, Jsfs = "定额", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.86m, Jsfs = "定额", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.21m, Jsfs = "定额", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.37m, Jsfs = "定额", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.86m, Jsfs = "定额", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.34m, Jsfs = "定额", Zy = "困难群众十一级" });
            // Level twelve falls to 0.90, between 1.34 at level eleven and 1.78 at level thirteen.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.90m, Jsfs = "定额", Zy = "困难群众十二级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众十五级" });
            // Level sixteen is not added at this point; its row comes a few lines below. A search
            // by Zy string still finds it, but code that walks the list by position would see
            // level seventeen straight after level fifteen.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.78m, Jsfs = "定额", Zy = "困难群众二十级" });
            // Level sixteen's row, placed out of sequence. Together with levels twenty-one and
            // twenty-two it holds 0.89, about half of the 1.78 held by levels thirteen to fifteen
            // and seventeen to twenty.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.89m, Jsfs = "定额", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.89m, Jsfs = "定额", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.89m, Jsfs = "定额", Zy = "困难群众二十二级" });
            // Level twenty-three (1.23) and levels twenty-four and twenty-five (1.40) close the
            // block, so its tail is not a single repeated value as in the other three "定额" blocks.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.23m, Jsfs = "定额", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.40m, Jsfs = "定额", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.40m, Jsfs = "定额", Zy = "困难群众二十五级" });

            // Fifth block starts the "计算方式二" half of the table, repeating the same four Xmlb
            // values and twenty-five levels in the same layout. Values differ only slightly from
            // the "定额" half; for "农村" level one it is 3.29 here against 3.49 there, a gap of 0.20.
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.29m, Jsfs = "计算方式二", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.29m, Jsfs = "计算方式二", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.29m, Jsfs = "计算方式二", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.29m, Jsfs = "计算方式二", Zy = "困难群众四级" });
            // As in the "定额" block for "农村", level five and level nine share one value (3.27), and
            // levels six, seven and ten share another (2.19).
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.27m, Jsfs = "计算方式二", Zy = "困难群众五级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)2.19m, Jsfs = "计算方式二", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)2.19m, Jsfs = "计算方式二", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.59m, Jsfs = "计算方式二", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.27m, Jsfs = "计算方式二", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)2.19m, Jsfs = "计算方式二", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.24m, Jsfs = "计算方式二", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)3.24m, Jsfs = "计算方式二", Zy = "困难群众十二级" });
            // Levels thirteen to twenty-five share 1.63 here, against 1.73 for the same levels
            // under "定额".
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众二十级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众二十二级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "农村", Fl = (decimal)1.63m, Jsfs = "计算方式二", Zy = "困难群众二十五级" });

            // Sixth block: Xmlb "城镇" with Jsfs "计算方式二". Levels one to five, eight, nine, eleven
            // and twelve repeat the "定额" figures exactly (0.57, 0.12, 0.15, 0.25, 0.24, 0.64).
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "计算方式二", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "计算方式二", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "计算方式二", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.57m, Jsfs = "计算方式二", Zy = "困难群众四级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.12m, Jsfs = "计算方式二", Zy = "困难群众五级" });
            // Levels six, seven and ten differ from the "定额" block by one hundredth: 0.32 here
            // against 0.31 there.
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.32m, Jsfs = "计算方式二", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.32m, Jsfs = "计算方式二", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.15m, Jsfs = "计算方式二", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.25m, Jsfs = "计算方式二", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.32m, Jsfs = "计算方式二", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.24m, Jsfs = "计算方式二", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)0.64m, Jsfs = "计算方式二", Zy = "困难群众十二级" });
            // Levels thirteen to twenty-five share 1.33, two hundredths above the 1.31 used for
            // those levels under "定额".
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众二十级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众二十二级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "城镇", Fl = (decimal)1.33m, Jsfs = "计算方式二", Zy = "困难群众二十五级" });

            // Seventh block: Xmlb "项目类别三" with Jsfs "计算方式二". Only levels six, seven and ten differ
            // from the "定额" version, 0.63 against 0.62. Every other level, including 0.10 at level
            // five and 0.82 from thirteen on, is the same.
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "计算方式二", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "计算方式二", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "计算方式二", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.66m, Jsfs = "计算方式二", Zy = "困难群众四级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.10m, Jsfs = "计算方式二", Zy = "困难群众五级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.63m, Jsfs = "计算方式二", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.63m, Jsfs = "计算方式二", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.34m, Jsfs = "计算方式二", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.53m, Jsfs = "计算方式二", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.63m, Jsfs = "计算方式二", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.52m, Jsfs = "计算方式二", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.55m, Jsfs = "计算方式二", Zy = "困难群众十二级" });
            // Levels thirteen to twenty-five repeat 0.82 unchanged from the "定额" block; the two
            // tails are separate literals, so editing one does not update the other.
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众二十级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众二十二级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别三", Fl = (decimal)0.82m, Jsfs = "计算方式二", Zy = "困难群众二十五级" });

            // Eighth and last block: Xmlb "项目类别四" with Jsfs "计算方式二". It keeps the same
            // out-of-order layout as the "定额" block for this Xmlb, with level sixteen placed after
            // level twenty.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "计算方式二", Zy = "困难群众一级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "计算方式二", Zy = "困难群众二级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "计算方式二", Zy = "困难群众三级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.92m, Jsfs = "计算方式二", Zy = "困难群众四级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.59m, Jsfs = "计算方式二", Zy = "困难群众五级" });
            // Levels six, seven and ten are 1.90 here against 1.86 under "定额", a gap of 0.04.
            // Levels one to five, eight, nine, eleven and twelve keep the "定额" figures.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.90m, Jsfs = "计算方式二", Zy = "困难群众六级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.90m, Jsfs = "计算方式二", Zy = "困难群众七级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.21m, Jsfs = "计算方式二", Zy = "困难群众八级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.37m, Jsfs = "计算方式二", Zy = "困难群众九级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.90m, Jsfs = "计算方式二", Zy = "困难群众十级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.34m, Jsfs = "计算方式二", Zy = "困难群众十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.90m, Jsfs = "计算方式二", Zy = "困难群众十二级" });
            // Levels thirteen to fifteen and seventeen to twenty use 1.79, one hundredth above the
            // 1.78 in the "定额" block.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众十五级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众十七级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众十八级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众十九级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.79m, Jsfs = "计算方式二", Zy = "困难群众二十级" });
            // Level sixteen's row, again out of order. It shares 0.90 with levels twenty-one and
            // twenty-two, where the same three levels hold 0.89 under "定额".
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.90m, Jsfs = "计算方式二", Zy = "困难群众十六级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.90m, Jsfs = "计算方式二", Zy = "困难群众二十一级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)0.90m, Jsfs = "计算方式二", Zy = "困难群众二十二级" });
            // Level twenty-three at 1.24 and levels twenty-four and twenty-five at 1.42 are each
            // slightly above their "定额" figures of 1.23 and 1.40.
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.24m, Jsfs = "计算方式二", Zy = "困难群众二十三级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.42m, Jsfs = "计算方式二", Zy = "困难群众二十四级" });
            list.Add(new GdFl() { Xmlb = "项目类别四", Fl = (decimal)1.42m, Jsfs = "计算方式二", Zy = "困难群众二十五级" });

            // The returned list holds 4 Xmlb values times 2 Jsfs values times 25 levels, 200 rows,
            // with each key triple present once. A key built from any other string, such as an
            // unlisted Xmlb or a differently written level, has no row at all.
            return list;
        }
    }
}
