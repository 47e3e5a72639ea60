/*
 * Handles the list-file (QD) screen's PDF output, its quick-extract (KSZJ) import and its
 * upload-time label. PDF generation loads a converter type from a DLL at run time and wires its
 * progress event to this form. It then resolves two template files from a list node's attributes
 * and hands everything to the QD context. The import path shows a selection dialog, which may be
 * an area-specific subclass, and then fetches and uploads the extracted file. A static flag on
 * KuaiTouHelper records a successful extraction, so CheckKTAndUpload and ResetKTState act on state
 * shared by every instance of this form.
 */
namespace ElroNo.QDManage
{
    using DSkin.Controls;
    using DSkin.DirectUI;
    using TalreNex.Controls;
    using TorveRex;
    using TorveRex.Bizlogic;
    using TorveRex.Bizlogic.EntityPro;
    using TorveRex.Bizlogic.Helper;
    using TorveRex.Bizlogic.SmartObject;
    using TorveRex.Bizlogic.global;
    using LorroLin;
    using AlvorioWinLib.Common;
    using log4net;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmXMLQD : BaseForm
    {
        protected virtual void ConvertXML2PDFMultiQD(string XMLPath, string OutPDF, XmlNode node)
        {
            // The converter type is resolved by name from the loaded assembly, so a missing DLL or
            // renamed type fails here before any progress is reported.
            Type type = Assembly.LoadFile(base.TBContext.ProjectFileInfo.GetQDdllPath("QDToXML", "QDToXML.dll")).GetType("QDToXML.XmlToPDF");
            object obj2 = Activator.CreateInstance(type);
            EventInfo eventInfo = type.GetEvent("DoSubProcess");
            // GetMethod with no binding flags only finds a public ShowSubProcess, and
            // CreateDelegate needs its signature to match the DoSubProcess handler type.
            MethodInfo method = base.GetType().GetMethod("ShowSubProcess");
            Delegate @delegate = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, method);
            eventInfo.AddEventHandler(obj2, @delegate);
            base.TBContext.FireDoProcess("开始生成PDF文件", 10M, "", -1, false);
            // These two fields are set after the initial 10 progress report and before the
            // converter starts raising DoSubProcess.
            this.startPos = 20;
            this.Percent = 80;
            // Both node attributes must exist and year must parse as an integer; year "23" plus
            // 0x7d0 (2000) gives the second lookup name "2023.template", beside serial_id +
            // ".template".
            string qDTemplate = base.TBContext.ProjectFileInfo.GetPDFFile(node.Attributes["serial_id"].Value + ".template", base.FileCatalog, (Convert.ToInt32(node.Attributes["year"].Value) + 0x7d0).ToString() + ".template", true);
            // This uses the same lookup as the previous line with the ".pdftemplate" extension,
            // e.g. "2023.pdftemplate".
            string tellaNoTemplate = base.TBContext.ProjectFileInfo.GetPDFFile(node.Attributes["serial_id"].Value + ".pdftemplate", base.FileCatalog, (Convert.ToInt32(node.Attributes["year"].Value) + 0x7d0).ToString() + ".pdftemplate", true);
            // The argument order is the .pdftemplate path and then the .template path, the reverse
            // of the order they were declared in.
            base.TBContext.QDContext.ConvertXML2PDF(obj2, type, XMLPath, tellaNoTemplate, qDTemplate, OutPDF, null);
        }

        /// <summary>
        /// exeinfo and ss are ref parameters so that timing text and the start tick carry across
        /// successive generation steps.
        /// </summary>
        protected virtual void SaveXMLPDFFileMultiQD(string OutPDF, ref string exeinfo, ref long ss)
        {
            base.TBContext.FireDoProcess("正在进行PDF文档制作", 92M, "", -1, false);
            base.TBContext.ProjectFileInfo.SavePDF(base.OpenNodeName, base.FileCatalog, OutPDF);
            // This appends the seconds elapsed since ss to the running log text.
            exeinfo = exeinfo + "   PDF文档制作 ： " + ComFunction.GetSpanSecond(ss).ToString() + "秒;";
            // Restarting the tick here makes the next step measure only its own duration.
            ss = ComFunction.GetStartTick();
        }

        /// <summary>
        /// The base version always yields an empty string, so a derived form must override it to
        /// produce a summary-table PDF.
        /// </summary>
        public virtual void GenerateSumTablePdf(out string sumTablePdf)
        {
            sumTablePdf = "";
        }

