namespace ElteVik
{
    partial class Rb_AlvorioBookmark : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.Dll", "11.0.0.0")]
        public Rb_AlvorioBookmark()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.Dll", "11.0.0.0")]
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.TabOrder = this.Factory.CreateRibbonGroup();
            this.Print = this.Factory.CreateRibbonButton();
            this.Form_ = this.Factory.CreateRibbonButton();
            this.Upload = this.Factory.CreateRibbonButton();
            this.SetupBarcode_ = this.Factory.CreateRibbonButton();
            this.replaceBarcode_ = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.TabOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.TabOrder);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // TabOrder
            // 
            this.TabOrder.Items.Add(this.Print);
            this.TabOrder.Items.Add(this.Form_);
            this.TabOrder.Items.Add(this.Upload);
            this.TabOrder.Items.Add(this.SetupBarcode_);
            this.TabOrder.Items.Add(this.replaceBarcode_);
            this.TabOrder.Label = "ElteVik";
            this.TabOrder.Name = "TabOrder";
            // 
            // Print
            // 
            this.Print.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.Print.ControlText = "";
            this.Print.Label = "Çap etmək";
            this.Print.Name = "Print";
            this.Print.OfficeImageId = "FilePrint";
            this.Print.ShowImage = true;
            this.Print.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Print_Click);
            // 
            // Form_
            // 
            this.Form_.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.Form_.Label = "Şablon yaratmaq";
            this.Form_.Name = "Form_";
            this.Form_.OfficeImageId = "PageBreakInsert";
            this.Form_.ShowImage = true;
            this.Form_.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Form_Click);
            // 
            // Upload
            // 
            this.Upload.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.Upload.ControlText = "";
            this.Upload.Label = "Yüklemek";
            this.Upload.Name = "Upload";
            this.Upload.OfficeImageId = "SaveDocument";
            this.Upload.ShowImage = true;
            this.Upload.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Upload_Click);
            // 
            // SetupBarcode_
            // 
            this.SetupBarcode_.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.SetupBarcode_.Label = "Insert Barcode";
            this.SetupBarcode_.Name = "SetupBarcode_";
            this.SetupBarcode_.OfficeImageId = "CodePrintDocument";
            this.SetupBarcode_.ShowImage = true;
            this.SetupBarcode_.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SetupBarcode__Click);
            // 
            // replaceBarcode_
            // 
            this.replaceBarcode_.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.replaceBarcode_.Label = "Replace Barcode";
            this.replaceBarcode_.Name = "replaceBarcode_";
            this.replaceBarcode_.OfficeImageId = "BarcodeFill";
            this.replaceBarcode_.ShowImage = true;
            this.replaceBarcode_.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.replaceBarcode__Click);
            // 
            // Rb_AlvorioBookmark
            // 
            this.Name = "Rb_AlvorioBookmark";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Rb_AlvorioBookmark_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.TabOrder.ResumeLayout(false);
            this.TabOrder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup TabOrder;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Upload;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Form_;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Print;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SetupBarcode_;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton replaceBarcode_;
    }

    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal Rb_AlvorioBookmark Rb_AlvorioBookmark
        {
            get { return this.GetRibbon<Rb_AlvorioBookmark>(); }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}
