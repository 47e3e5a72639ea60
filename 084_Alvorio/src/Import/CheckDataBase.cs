/*
 * Validates imported project data against rules read from an XML configuration file and returns
 * every finding as one text report. Check loads the file whose name starts with CheckConfig from
 * the configuration folder and walks each group element under the Check root. For each rule it
 * picks the rows that the group name selects and hands them, with the rule's attributes, to
 * CheckValues. CheckValues runs the uniqueness, length, precision and pattern checks, and these
 * append to six message builders held on the instance. Rules in the OtherCheck and OtherCheckExt
 * groups instead call a method found by reflection and append the text it returns. At the end the
 * builders are joined in a fixed order to form the result.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using UnitProject = DataBaseInterFace.Model.Dwgc;  // the unit project is the model's Dwgc
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Alvorio.Import
{
    /// <summary>
    /// Holds the message state of one validation run; callers obtain an object through GetInstance
    /// and call Check on it.
    /// </summary>
    public class CheckDataBase
    {
        /// <summary>
        /// There is one builder per kind of finding. Check recreates all six before it reads any
        /// rule, so messages never carry over from an earlier call, and the result joins them in
        /// the order declared here. Because this state lives on the instance, two Check calls
        /// running at the same time on one object would write into the same builders.
        /// </summary>
        StringBuilder uniquenessMsg;
        StringBuilder minMsg;
        StringBuilder maxMsg;
        StringBuilder precisionMsg;
        StringBuilder matchMsg;
        /// <summary>
        /// Receives the text returned by the reflected OtherCheck and OtherCheckExt methods, plus
        /// the not-found notices; no category header is ever written here.
        /// </summary>
        StringBuilder otherCheckMsg;


        /// <summary>
        /// Builds a new object on every call rather than handing out a shared one, so each caller
        /// gets its own message builders.
        /// </summary>
        public static CheckDataBase GetInstance()
        {
            return new CheckDataBase();
        }

        /// <summary>
        /// tbXm is the project whose data is checked. folder_config is the folder searched for the
        /// configuration file, and it is also passed on to the reflected checks. ztbLb is compared
        /// with a rule's ZtbLb attribute to decide whether an OtherCheck or OtherCheckExt rule
        /// applies. The result is the report text, an empty string when nothing is found, or a
        /// fixed message when the configuration file name cannot be resolved.
        /// </summary>
        public string Check(XmData tbXm, string folder_config, string ztbLb)
        {

            uniquenessMsg = new StringBuilder();
            minMsg = new StringBuilder();
            maxMsg = new StringBuilder();
            precisionMsg = new StringBuilder();
            matchMsg = new StringBuilder();
            otherCheckMsg = new StringBuilder();
            // Built once per call, before any rule is read, and shared by every OtherCheck rule;
            // their methods are invoked on it without arguments.
            CheckDataEx ce = new CheckDataEx(tbXm, folder_config);
            string folder_option_check = EncryptHelper.GetFileName(folder_config, "CheckConfig");
            // A null file name ends the run at once and returns this message in place of a report,
            // so no check runs at all.
            if (folder_option_check == null)
            {
                return "CheckConfig开头文件不存在或不唯一";
            }

            // The configuration is read through EncryptHelper.GetXmlStream rather than opened as a
            // plain file, and the stream it returns is what the XmlDocument loads.
            MemoryStream ms = DataBaseInterFace.EncryptHelper.GetXmlStream(folder_option_check);
            XmlDocument xdoc = new XmlDocument();
            // With XmlResolver set to null, the loader does not resolve external resources such as
            // DTDs or entities that the file references.
            xdoc.XmlResolver = null;
            xdoc.Load(ms);
            // Selecting "Check" from the document node matches only a root element of that name.
            // If the root has any other name the loops are skipped and the report is empty.
            XmlElement root = (XmlElement)xdoc.SelectSingleNode("Check");
            if (root != null)
            {
                // Each element child of the root is a group, and the group's name chooses the data
                // set. Each element child of a group is one rule. Comments, text and other
                // non-element nodes are skipped at both levels.
                foreach (XmlNode nodeDoFunc in root.ChildNodes)
                {
                    if (nodeDoFunc.NodeType == XmlNodeType.Element)
                    {
                        foreach (XmlNode node in nodeDoFunc.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                XmlElement ele = node as XmlElement;
                                // GetAttribute returns an empty string for a missing attribute.
                                // Every check below treats an empty setting as switched off, so a
                                // rule runs only the checks whose attributes it sets.
                                string fieldName = ele.GetAttribute("FieldName");
                                string description = ele.GetAttribute("Description");
                                string isUniqueness = ele.GetAttribute("IsUniqueness");
                                string maxLength = ele.GetAttribute("MaxLength");
                                string minLength = ele.GetAttribute("MinLength");
                                string precision = ele.GetAttribute("Precision");
                                string match = ele.GetAttribute("Match");
                                // These flags are created fresh for each rule and passed by
                                // reference through every CheckValues call of that rule. As a
                                // result a category header is written once per rule, even when the
                                // rule spans many unit projects or parent rows. For example, a
                                // Qdmx rule that finds over-long values in three unit projects
                                // yields one header followed by three location lines.
                                bool hasErrorBtUniqueness = false;
                                bool hasErrorBtMax = false;
                                bool hasErrotBtMin = false;
                                bool hasErrorBtPrecision = false;
                                bool hasErrotBtMatch = false;

                                // The group name decides which rows are checked. A name with no
                                // case here produces nothing, and so does a rule whose check
                                // attributes are all empty.
                                switch (nodeDoFunc.Name)
                                {
                                    case "Xmxx":
                                        // Project-level data is a single row, so the list has one
                                        // item and a uniqueness check on it can never find a
                                        // duplicate. gc is null here, so findings carry no project
                                        // number or name.
                                        var lstXmxx = new List<IDicData> { tbXm.Xmxx }.Cast<IDicData>().ToList();
                                        CheckValues(fieldName, description, null, lstXmxx, isUniqueness,
                                            maxLength, minLength, precision, match,
                                            ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        break;
                                    case "Dxgc":
                                        // Only items of gGcList whose Lb is 2 are checked here,
                                        // and in the Dwgc case below only those whose Lb is 3.
                                        // These rows are unit projects themselves, so no gc is
                                        // passed for them.
                                        var lstDxgc = tbXm.gGcList.Where(o => o.Lb == 2).Cast<IDicData>().ToList();
                                        CheckValues(fieldName, description, null, lstDxgc, isUniqueness,
                                            maxLength, minLength, precision, match,
                                            ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        break;
                                    case "Dwgc":
                                        var lstDwgc = tbXm.gGcList.Where(o => o.Lb == 3).Cast<IDicData>().ToList();
                                        CheckValues(fieldName, description, null, lstDwgc, isUniqueness,
                                            maxLength, minLength, precision, match,
                                            ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        break;
                                    case "Ztbxx":
                                        // Like Xmxx, this is a single row checked without a unit
                                        // project.
                                        var lstZtbxx = new List<IDicData> { tbXm.Ztbxx }.Cast<IDicData>().ToList();
                                        CheckValues(fieldName, description, null, lstZtbxx, isUniqueness,
                                            maxLength, minLength, precision, match,
                                            ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        break;
                                    case "Dwhz":
                                        // From here on the rows belong to a unit project. Each
                                        // loop passes that project as gc, so findings name it, and
                                        // uniqueness is judged within one project's list, not
                                        // across projects. Dwhz walks all of gGcList with no Lb
                                        // filter.
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstDxgcDwhz = gc.ListDwhz.Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstDxgcDwhz, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "Gfsj":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstGfsj = gc.ListGfsj.Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstGfsj, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "Qdbt":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            // Qdbt and Qdmx split ListFbfx by DataType: this case
                                            // keeps the FenBu rows and the next one keeps the
                                            // QingDan rows.
                                            var lstQdbt = gc.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstQdbt, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "Qdmx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstQdmx = gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstQdmx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "QdRcj":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            // Resource rows are grouped per QingDan row, so
                                            // uniqueness is tested within one row's ListRcj. That
                                            // parent row's Bh and Mc are passed as strBh and
                                            // strMc, and they appear only in uniqueness findings.
                                            foreach (QingBiaoData fbfxmx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                                            {
                                                var lstQdRcj = fbfxmx.ListRcj.Cast<IDicData>().ToList();

                                                CheckValues(fieldName, description, gc, lstQdRcj, isUniqueness,
                                                    maxLength, minLength, precision, match,
                                                    ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch, fbfxmx.Bh, fbfxmx.Mc);


                                            }

                                        }
                                        break;
                                    case "De":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            foreach (QingBiaoData fbfxmx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                                            {
                                                // De checks the Children of each QingDan row, and
                                                // DeRcj below goes one level further down into each
                                                // child's ListRcj.
                                                var lstDe = fbfxmx.Children.Cast<IDicData>().ToList();
                                                CheckValues(fieldName, description, gc, lstDe, isUniqueness,
                                                    maxLength, minLength, precision, match,
                                                    ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch, fbfxmx.Bh, fbfxmx.Mc);
                                            }
                                        }
                                        break;
                                    case "DeRcj":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            foreach (QingBiaoData fbfxmx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
                                            {
                                                foreach (QingBiaoData de in fbfxmx.Children)
                                                {
                                                    var lstDeRcj = de.ListRcj.Cast<IDicData>().ToList();
                                                    CheckValues(fieldName, description, gc, lstDeRcj, isUniqueness,
                                                        maxLength, minLength, precision, match,
                                                        ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch, de.Bh, de.Mc);
                                                }
                                            }
                                        }
                                        break;
                                    case "Csxm1Bt":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            // The four Csxm cases filter ListCsxm by Cslb 1 or 2
                                            // together with a DataType. The Bt cases keep FenBu
                                            // rows, Csxm1Mx keeps Cs rows, and Csxm2Mx keeps
                                            // QingDan rows.
                                            var lstCsxm1Bt = gc.ListCsxm.Where(o => o.Cslb == 1 && o.DataType == EnumDataType.FenBu).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstCsxm1Bt, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "Csxm1Mx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstCsxm1Mx = gc.ListCsxm.Where(o => o.Cslb == 1 && o.DataType == EnumDataType.Cs).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstCsxm1Mx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "Csxm2Bt":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstCsxm2Bt = gc.ListCsxm.Where(o => o.Cslb == 2 && o.DataType == EnumDataType.FenBu).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstCsxm2Bt, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "Csxm2Mx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstCsxm2Mx = gc.ListCsxm.Where(o => o.Cslb == 2 && o.DataType == EnumDataType.QingDan).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstCsxm2Mx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "QtxmMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            // ListQtxm is taken whole per unit project. The cases
                                            // that follow instead filter ListQtxmEx, each keeping
                                            // the rows of a single DataType.
                                            var lstQtxmMx = gc.ListQtxm.Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstQtxmMx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;

                                    case "ZljeMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstZljeMx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zlje).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstZljeMx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "ClzgMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstClzgMx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstClzgMx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "ZygczgMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstZygczgMx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zygczg).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstZygczgMx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "JrgBt":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstJrgBt = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstJrgBt, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "JrgMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            // JrgMx checks the Children of each Jrg row one parent
                                            // at a time, so uniqueness is judged within a single
                                            // parent. No parent Bh or Mc is passed, so duplicate
                                            // lines here show empty ones.
                                            foreach (var item in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg))
                                            {
                                                var lstJrgMx = item.Children.Cast<IDicData>().ToList();
                                                CheckValues(fieldName, description, gc, lstJrgMx, isUniqueness,
                                                    maxLength, minLength, precision, match,
                                                    ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                            }
                                        }
                                        break;
                                    case "ZcbfwfMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstZcbfwfMx = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Zcbfwf).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstZcbfwfMx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "FaBaoRenCl":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstFaBaoRenCl = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstFaBaoRenCl, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "ChengBaoRenCeCl":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstChengBaoRenCeCl = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenCeCl).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstChengBaoRenCeCl, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "ChengBaoRenZsCl":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstChengBaoRenZsCl = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.ChengBaoRenZsCl).Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstChengBaoRenZsCl, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "RcjhzMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstRcjhzMx = gc.ListRcjhzMx.Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstRcjhzMx, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "RcjPb":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            // RcjPb, and JjcxMx further down, check children one
                                            // parent at a time and pass the parent's Bh and Mc for
                                            // uniqueness findings.
                                            foreach (QingBiaoData rcjhzmx in gc.ListRcjhzMx)
                                            {
                                                var lstRcjPb = rcjhzmx.Children.Cast<IDicData>().ToList();
                                                CheckValues(fieldName, description, gc, lstRcjPb, isUniqueness,
                                                    maxLength, minLength, precision, match,
                                                    ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch, rcjhzmx.Bh, rcjhzmx.Mc);
                                            }

                                        }
                                        break;
                                    case "JjcxBt":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            var lstJjcxBt = gc.ListJjcx.Cast<IDicData>().ToList();
                                            CheckValues(fieldName, description, gc, lstJjcxBt, isUniqueness,
                                                maxLength, minLength, precision, match,
                                                ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch);
                                        }
                                        break;
                                    case "JjcxMx":
                                        foreach (UnitProject gc in tbXm.gGcList)
                                        {
                                            foreach (QingBiaoData jjcx in gc.ListJjcx)
                                            {
                                                var lstJjcxMx = jjcx.Children.Cast<IDicData>().ToList();
                                                CheckValues(fieldName, description, gc, lstJjcxMx, isUniqueness,
                                                    maxLength, minLength, precision, match,
                                                    ref hasErrorBtUniqueness, ref hasErrorBtMax, ref hasErrotBtMin, ref hasErrorBtPrecision, ref hasErrotBtMatch, jjcx.Bh, jjcx.Mc);
                                            }

                                        }
                                        break;
                                    case "OtherCheck":
                                        // OtherCheck rules ignore the field attributes read above
                                        // and use only Name and ZtbLb.
                                        string OtherCheckName = ele.GetAttribute("Name");
                                        string OtherCheckZtbLb = ele.GetAttribute("ZtbLb");
                                        // A rule with a ZtbLb runs only when it equals the ztbLb
                                        // argument exactly, while an empty ZtbLb lets the rule run
                                        // for any category. Because the switch sits inside the
                                        // loop over rule elements, continue moves on to the next
                                        // rule of the same group.
                                        if (!string.IsNullOrEmpty(OtherCheckZtbLb) && OtherCheckZtbLb != ztbLb)
                                        {
                                            continue;
                                        }
                                        // GetMethod with a name alone finds a public method of
                                        // CheckDataEx. That method is invoked on ce with no
                                        // arguments, so it must take none. Whatever it returns is
                                        // appended as text, and a null return adds nothing.
                                        MethodInfo otherCheckMethod = typeof(CheckDataEx).GetMethod(OtherCheckName);
                                        if (otherCheckMethod == null)
                                        {
                                            // When CheckDataEx has no such method, the name is
                                            // looked up on the type held by tp_extend. The
                                            // signature searched for is the project's runtime type
                                            // followed by a string.
                                            var otherHandle = DataBaseInterFace.Handle.tp_extend.GetMethod(OtherCheckName, new Type[] { tbXm.GetType(), typeof(string) });
                                            object[] otherHandleParams = new object[] { tbXm, folder_config };
                                            if (otherHandle == null)
                                            {
                                                // This notice has no line break after it, so any
                                                // text appended next to otherCheckMsg continues on
                                                // the same line.
                                                otherCheckMsg.Append("OtherCheck检查函数未找到：" + OtherCheckName);
                                                continue;
                                            }
                                            // The invoke target is null, so the method found on
                                            // tp_extend is called as a static method with tbXm and
                                            // folder_config.
                                            otherCheckMsg.Append(otherHandle.Invoke(null, otherHandleParams));
                                            continue;
                                        }
                                        otherCheckMsg.Append(otherCheckMethod.Invoke(ce, null));
                                        break;

                                    case "OtherCheckExt":
                                        string OtherCheckNameExt = ele.GetAttribute("Name");
                                        string OtherCheckZtbLbExt = ele.GetAttribute("ZtbLb");
                                        string OtherCheckFilterExt = ele.GetAttribute("Filter");
                                        string OtherCheckContentExt = ele.GetAttribute("CheckConent");
                                        string OtherProp = ele.GetAttribute("Prop");
                                        // precision is read again from the same attribute and
                                        // forwarded to CheckDataExOther, together with the Filter,
                                        // CheckConent and Prop attributes.
                                        precision = ele.GetAttribute("Precision");
                                        // A new CheckDataExOther is built for each OtherCheckExt
                                        // rule, and this happens before the ZtbLb test, so a rule
                                        // that is skipped still constructs one.
                                        Alvorio.ImportDB.CheckDataExOther ceEx = new ImportDB.CheckDataExOther(tbXm, folder_config, OtherCheckFilterExt, OtherCheckContentExt, precision, OtherProp);
                                        if (!string.IsNullOrEmpty(OtherCheckZtbLbExt) && OtherCheckZtbLbExt != ztbLb)
                                        {
                                            continue;
                                        }
                                        // The lookup order matches OtherCheck: first a public
                                        // method of CheckDataExOther invoked on ceEx with no
                                        // arguments, and failing that a static method on
                                        // tp_extend.
                                        otherCheckMethod = typeof(Alvorio.ImportDB.CheckDataExOther).GetMethod(OtherCheckNameExt);
                                        if (otherCheckMethod == null)
                                        {
                                            // The lookup signature lists the six types of the
                                            // arguments passed below.
                                            var otherHandle = DataBaseInterFace.Handle.tp_extend.GetMethod(OtherCheckNameExt, new Type[] { tbXm.GetType(), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                                            object[] otherHandleParams = new object[] { tbXm, folder_config, OtherCheckFilterExt, OtherCheckContentExt, precision, OtherProp };
                                            if (otherHandle == null)
                                            {
                                                otherCheckMsg.Append("OtherCheckExt检查函数未找到：" + OtherCheckNameExt);
                                            }
                                            else
                                            {
                                                otherCheckMsg.Append(otherHandle.Invoke(null, otherHandleParams));
                                            }
                                            continue;
                                        }
                                        otherCheckMsg.Append(otherCheckMethod.Invoke(ceEx, null));
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // The categories are joined with no separator in a fixed order: uniqueness first, then
            // too short, too long, precision, pattern and other checks. Only trailing carriage
            // returns and line feeds are trimmed, which removes the line break left by the last
            // AppendLine.
            return (uniquenessMsg.ToString() + minMsg.ToString() + maxMsg.ToString() + precisionMsg.ToString() + matchMsg.ToString() + otherCheckMsg.ToString()).TrimEnd(new[] { '\r', '\n' });
        }
        /// <summary>
        /// Runs the four field checks on one list of rows. If any row's DicData lacks fieldName,
        /// the whole list is skipped with no message, so a FieldName that the rows do not have
        /// switches the rule off for that list. An empty list passes this test and produces
        /// nothing. Uniqueness is judged over the whole list first; then each row gets the length,
        /// precision and pattern checks, in that order.
        /// </summary>
        private void CheckValues(string fieldName, string description, UnitProject gc, List<IDicData> lst, string isUniqueness,
            string maxLength, string minLength, string precision, string match,
            ref bool hasErrorBtUniqueness, ref bool hasErrorBtMax, ref bool hasErrotBtMin, ref bool hasErrorBtPrecision, ref bool hasErrotBtMatch, string strBh = "", string strMc = "")
        {
            // Confirming that the key exists up front is what lets the later checks index
            // DicData[fieldName] directly.
            if (lst.Any(o => !o.DicData.ContainsKey(fieldName)))
            {
                return;
            }
            UniquenessCheck(fieldName, description, gc, lst, isUniqueness, ref hasErrorBtUniqueness, strBh, strMc);
            foreach (IDicData item in lst)
            {
                LengthCheck(fieldName, description, gc, item, maxLength, minLength, ref hasErrorBtMax, ref hasErrotBtMin);
                PrecisionCheck(fieldName, description, gc, item, precision, ref hasErrorBtPrecision);
                MatchCheck(fieldName, description, gc, item, match, ref hasErrotBtMatch);
            }
        }
        /// <summary>
        /// Active only when IsUniqueness is exactly "1"; any other value, including an empty one,
        /// skips the check. Rows are grouped by the field's value, and each group of two or more is
        /// reported once, with its value. For example, the values A, B, A, A give a single line for
        /// A, not two. Null values are grouped together like any other value.
        /// </summary>
        private void UniquenessCheck(string fieldName, string description, UnitProject gc, List<IDicData> lst, string isUniqueness, ref bool hasErrorBt, string strBh, string strMc)
        {
            if (isUniqueness == "1")
            {
                var duplicates = lst.GroupBy(o => o.DicData[fieldName]).Where(o => o.Count() > 1);
                if (duplicates.Count() > 0)
                {
                    if (!hasErrorBt)
                    {
                        uniquenessMsg.AppendLine(description + "不唯一：");
                        hasErrorBt = true;
                    }
                    foreach (var item in duplicates)
                    {
                        // The project number and name appear only when a unit project was passed.
                        // The Bh and Mc parts are always written, and they are empty when the
                        // caller gave none.
                        if (gc != null)
                        {
                            uniquenessMsg.Append("工程编号：" + gc.Bh + "   ");
                            uniquenessMsg.Append("工程名称：" + gc.Mc + "   ");
                        }
                        uniquenessMsg.Append("编号：" + strBh + "   ");
                        uniquenessMsg.Append("名称：" + strMc + "   ");
                        // Every member of a group shares the same key, so the first row's value
                        // stands for the whole group.
                        string val = item.First().DicData[fieldName];
                        uniquenessMsg.AppendLine("重复信息：" + val);
                    }
                }
            }
        }
        /// <summary>
        /// Reports values shorter than MinLength or longer than MaxLength, measured by string
        /// Length. A null value is skipped entirely, so a missing value is not treated as empty,
        /// while an empty string is. The two limits are tested independently, so each can be set
        /// without the other.
        /// </summary>
        private void LengthCheck(string fieldName, string description, UnitProject gc, IDicData item, string maxLength, string minLength, ref bool hasErrorBtMax, ref bool hasErrotBtMin)
        {
            if (item.DicData[fieldName] == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(maxLength) || !string.IsNullOrEmpty(minLength))
            {
                int imin = 0;
                // A MinLength that does not parse as an int leaves imin at 0, which switches off
                // the lower bound. MaxLength below works the same way.
                int.TryParse(minLength, out imin);
                if (imin > 0 && item.DicData[fieldName].Length < imin)
                {
                    if (!hasErrotBtMin)
                    {
                        // A minimum of 1 means the value must not be empty, so the header reports
                        // emptiness and the detail line leaves out the value, which would be blank
                        // anyway. With MinLength 3, the value "ab" instead gets the length header
                        // and a line showing ab.
                        if (imin == 1)
                        {
                            minMsg.AppendLine(description + "为空:");
                        }
                        else
                        {
                            minMsg.AppendLine(description + "长度小于" + imin + ":");
                        }
                        hasErrotBtMin = true;
                    }
                    // A row's Bh and Mc are added only together with a unit project. Findings on
                    // project-level rows print just the value.
                    if (gc != null)
                    {
                        minMsg.Append("工程编号：" + gc.Bh + "   ");
                        minMsg.Append("工程名称：" + gc.Mc + "   ");
                        if (item.DicData.ContainsKey("Bh") && !string.IsNullOrEmpty(item.DicData["Bh"]))
                        {
                            minMsg.Append("编码：" + item.DicData["Bh"] + "   ");
                        }
                        if (item.DicData.ContainsKey("Mc") && !string.IsNullOrEmpty(item.DicData["Mc"]))
                        {
                            minMsg.Append("名称：" + item.DicData["Mc"] + "   ");
                        }
                    }
                    if (imin > 1)
                    {
                        minMsg.AppendLine("错误信息：" + item.DicData[fieldName]);
                    }
                    else
                    {
                        minMsg.AppendLine();
                    }
                }
                int imax = 0;
                int.TryParse(maxLength, out imax);
                // For example, with MaxLength 10 a 12-character value is reported, while a value
                // of exactly 10 characters passes.
                if (imax > 0 && item.DicData[fieldName].Length > imax)
                {
                    if (!hasErrorBtMax)
                    {
                        maxMsg.AppendLine(description + "长度超过" + imax + ":");
                        hasErrorBtMax = true;
                    }
                    if (gc != null)
                    {
                        maxMsg.Append("工程编号：" + gc.Bh + "   ");
                        maxMsg.Append("工程名称：" + gc.Mc + "   ");
                        if (item.DicData.ContainsKey("Bh") && !string.IsNullOrEmpty(item.DicData["Bh"]))
                        {
                            maxMsg.Append("编码：" + item.DicData["Bh"] + "   ");
                        }
                        if (item.DicData.ContainsKey("Mc") && !string.IsNullOrEmpty(item.DicData["Mc"]))
                        {
                            maxMsg.Append("名称：" + item.DicData["Mc"] + "   ");
                        }
                    }

                    maxMsg.AppendLine("错误信息：" + item.DicData[fieldName]);
                }
            }
        }
        /// <summary>
        /// Checks that a numeric value has no more decimal places than Precision allows. Values
        /// that decimal.TryParse rejects, including null and non-numeric text, are skipped, and
        /// parsing follows the current culture. Rounding to Precision places and comparing the
        /// result with the original reveals extra digits. With Precision 2, 12.345 rounds to 12.34,
        /// which differs, so it is reported; 12.30 rounds to itself and passes, because trailing
        /// zeros do not count.
        /// </summary>
        private void PrecisionCheck(string fieldName, string description, UnitProject gc, IDicData item, string precision, ref bool hasErrorBt)
        {
            if (!string.IsNullOrEmpty(precision))
            {
                decimal dValue = 0;
                if (decimal.TryParse(item.DicData[fieldName], out dValue))
                {
                    int temp = 0;
                    // A Precision that does not parse becomes 0, which demands whole numbers.
                    // Math.Round on a decimal throws for a place count below 0 or above 28.
                    int.TryParse(precision, out temp);
                    if (Math.Round(dValue, temp) - dValue != 0)
                    {
                        if (!hasErrorBt)
                        {
                            // The header quotes Precision as configured, not the parsed number.
                            precisionMsg.AppendLine(description + "精度超过" + precision + ":");
                            hasErrorBt = true;
                        }
                        if (gc != null)
                        {
                            precisionMsg.Append("工程编号：" + gc.Bh + "   ");
                            precisionMsg.Append("工程名称：" + gc.Mc + "   ");
                            if (item.DicData.ContainsKey("Bh") && !string.IsNullOrEmpty(item.DicData["Bh"]))
                            {
                                precisionMsg.Append("编码：" + item.DicData["Bh"] + "   ");
                            }
                            if (item.DicData.ContainsKey("Mc") && !string.IsNullOrEmpty(item.DicData["Mc"]))
                            {
                                precisionMsg.Append("名称：" + item.DicData["Mc"] + "   ");
                            }
                        }


                        precisionMsg.AppendLine("错误信息：" + item.DicData[fieldName]);
                    }
                }
            }
        }
        /// <summary>
        /// Reports values in which the Match pattern finds no match. An empty pattern switches the
        /// check off. A pattern that is not a valid regular expression makes Regex.IsMatch throw,
        /// which ends the whole Check call.
        /// </summary>
        private void MatchCheck(string fieldName, string description, UnitProject gc, IDicData item, string match, ref bool hasErrorBt)
        {
            // The pattern is the configuration text used as a regex with no anchors, so it matches
            // anywhere in the value unless it has ^ and $ itself. A null field value is skipped.
            if (!string.IsNullOrEmpty(match) && item.DicData[fieldName] != null && !Regex.IsMatch(item.DicData[fieldName], match))
            {
                // As in the other checks, the flag passed by reference limits the header to one
                // per rule, across all the lists and rows that the rule covers.
                if (!hasErrorBt)
                {
                    matchMsg.AppendLine(description + "不符合接口定义:");
                    hasErrorBt = true;
                }
                if (gc != null)
                {
                    matchMsg.Append("工程编号：" + gc.Bh + "   ");
                    matchMsg.Append("工程名称：" + gc.Mc + "   ");
                    if (item.DicData.ContainsKey("Bh") && !string.IsNullOrEmpty(item.DicData["Bh"]))
                    {
                        matchMsg.Append("编码：" + item.DicData["Bh"] + "   ");
                    }
                    if (item.DicData.ContainsKey("Mc") && !string.IsNullOrEmpty(item.DicData["Mc"]))
                    {
                        matchMsg.Append("名称：" + item.DicData["Mc"] + "   ");
                    }
                }
                // The offending value ends the detail line, in the same way as for length and
                // precision findings.
                matchMsg.AppendLine("错误信息：" + item.DicData[fieldName]);
            }
        }
    }
}