        /// <summary>
        /// The attribute is only created on the document and is not attached, so the caller must
        /// add it to an element's Attributes. A null value becomes an empty string.
        /// </summary>
        protected XmlAttribute CreateAttrib(XmlDocument MainXML, string Name, object value)
        {
            XmlAttribute attribute = MainXML.CreateAttribute(Name);
            attribute.Value = (value == null) ? "" : value.ToString();
            return attribute;
        }

        protected virtual void tabItemQD_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Clicking the tab does nothing unless quick extraction is enabled and no list file
            // path has been set yet.
            if (!this.isShowKszj)
            {
                return;
            }
            if (string.IsNullOrEmpty(this.filePath))
            {

                // A subclass named with the SoftWareArea suffix replaces the default dialog when
                // the context can resolve it.
                Type extType = TorveRex.Bizlogic.@global.TBContext.Instance.GetExtType("ElroNo.QDManage.SelectQDImportForm" + BasicDB.Instance.SoftWareArea);
                SelectQDImportForm form;
                if (extType == null)
                {
                    form = new SelectQDImportForm();
                }
                else
                {
                    form = Activator.CreateInstance(extType) as SelectQDImportForm;
                }

                form.TBContext = base.TBContext;
                // Step 0 opens the dialog at its first stage, unlike btnKSZJ_Click, which uses
                // step 4.
                form.Step = 0;
                form.frmHomeBase = base.frmHomeBase;
                form.StartPosition = FormStartPosition.CenterScreen;

                switch (form.ShowDialog())
                {
                    case DialogResult.Yes:
                        {
                            KuaiTouHelper helper = new KuaiTouHelper();
                            // An empty path means nothing was extracted, and the switch exits
                            // without changes.
                            this.filePath = helper.KuaiTouEndToUploadQD(base.OpenNodeName, base.FileCatalog);
                            if (!string.IsNullOrEmpty(this.filePath))
                            {
                                if (!helper.DoUploadQDFile(this.filePath, base.OpenNodeName, base.FileCatalog))
                                {
                                    MsgBox.ShowInformation("提取清单文件失败，请重新提取");
                                    this.btnSCQD.Enabled = true;
                                }
                                else
                                {
                                    base.TBContext.ShowTopPopMessage("清单提取成功");
                                    // Setting the static flag enables CheckKTAndUpload for later
                                    // calls until ResetKTState clears it.
                                    KuaiTouHelper.IfUseKszjUploadQD = true;
                                    // The grid is reloaded from the template temp folder copy,
                                    // named after the open node with a ".qd" extension.
                                    string tempFilePath = base.TBContext.TemplateTmpPath + base.OpenNodeName + ".qd";
                                    this.InitDataGrid(tempFilePath);
                                    this.SetTabPageView(true, QDStep.Import);
                                    break;
                                }
                            }
                        }
                        break;
                    case DialogResult.OK:
                        // An OK result falls back to the manual add-list handler, called with null
                        // sender and args.
                        this.btnAddQD_Click(null, null);
                        break;
                    default:
                        break;
                }
            }
        }
        public virtual void btnKSZJ_Click(object sender, EventArgs e)
        {
            if (!ModuleHelper.ChildAppCondition(base.TBContext, base.frmHomeBase, "快速提取模块需要相应的服务终端，请您配置！"))
            {
                return;
            }

            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                // Execution continues past ShowLogin whatever the login outcome.
                base.frmHomeBase.ShowLogin();    
            }
            KuaiTouHelper helper = new KuaiTouHelper();
            if (!helper.CheckKSZJCanUse())
            {
                return;
            }
            // A separate helper instance is used for the version lookup. The instance named helper
            // later starts the executable and uploads the file.
            KuaiTouHelper curVersionHelper = new KuaiTouHelper();
            
            string startError;
            if (curVersionHelper.GetKuaiTouExeDetail())
            {
                // When the installed executable needs updating, the download dialog must return
                // Yes, or this form closes and the import is abandoned.
                if (curVersionHelper.CheckKuaiTouExeVersion(curVersionHelper.KTVesion))
                {
                    string wwwrottopath = Application.StartupPath;
                    DownloadKSZJForm form2 = new DownloadKSZJForm(curVersionHelper.KTUrl, wwwrottopath, curVersionHelper, base.frmHomeBase);
                    if (form2.ShowDialog() != DialogResult.Yes)
                    {
                        base.Close();
                        return;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(curVersionHelper._exceptionInfo))
            {
                MsgBox.ShowError(curVersionHelper._exceptionInfo);
                return;
            }
            // StartKssjExe reports failure by returning a non-empty message; an empty string means
            // it started.
            startError = helper.StartKssjExe();
            if (!string.IsNullOrEmpty(startError))
            {
                MsgBox.ShowError(startError);
                return;
            }
            Type extType = TorveRex.Bizlogic.@global.TBContext.Instance.GetExtType("ElroNo.QDManage.SelectQDImportForm" + BasicDB.Instance.SoftWareArea);
            SelectQDImportForm form;
            if (extType == null)
            {
                form = new SelectQDImportForm();
            }
            else
            {
                form = Activator.CreateInstance(extType) as SelectQDImportForm;
            }

            form.TBContext = base.TBContext;
            form.Step = 4;
            form.frmHomeBase = base.frmHomeBase;
            form.StartPosition = FormStartPosition.CenterScreen;
            // The dialog is linked to the current project through its creation GUID.
            form.KszjGuid = base.TBContext.ProjectFileInfo.CurrentProject.CreateGuid;
            if (form.ShowDialog() == DialogResult.Yes)
            {
                // From here the handling matches the Yes branch of tabItemQD_MouseClick.
                this.filePath = helper.KuaiTouEndToUploadQD(base.OpenNodeName, base.FileCatalog);
                if (!string.IsNullOrEmpty(this.filePath))
                {
                    if (!helper.DoUploadQDFile(this.filePath, base.OpenNodeName, base.FileCatalog))
                    {
                        MsgBox.ShowInformation("提取清单文件失败，请重新提取");
                        this.btnSCQD.Enabled = true;
                    }
                    else
                    {
                        base.TBContext.ShowTopPopMessage("清单提取成功");
                        KuaiTouHelper.IfUseKszjUploadQD = true;
                        string tempFilePath = base.TBContext.TemplateTmpPath + base.OpenNodeName + ".qd";
                        this.InitDataGrid(tempFilePath);
                        this.SetTabPageView(true, QDStep.Import);
                    }
                }
            }
        }

        protected virtual void CheckKTAndUpload()
        {
            if (!KuaiTouHelper.IfUseKszjUploadQD)
            {
                return;
            }
            KuaiTouHelper helper = new KuaiTouHelper();
            // The helper writes the resulting path straight into the filePath field through the
            // out argument.
            helper.CheckKszjQDAndAutoUpload(base.OpenNodeName, base.FileCatalog, out this.filePath);
        }

        protected virtual void ResetKTState()
        {
            // Clearing the shared flag turns CheckKTAndUpload into a no-op for every instance of
            // this form.
            KuaiTouHelper.IfUseKszjUploadQD = false;
        }

        protected virtual void DeleteKTRelated()
        {
            KuaiTouHelper helper = new KuaiTouHelper();
            helper.DeleteKszjAbout();
        }

        public virtual void GetQDModifyTime()
        {
            string qDUploadTime = KuaiTouHelper.GetQDUploadTime();
            // The label is searched for recursively by name, so it is created once and then reused
            // on later calls.
            Control[] controlArray =panelTopQD.Controls.Find("uploadQdTimeLabel", true);
            if (!string.IsNullOrEmpty(qDUploadTime))
            {
                // The label is built on each call but is added only when none exists. It is placed
                // at 1774,21 with a size of 146×23, anchored top-right.
                DSkinLabel item = new DSkinLabel
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Right,
                    Location = new Point(0x6ee, 0x15),
                    Margin = new Padding(0, 0, 10, 0),
                    Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel),
                    ForeColor = Color.FromArgb(0x85, 0x85, 0x85),
                    Name = "uploadQdTimeLabel",
                    Size = new Size(0x92, 0x17),
                    TabIndex = 4,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Visible = true,
                    Text = qDUploadTime
                };
                if (controlArray.Length == 0)
                {
                    panelTopQD.Controls.Add(item);
                }
                else
                {
                    // An existing label is updated and shown again, because an earlier call with
                    // no upload time may have hidden it.
                    controlArray[0].Visible = true;
                    controlArray[0].Text = qDUploadTime;
                }
            }
            else
            {
                if (controlArray.Length != 0)
                {
                    // With no upload time, the label stays in the panel but is hidden.
                    controlArray[0].Visible = false;
                }
            }
        }
        protected virtual bool CheckExt()
        {
            // The base check always passes, and derived forms can override it to add conditions.
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // This follows the designer pattern: components are released only on explicit
            // disposal, and then the base form disposes itself.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
