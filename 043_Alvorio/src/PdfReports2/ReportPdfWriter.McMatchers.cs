/*
 * Holds the per-instance state that the partial report writer uses to lay out a PDF from database
 * record models, and defines small holder classes whose methods test a QingBiaoData candidate
 * against a stored record. The holders fall into five kinds of test: same Bh with the Rcjlb text
 * decrypted from 14214 while Mc is outside, or inside, a fixed set of four decrypted names; same
 * Bh with the Rcjlb text from 18910; same Bh with the Rcjlb text from 14194; and a cross-key
 * DicData comparison. Every kind is repeated in numbered copies that share no code, so a change to
 * one condition must be repeated in every copy meant to follow it.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using Resources;
namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {


        /// <summary>
        /// 表单变化高度的最大值
        /// </summary>
        static int CommonMaxAddHeight = 10;
        /// <summary>
        /// Starts false for every new writer. CommonMaxAddHeight above, by contrast, is static and
        /// not readonly, so any assignment to it changes the limit for every writer in the process.
        /// </summary>
        bool BlnBj = false;
        /// <summary>
        /// This reference and the four model references below have no initializer; they hold their
        /// default value until code assigns them.
        /// </summary>
        DataBaseInterFace.Model.AtMyPrintModel pmo;
        DataBaseInterFace.Model.TemplateFileInfo tfo;
        DataBaseInterFace.Model.TemplateFilePageInfoModel tfoline;
        DataBaseInterFace.Model.PrintPageList ppl;
        DataBaseInterFace.Model.JibenxinxiData jbxx;
        /// <summary>
        /// 鉴定报告
        /// </summary>
        DataBaseInterFace.Model.JianDingBaoGaoData[] jbxxjd;
        /// <summary>
        /// These arrays, like jbxxjd above and jbxxother and jsono below, start unassigned. The
        /// List fields are created with the writer and start empty, so code can count on a list
        /// existing but must check an array before reading it.
        /// </summary>
        DataBaseInterFace.Model.BiaoshizhuData[] bszo;
        DataBaseInterFace.Model.BiaobankuaiData[] bo;
        DataBaseInterFace.Model.FormData[] fo;
        DataBaseInterFace.Model.JibenxinxiData[] jbxxother;
        /// <summary>
        /// arr and arrouter are separate lists of the same element type; each entry is a whole
        /// FormData array, so one entry groups several records rather than holding one.
        /// </summary>
        List<DataBaseInterFace.Model.FormData[]> arr = new List<DataBaseInterFace.Model.FormData[]>();
        List<DataBaseInterFace.Model.FormData[]> arrouter = new List<DataBaseInterFace.Model.FormData[]>();
        List<DataBaseInterFace.Model.JibenxinxiData[]> otherlist = new List<DataBaseInterFace.Model.JibenxinxiData[]>();
        /// <summary>
        /// heightarr and currheightarr hold plain ints and start empty; reading an index before
        /// items are added throws ArgumentOutOfRangeException.
        /// </summary>
        List<int> heightarr = new List<int>();
        List<int> currheightarr = new List<int>();
        List<DataBaseInterFace.Model.JibenxinxiData[]> arrjb = new List<DataBaseInterFace.Model.JibenxinxiData[]>();
        /// <summary>
        /// arrth and arrjl collect arrays of QingBiaoData, while thlist, jllist and the th lists
        /// below hold single records; each list is its own instance, so adding to one leaves the
        /// others unchanged.
        /// </summary>
        List<DataBaseInterFace.Model.QingBiaoData[]> arrth = new List<DataBaseInterFace.Model.QingBiaoData[]>();
        List<DataBaseInterFace.Model.QingBiaoData> thlist = new List<DataBaseInterFace.Model.QingBiaoData>();
        List<DataBaseInterFace.Model.QingBiaoData[]> arrjl = new List<DataBaseInterFace.Model.QingBiaoData[]>();
        List<DataBaseInterFace.Model.QingBiaoData> jllist = new List<DataBaseInterFace.Model.QingBiaoData>();
        List<DataBaseInterFace.Model.QingBiaoData> th4list = new List<DataBaseInterFace.Model.QingBiaoData>();
        List<DataBaseInterFace.Model.QingBiaoData> th5list = new List<DataBaseInterFace.Model.QingBiaoData>();
        List<DataBaseInterFace.Model.QingBiaoData> th6list = new List<DataBaseInterFace.Model.QingBiaoData>();
        List<DataBaseInterFace.Model.QingBiaoData> th4list2 = new List<DataBaseInterFace.Model.QingBiaoData>();
        List<DataBaseInterFace.Model.FormBiaoZuoData[]> arrbz = new List<DataBaseInterFace.Model.FormBiaoZuoData[]>();
        /// <summary>
        /// jsonarr
        /// </summary>
        List<DataBaseInterFace.Model.JsonData[]> arr1 = new List<DataBaseInterFace.Model.JsonData[]>();
        /// <summary>
        /// Unlike arr1, which exists from construction, this array stays unassigned until code sets
        /// it.
        /// </summary>
        DataBaseInterFace.Model.JsonData[] jsono;

        private sealed partial class ExcludedMcMatcher1
        {
            /// <summary>
            /// Returns true only for a candidate that shares Target's Bh, whose Rcjlb equals the
            /// text decrypted from 14214, and whose Mc is none of four decrypted names. The
            /// &amp;&amp; chain stops at the first failing test, so a candidate with a different Bh
            /// is rejected before any decryption; otherwise up to five DecryptPayloadText calls run
            /// per candidate.
            /// </summary>
            internal bool MatchesExcludedMc1(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Example: for a candidate whose Bh equals Target.Bh and whose Rcjlb matches the
                // 14214 text, an Mc equal to the 21058 text makes this false, while the included
                // test with the same Target returns true. For such candidates exactly one of the
                // two tests holds.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        /// <summary>
        /// Target is read on every call of the method below, so it has to be assigned before the
        /// method is passed to a search; the class has no constructor to set it.
        /// </summary>
        private sealed class IncludedMcMatcher1
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// The signature fits Predicate&lt;QingBiaoData&gt;. This is the complement of the
            /// excluded test: same Bh and 14214 Rcjlb text, but Mc must equal one of the same four
            /// names, and the || chain stops at the first name that matches.
            /// </summary>
            internal bool MatchesIncludedMc1(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        /// <summary>
        /// Accepts candidates with Target's Bh and the Rcjlb text decrypted from 18910; there is no
        /// Mc filter, so any Mc passes.
        /// </summary>
        private sealed class DetailItemContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb18910One(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class ChildRowState2
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Bh is not compared here. The candidate's DicData value under the 60000 key is
            /// matched against Target's value under the 60008 key, a different key, so swapping
            /// candidate and Target can change the result. Both indexers are read without a
            /// presence check, so each record must carry its key.
            /// </summary>
            internal bool MatchesDicDataKey1(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DicData[NativeCryptoHelper.DecryptPayloadText(60000)]
                    == Target.DicData[NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }

        private sealed class DetailRowState
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Same Bh plus the Rcjlb text from 14194; it differs from the 18910 tests only in that
            /// number.
            /// </summary>
            internal bool MatchesRcjlb14194One(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }

        private sealed class ExcludedMcMatcher2
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Same condition as MatchesExcludedMc1 but with this class's own Target. The five
            /// excluded copies and five included copies must list the same four names, or the pairs
            /// stop being complements.
            /// </summary>
            internal bool MatchesExcludedMc2(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        private sealed class IncludedMcMatcher2
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Second copy of the included-Mc test; keep its four names in step with
            /// MatchesExcludedMc2.
            /// </summary>
            internal bool MatchesIncludedMc2(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        private sealed class FourthDetailRowState
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Second copy of the 18910 test, identical in condition to MatchesRcjlb18910One.
            /// </summary>
            internal bool MatchesRcjlb18910Two(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class ChildRow
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Second copy of the cross-key DicData test; the same key order applies, 60000 on the
            /// candidate and 60008 on Target.
            /// </summary>
            internal bool MatchesDicDataKey2(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.DicData[NativeCryptoHelper.DecryptPayloadText(60000)]
                    == Target.DicData[NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }

        private sealed class DetailRow
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Second copy of the 14194 test; only the Target it reads differs from
            /// MatchesRcjlb14194One.
            /// </summary>
            internal bool MatchesRcjlb14194Two(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }

        private sealed class ExcludedMcMatcher3
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesExcludedMc3(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Third copy of the excluded-Mc test, with up to five decryptions per candidate
                // whose Bh matches.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        private sealed class IncludedMcMatcher3
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesIncludedMc3(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Third included-Mc copy; true only when Mc hits one of the four names that
                // MatchesExcludedMc3 rejects.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        private sealed class Rcjlb18910Matcher3
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb18910Three(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Third copy of the 18910 test, with no Mc condition.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class DicDataKeyMatcher3
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesDicDataKey3(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Third cross-key DicData test; a record without the 60000 key fails on the
                // indexer rather than returning false.
                return p.DicData[NativeCryptoHelper.DecryptPayloadText(60000)]
                    == Target.DicData[NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }

        private sealed class ItemContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb14194Three(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Third copy of the 14194 test.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }

        private sealed class ExcludedMcMatcher4
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesExcludedMc4(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fourth excluded-Mc copy; its name list must match MatchesIncludedMc4 for the
                // pair to split records cleanly.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        private sealed class IncludedMcMatcher4
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesIncludedMc4(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fourth included-Mc copy.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        private sealed class FourthItemContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb18910Four(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fourth copy of the 18910 test.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class ChildRowContext3
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesDicDataKey4(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fourth cross-key DicData test; like the others, it ignores Bh and Rcjlb
                // entirely.
                return p.DicData[NativeCryptoHelper.DecryptPayloadText(60000)]
                    == Target.DicData[NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }

        private sealed class ItemRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb14194Four(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fourth copy of the 14194 test.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }

        private sealed class DetailRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            /// <summary>
            /// Despite the class name, this method is the fifth excluded-Mc test, with the same
            /// condition as MatchesExcludedMc1.
            /// </summary>
            internal bool MatchesExcludedMc5(DataBaseInterFace.Model.QingBiaoData p)
            {
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60020)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(21058)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(58154)
                    && p.Mc != NativeCryptoHelper.DecryptPayloadText(60034);
            }
        }

        private sealed class IncludedMcMatcher5
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesIncludedMc5(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fifth included-Mc copy, the complement of MatchesExcludedMc5 for candidates with
                // matching Bh and 14214 Rcjlb text.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14214)
                    && (p.Mc == NativeCryptoHelper.DecryptPayloadText(60020)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(21058)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(58154)
                        || p.Mc == NativeCryptoHelper.DecryptPayloadText(60034));
            }
        }

        private sealed class LastRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb18910Five(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fifth copy of the 18910 test.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(18910);
            }
        }

        private sealed class DetailRowContext2
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesDicDataKey5(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fifth cross-key DicData test, with the same key order as the other four.
                return p.DicData[NativeCryptoHelper.DecryptPayloadText(60000)]
                    == Target.DicData[NativeCryptoHelper.DecryptPayloadText(60008)];
            }
        }

        private sealed class FirstGroupRowContext
        {
            public DataBaseInterFace.Model.QingBiaoData Target;

            internal bool MatchesRcjlb14194Five(DataBaseInterFace.Model.QingBiaoData p)
            {
                // Fifth copy of the 14194 test, the last of the numbered predicates.
                return p.Bh == Target.Bh
                    && p.Rcjlb == NativeCryptoHelper.DecryptPayloadText(14194);
            }
        }

        private sealed partial class ExcludingCodesMatcher
        {
            /// <summary>
            /// BaseRecord is the only member shown for this class: a public field with no
            /// initializer, so it must be assigned before it is read.
            /// </summary>
            public DataBaseInterFace.Model.QingBiaoData BaseRecord;
        }
    }
}
