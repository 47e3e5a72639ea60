/*
 * Computes per-item cost figures for report rows and filters a tree of QingBiaoData nodes. Both
 * filter methods walk the tree recursively. They test nodes against a colon-separated list of
 * key=value conditions over DicData and return a flattened list in which each kept Zcl node comes
 * before its kept descendants. CalculateMaterialCosts and CalculateItemTotals take a table cell,
 * and the attribute keys on that cell decide which computation runs. Their results are written
 * back as strings into the DicData of the item, its children or its resources, and nothing is
 * returned. FormatAmount turns a decimal into display text and shows zero as an empty string.
 */
namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : DataBaseInterFace.ICreatePdf, DataBaseInterFace.IInit
    {
        /// <summary>
        /// Returns an empty string for a zero amount, so a zero is shown as blank rather than as a
        /// number. Any other amount is formatted with the format string returned by
        /// DecryptPayloadText(17622).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.String FormatAmount(System.Decimal amount)
        {
            System.String result;
            // Decimal equality ignores scale, so both 0 and 0.00 take the empty-string branch.
            if (amount == new System.Decimal(0.0000000000))
                result = "";
            else
                result = amount.ToString(Resources.NativeCryptoHelper.DecryptPayloadText(17622));
            return result;
        }
        /// <summary>
        /// Keeps the parts of the subtree under node that lead to a matching Cpgclmx node. A
        /// Cpgclmx node yields a one-element list when it matches and null when it does not. A Zcl
        /// node recurses into its children, gathers their results in order and inserts itself at
        /// index 0 only if at least one descendant survived; otherwise it returns an empty list
        /// rather than null. Any other DataType yields null, and its subtree is not visited. For a
        /// Zcl root with children L1 (match) and L2 (no match), the result is [root, L1].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData> FilterTreeByKeys(DataBaseInterFace.Model.QingBiaoData node, System.String filter)
        {
            // Conditions have the form key=value, and a node matches when any one of them holds,
            // because the results are OR-ed. Each condition needs an '=' or the [1] index throws,
            // and each key must exist in the node's DicData because the lookup is not guarded.
            // With "a=1:b=2", a node matches if DicData["a"] is "1" or DicData["b"] is "2".
            System.String[] conditions = filter.Split(new System.Char[]{':'});
            if (node.DataType == DataBaseInterFace.Model.EnumDataType.Cpgclmx)
            {
                System.Boolean matched = false;
                for (System.Int32 i = 0; i < conditions.Length; i++)
                {
                    System.String condition = conditions[i];
                    // String == compares ordinally and is case-sensitive. Because the split has no
                    // count limit, a condition such as a=x=y compares only against "x". Once
                    // matched is true it stays true, but the left side is still evaluated, so
                    // every condition key is still looked up.
                    matched = ((node.DicData[condition.Split(new System.Char[]{'='})[0]] == condition.Split(new System.Char[]{'='})[1]) || matched);
                }
                if (matched)
                    return new System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData>
                    {
                        node
                    };
                return null;
            }
            // Only Zcl nodes act as containers here; a node of any other type ends the branch with
            // null, which the caller's null check skips.
            if (node.DataType != DataBaseInterFace.Model.EnumDataType.Zcl) return null;
            System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData> result = new System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData>();
            foreach (DataBaseInterFace.Model.QingBiaoData child in node.Children)
            {
                System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData> childResult = FilterTreeByKeys(child, filter);
                if (childResult != null)
                    result.AddRange(childResult);
            }
            // The parent is inserted after its children are gathered, so the list reads in
            // pre-order: each kept Zcl node is followed by its kept descendants.
            if (result.Count > 0)
                result.Insert(0, node);
            return result;
        }
        /// <summary>
        /// Walks the tree like FilterTreeByKeys, with two differences. The conditions are tested on
        /// every node visited, not only on Cpgclmx nodes, so every visited node needs the condition
        /// keys in its DicData. A Zcl node with no children is kept on its own when it matches. A
        /// Zcl node that has children is still kept only when a descendant survives, and its own
        /// match does not count then.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData> FilterTreeKeepingEmptyParents(DataBaseInterFace.Model.QingBiaoData node, System.String filter)
        {
            System.String[] conditions = filter.Split(new System.Char[]{':'});
            System.Boolean matched = false;
            for (System.Int32 i = 0; i < conditions.Length; i++)
            {
                System.String condition = conditions[i];
                matched = ((node.DicData[condition.Split(new System.Char[]{'='})[0]] == condition.Split(new System.Char[]{'='})[1]) || matched);
            }
            // The match is computed before the type checks. For a Cpgclmx node it decides the
            // result right here, and for a Zcl node it is used only in the childless case below.
            if (node.DataType == DataBaseInterFace.Model.EnumDataType.Cpgclmx)
            {
                if (matched)
                    return new System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData>
                    {
                        node
                    };
                return null;
            }
            if (node.DataType != DataBaseInterFace.Model.EnumDataType.Zcl) return null;
            System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData> result = new System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData>();
            // With no children the loop is skipped and result stays empty, leaving the decision to
            // the matched test below.
            if (node.Children.Count != 0)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData child in node.Children)
                {
                    System.Collections.Generic.List<DataBaseInterFace.Model.QingBiaoData> childResult = FilterTreeKeepingEmptyParents(child, filter);
                    if (childResult != null)
                        result.AddRange(childResult);
                }
            }
            // Example: a childless Zcl node whose DicData satisfies a condition returns [node].
            // The same node failing every condition returns an empty list, not null.
            if (result.Count > 0 || (node.Children.Count == 0 && matched))
                result.Insert(0, node);
            return result;
        }
        /// <summary>
        /// Does nothing unless the cell carries the attribute key from DecryptPayloadText(17630)
        /// and the item is Cpgclmx. For each child, it adds up that child's resources of the first
        /// Rcjlb category and writes the sum into the child. It also accumulates the Sl-weighted
        /// totals that become the item's unit figure and its other-cost figure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateMaterialCosts(PdfTableModels.TableCell cell, DataBaseInterFace.Model.ReportData reportData, DataBaseInterFace.Model.QingBiaoData item)
        {
            if (cell.GetAttributes().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17630)))
            {
                System.Decimal otherCost = new System.Decimal(0.0000000000);
                System.Decimal materialTotal = new System.Decimal(0.0000000000);
                // unitMaterial stays 0 when item.Sl is 0, because the division below is skipped
                // then.
                System.Decimal unitMaterial = new System.Decimal(0.0000000000);
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.Cpgclmx)
                {
                    foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
                    {
                        System.Decimal childMaterial = new System.Decimal(0.0000000000);
                        // Resources without ClRef are ignored. A resource's quantity comes from
                        // its DicData entry under the DecryptPayloadText(17652) key. An empty
                        // string there is replaced by the DecryptPayloadText(12942) text before
                        // Convert.ToDecimal, and the key's presence is not checked.
                        foreach (DataBaseInterFace.Model.QingBiaoData resource in child.ListRcj)
                        {
                            if (resource.ClRef != null)
                            {
                                if (resource.ClRef.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14214))
                                {
                                    // For this category, each product of quantity and ClRef.Dj is
                                    // passed through Round2 and added to the child's amount.
                                    childMaterial += System.Linq.Dynamic.MathEx.Round2(System.Convert.ToDecimal((resource.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17652)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : resource.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17652)]) * resource.ClRef.Dj);
                                }
                                else if (resource.ClRef.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14230))
                                {
                                    // For the second category, the product is also multiplied by
                                    // child.Sl and divided by item.Sl; the item.Sl check keeps the
                                    // division from running with a zero divisor. Example, leaving
                                    // Round2 aside: quantity 2, Dj 10, child.Sl 3 and item.Sl 6
                                    // give 2*10*3/6 = 10.
                                    if (item.Sl != new System.Decimal(0.0000000000))
                                    {
                                        otherCost += System.Linq.Dynamic.MathEx.Round2(System.Linq.Dynamic.MathEx.Round2(System.Convert.ToDecimal((resource.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17652)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : resource.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17652)]) * resource.ClRef.Dj * child.Sl) / item.Sl);
                                    }
                                }
                                else if (resource.ClRef.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(14252) && item.Sl != new System.Decimal(0.0000000000))
                                {
                                    // Here Round2 wraps only the product, and the division by
                                    // item.Sl is applied to its result as is.
                                    otherCost += System.Linq.Dynamic.MathEx.Round2(System.Convert.ToDecimal((resource.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17652)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : resource.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17652)]) * resource.ClRef.Dj * child.Sl) / item.Sl;
                                }
                            }
                        }
                        // Written with Add and no ContainsKey check, under the same key,
                        // DecryptPayloadText(17662), that CalculateItemTotals writes only when it
                        // is absent. So if this method runs first, its value is the one kept.
                        child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17662), childMaterial.ToString());
                        // Example, leaving Round2 aside: children with per-child amounts 10 and 4
                        // and Sl 2 and 3 give materialTotal 20 + 12 = 32. With item.Sl 4,
                        // unitMaterial is 8.
                        materialTotal += System.Linq.Dynamic.MathEx.Round2(childMaterial * child.Sl);
                    }
                    if (item.Sl != new System.Decimal(0.0000000000))
                        unitMaterial = materialTotal / item.Sl;
                    // Both item figures are stored as decimal ToString text, also through Add
                    // without a presence check.
                    item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17676), unitMaterial.ToString());
                    item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17690), otherCost.ToString());
                }
            }
        }
        /// <summary>
        /// Chooses one computation from the cell's attribute keys. The keys are tested in a fixed
        /// order with else-if, so only the first key present takes effect. Three branches apply to
        /// Cpgclmx items only and store string results in DicData. The remaining branch hands the
        /// report data and item to ComputeSummaryRows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateItemTotals(PdfTableModels.TableCell cell, DataBaseInterFace.Model.ReportData reportData, DataBaseInterFace.Model.QingBiaoData item)
        {
            if (cell.GetAttributes().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17706)))
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.Cpgclmx)
                {
                    // For each resource listed on the item, sums childResource.Sl * child.Sl over
                    // every child resource with the same RcjId. Example: child A with Sl 2 uses it
                    // at 3 and child B with Sl 5 uses it at 1, so quantity is 6 + 5 = 11. A
                    // resource that no child uses gets 0.
                    foreach (DataBaseInterFace.Model.QingBiaoData resource in item.ListRcj)
                    {
                        System.Decimal quantity = new System.Decimal(0.0000000000);
                        foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
                        {
                            foreach (DataBaseInterFace.Model.QingBiaoData childResource in child.ListRcj)
                            {
                                if (resource.RcjId == childResource.RcjId)
                                    quantity += childResource.Sl * child.Sl;
                            }
                        }
                        // Stored with Add and no ContainsKey check, unlike the guarded writes in
                        // the other branches.
                        resource.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17728), quantity.ToString());
                    }
                }
            }
            else if (cell.GetAttributes().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17740)))
            {
                this.ComputeSummaryRows(reportData, item);
            }
            else if (cell.GetAttributes().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17764)))
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.Cpgclmx)
                {
                    System.Decimal firstAmount = new System.Decimal(0.0000000000);
                    System.Decimal priceAmount = new System.Decimal(0.0000000000);
                    System.Decimal secondAmount = new System.Decimal(0.0000000000);
                    // When no child passes PredicateCache.Instance.IsDataTypeSix, the three
                    // amounts come from the item itself. Otherwise they are summed over the
                    // children passing IsDataTypeSixAlt, each weighted by that child's Sl.
                    if (System.Linq.Enumerable.Count<DataBaseInterFace.Model.QingBiaoData>(System.Linq.Enumerable.Where<DataBaseInterFace.Model.QingBiaoData>(item.Children, PredicateCache.Instance.IsDataTypeSix)) == 0)
                    {
                        // Empty DicData values are replaced by the DecryptPayloadText(12942) text
                        // before conversion; both keys are read without a presence check.
                        firstAmount = System.Convert.ToDecimal((item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17784)]);
                        secondAmount = System.Convert.ToDecimal((item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17806)]);
                        priceAmount = item.Sj;
                    }
                    else
                    {
                        foreach (DataBaseInterFace.Model.QingBiaoData child in System.Linq.Enumerable.Where<DataBaseInterFace.Model.QingBiaoData>(item.Children, PredicateCache.Instance.IsDataTypeSixAlt))
                        {
                            // Example: children with Sl 2 and 3 whose first values are 5 and 10
                            // give firstAmount 2*5 + 3*10 = 40. priceAmount and secondAmount are
                            // built the same way from Sj and from the second key.
                            firstAmount += System.Convert.ToDecimal((child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17784)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17784)]) * child.Sl;
                            priceAmount += child.Sj * child.Sl;
                            secondAmount += System.Convert.ToDecimal((child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17806)] == "") ? Resources.NativeCryptoHelper.DecryptPayloadText(12942) : child.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(17806)]) * child.Sl;
                        }
                    }
                    // Each amount is passed through Round2 and written only when its key is
                    // absent, so a value already in the item's DicData is left as it is.
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17816)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17816), System.Linq.Dynamic.MathEx.Round2(firstAmount).ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17848)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17848), System.Linq.Dynamic.MathEx.Round2(secondAmount).ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17868)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17868), System.Linq.Dynamic.MathEx.Round2(priceAmount).ToString());
                }
            }
            else if (cell.GetAttributes().ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17886)))
            {
                if (item.DataType == DataBaseInterFace.Model.EnumDataType.Cpgclmx)
                {
                    System.Decimal laborSum = new System.Decimal(0.0000000000);
                    System.Decimal materialSum = new System.Decimal(0.0000000000);
                    System.Decimal totalSum = new System.Decimal(0.0000000000);
                    System.Decimal machineSum = new System.Decimal(0.0000000000);
                    System.Decimal feeASum = new System.Decimal(0.0000000000);
                    System.Decimal feeCSum = new System.Decimal(0.0000000000);
                    System.Decimal feeBSum = new System.Decimal(0.0000000000);
                    System.Decimal estimatedSum = new System.Decimal(0.0000000000);
                    System.Decimal rateA = new System.Decimal(0.0000000000);
                    System.Decimal rateB = new System.Decimal(0.0000000000);
                    System.Decimal rateC = new System.Decimal(0.0000000000);
                    // The three rates are read from reportData.ListDwhz by matching Fylb against
                    // label strings. The first label set is used when the item has the
                    // DecryptPayloadText(17906) key and Cslb equals 2; otherwise the second set is
                    // used. Only the labels for rateA and rateB differ between the sets, and rateC
                    // uses the same label in both. The loops do not stop at a match, so a later
                    // summary with the same Fylb overrides an earlier one, and a rate with no
                    // matching summary stays 0.
                    if (item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17906)) && item.Cslb == 2)
                    {
                        foreach (DataBaseInterFace.Model.QingBiaoData summary in reportData.ListDwhz)
                        {
                            if (summary.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(17918))
                                rateA = summary.Fl;
                            else if (summary.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(17936))
                                rateC = summary.Fl;
                            else if (summary.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(17958))
                                rateB = summary.Fl;
                        }
                    }
                    else
                    {
                        foreach (DataBaseInterFace.Model.QingBiaoData summary in reportData.ListDwhz)
                        {
                            if (summary.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(17974))
                                rateA = summary.Fl;
                            else if (summary.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(17936))
                                rateC = summary.Fl;
                            else if (summary.Fylb == Resources.NativeCryptoHelper.DecryptPayloadText(17992))
                                rateB = summary.Fl;
                        }
                    }
                    // Each child is costed from its own resources. This gives per-unit figures
                    // that are stored on the child and then weighted by child.Sl into the item
                    // sums.
                    foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
                    {
                        System.Decimal materialCost = new System.Decimal(0.0000000000);
                        System.Decimal laborCost = new System.Decimal(0.0000000000);
                        System.Decimal machineCost = new System.Decimal(0.0000000000);
                        System.Decimal unitTotal = new System.Decimal(0.0000000000);
                        System.Decimal estimatedMaterial = new System.Decimal(0.0000000000);
                        System.Decimal mainMaterial = new System.Decimal(0.0000000000);
                        System.Decimal flaggedMaterial = new System.Decimal(0.0000000000);
                        System.Decimal secondMaterial = new System.Decimal(0.0000000000);
                        System.Decimal thirdMaterial = new System.Decimal(0.0000000000);
                        foreach (DataBaseInterFace.Model.QingBiaoData resource in child.ListRcj)
                        {
                            // For each resource with ClRef, the product Sl * ClRef.Dj is sorted
                            // three ways. Rcjlb puts it into labor, material or machine. RcjLbMx
                            // puts it into one of three further buckets. The flag under key 18080
                            // puts it into flaggedMaterial. A resource can therefore add to
                            // several buckets at once.
                            if (resource.ClRef != null)
                            {
                                if (resource.ClRef.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18008))
                                    laborCost += resource.Sl * resource.ClRef.Dj;
                                else if (resource.ClRef.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18016))
                                {
                                    materialCost += resource.Sl * resource.ClRef.Dj;
                                    // The lowered flag under DecryptPayloadText(18024) is compared
                                    // with the DecryptPayloadText(11482) text, and matching
                                    // material or machine entries also add their Round2 product to
                                    // estimatedMaterial. This key is read without a presence
                                    // check, as is the 18080 key for every resource with ClRef.
                                    if (resource.ClRef.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                        estimatedMaterial += System.Linq.Dynamic.MathEx.Round2(resource.Sl * resource.ClRef.Dj);
                                }
                                else if (resource.ClRef.Rcjlb == Resources.NativeCryptoHelper.DecryptPayloadText(18038))
                                {
                                    machineCost += resource.Sl * resource.ClRef.Dj;
                                    if (resource.ClRef.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18024)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                        estimatedMaterial += System.Linq.Dynamic.MathEx.Round2(resource.Sl * resource.ClRef.Dj);
                                }
                                if (resource.ClRef.RcjLbMx == Resources.NativeCryptoHelper.DecryptPayloadText(18046))
                                    mainMaterial += resource.Sl * resource.ClRef.Dj;
                                else if (resource.ClRef.RcjLbMx == Resources.NativeCryptoHelper.DecryptPayloadText(18054))
                                    secondMaterial += resource.Sl * resource.ClRef.Dj;
                                else if (resource.ClRef.RcjLbMx == Resources.NativeCryptoHelper.DecryptPayloadText(18066))
                                    thirdMaterial += resource.Sl * resource.ClRef.Dj;
                                if (resource.ClRef.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(18080)].ToLower() == Resources.NativeCryptoHelper.DecryptPayloadText(11482))
                                    flaggedMaterial += resource.Sl * resource.ClRef.Dj;
                            }
                        }
                        laborCost = System.Linq.Dynamic.MathEx.Round2(laborCost);
                        // The Rcjlb-based material sum gathered above is replaced here by the sum
                        // of the four Round2 buckets. The material cost stored later therefore
                        // comes from RcjLbMx and the 18080 flag, not from Rcjlb.
                        materialCost = System.Linq.Dynamic.MathEx.Round2(secondMaterial) + System.Linq.Dynamic.MathEx.Round2(thirdMaterial) + System.Linq.Dynamic.MathEx.Round2(mainMaterial) + System.Linq.Dynamic.MathEx.Round2(flaggedMaterial);
                        machineCost = System.Linq.Dynamic.MathEx.Round2(machineCost);
                        mainMaterial = System.Linq.Dynamic.MathEx.Round2(mainMaterial);
                        flaggedMaterial = System.Linq.Dynamic.MathEx.Round2(flaggedMaterial);
                        // Example: labor 100, material 150 and machine 50 give unitTotal 300.
                        unitTotal = System.Linq.Dynamic.MathEx.Round2(laborCost + materialCost + machineCost);
                        System.Decimal feeA;
                        System.Decimal feeC;
                        System.Decimal feeB;
                        // The fee basis depends on the item's DicData entry under
                        // DecryptPayloadText(11408), which is read without a presence check. If it
                        // equals the DecryptPayloadText(18092) text, each fee is labor times its
                        // rate over 100, so labor 100 and rateA 5 give feeA 5.
                        if (item.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(11408)] == Resources.NativeCryptoHelper.DecryptPayloadText(18092))
                        {
                            feeA = System.Linq.Dynamic.MathEx.Round2(laborCost * rateA / new System.Decimal(100));
                            feeC = System.Linq.Dynamic.MathEx.Round2(laborCost * rateC / new System.Decimal(100));
                            feeB = System.Linq.Dynamic.MathEx.Round2(laborCost * rateB / new System.Decimal(100));
                        }
                        else
                        {
                            // Otherwise fees A and B are based on unitTotal minus mainMaterial and
                            // flaggedMaterial, and fee C on mainMaterial plus flaggedMaterial.
                            // Example: unitTotal 300, mainMaterial 80, flaggedMaterial 20, rateA 5
                            // and rateC 3 give a base of 200 and feeA 10, and a base of 100 and
                            // feeC 3.
                            feeA = System.Linq.Dynamic.MathEx.Round2(System.Linq.Dynamic.MathEx.Round2(unitTotal - mainMaterial - flaggedMaterial) * rateA / new System.Decimal(100));
                            feeC = System.Linq.Dynamic.MathEx.Round2(System.Linq.Dynamic.MathEx.Round2(mainMaterial + flaggedMaterial) * rateC / new System.Decimal(100));
                            feeB = System.Linq.Dynamic.MathEx.Round2(System.Linq.Dynamic.MathEx.Round2(unitTotal - mainMaterial - flaggedMaterial) * rateB / new System.Decimal(100));
                        }
                        // Each per-unit figure is multiplied by child.Sl and passed through Round2
                        // before it is added, so the item totals are sums of per-child Round2
                        // results. Example: unitTotal 300 with child.Sl 2 adds 600 to totalSum.
                        totalSum += System.Linq.Dynamic.MathEx.Round2(unitTotal * child.Sl);
                        laborSum += System.Linq.Dynamic.MathEx.Round2(laborCost * child.Sl);
                        materialSum += System.Linq.Dynamic.MathEx.Round2(materialCost * child.Sl);
                        machineSum += System.Linq.Dynamic.MathEx.Round2(machineCost * child.Sl);
                        feeASum += System.Linq.Dynamic.MathEx.Round2(feeA * child.Sl);
                        feeCSum += System.Linq.Dynamic.MathEx.Round2(feeC * child.Sl);
                        feeBSum += System.Linq.Dynamic.MathEx.Round2(feeB * child.Sl);
                        estimatedSum += System.Linq.Dynamic.MathEx.Round2(estimatedMaterial * child.Sl);
                        // Child values are written only when their key is absent. The material key
                        // here is the one CalculateMaterialCosts also writes, so a value set there
                        // earlier is kept.
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18104)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18104), unitTotal.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18118)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18118), laborCost.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(17662)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(17662), materialCost.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18132)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18132), machineCost.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18146)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18146), feeA.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18160)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18160), feeC.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18178)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18178), feeB.ToString());
                        if (!child.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18190)))
                            child.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18190), estimatedMaterial.ToString());
                    }
                    // The item receives the three rates and the eight sums as decimal ToString
                    // text, again only where the key is not already present.
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18204)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18204), rateA.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18218)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18218), rateB.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18230)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18230), rateC.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18248)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18248), totalSum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18262)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18262), laborSum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18276)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18276), materialSum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18290)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18290), machineSum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18304)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18304), feeASum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18318)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18318), feeCSum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18336)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18336), feeBSum.ToString());
                    if (!item.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(18348)))
                        item.DicData.Add(Resources.NativeCryptoHelper.DecryptPayloadText(18348), estimatedSum.ToString());
                }
            }
        }
    }
}
