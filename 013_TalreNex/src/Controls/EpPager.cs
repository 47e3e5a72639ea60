/*
 * A skinned paging bar that keeps the total record count, page size and current page, and derives
 * the page count from the first two. The host subscribes to EventPaging and calls Bind. Bind
 * raises the event so the host can load the current page and set TotalCount, then clamps the page
 * and refreshes the labels and the enabled state of the buttons. The navigation buttons, the go-to
 * box and the page-size list each change CurrentPage or PageSize and then call Bind, so every user
 * action runs the same path back to the host.
 */
using DSkin.Controls;
using KSvgTydSsEcH4xBY51;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace TalreNex.Controls
{
  public class EpPager : DSkinUserControl
  {
    /// <summary>
    /// Sets the backing fields directly rather than through the properties. InitializeComponent has
    /// not run yet, so the setters' writes to child controls would hit null fields.
    /// </summary>
    public EpPager()
    {
      this.choosePage = true;
      this.pageSize = 20;
      this.currentPage = 1;
      this.InitializeComponent();
    }

    public event EventPagingHandler EventPaging
    {
      add
      {
        // Adds the handler with a compare-and-swap loop. If another thread replaced the delegate
        // between the read and the swap, the loop retries from the newer value, so no handler is
        // lost.
        EventPagingHandler eventPagingHandler = this.eventPaging;
        EventPagingHandler eventPagingHandler2;
        do
        {
          eventPagingHandler2 = eventPagingHandler;
          EventPagingHandler value2 = (EventPagingHandler)Delegate.Combine(eventPagingHandler2, value);
          eventPagingHandler = Interlocked.CompareExchange<EventPagingHandler>(ref this.eventPaging, value2, eventPagingHandler2);
        }
        while (eventPagingHandler != eventPagingHandler2);
      }
      remove
      {
        EventPagingHandler eventPagingHandler = this.eventPaging;
        EventPagingHandler eventPagingHandler2;
        do
        {
          eventPagingHandler2 = eventPagingHandler;
          EventPagingHandler value2 = (EventPagingHandler)Delegate.Remove(eventPagingHandler2, value);
          eventPagingHandler = Interlocked.CompareExchange<EventPagingHandler>(ref this.eventPaging, value2, eventPagingHandler2);
        }
        while (eventPagingHandler != eventPagingHandler2);
      }
    }

    public bool ChoosePage
    {
      get
      {
        return this.choosePage;
      }
      set
      {
        // Passing false hides the caption and the size list, but passing true does not show them
        // again.
        if (!value)
        {
          this.lblPageSizeCaption.Visible = (this.ddlPageSize.Visible = false);
        }
        this.choosePage = value;
      }
    }

    public int PageSize
    {
      get
      {
        return this.pageSize;
      }
      set
      {
        // A positive size is stored and shown in the list. -1 means one page holding every record
        // and leaves the list text as it is. Any other value falls back to 20.
        if (value > 0)
        {
          this.pageSize = value;
          this.ddlPageSize.Text = this.pageSize.ToString();
          return;
        }
        if (value == -1)
        {
          this.pageSize = -1;
          return;
        }
        this.pageSize = 20;
        this.ddlPageSize.Text = this.pageSize.ToString();
      }
    }

    public int CurrentPage
    {
      get
      {
        return this.currentPage;
      }
      set
      {
        // Values at or below zero become 1 without updating the text box. A page past PageCount is
        // not rejected here; Bind clamps it later.
        if (value > 0)
        {
          this.currentPage = value;
          this.txtPageNumber.Text = this.currentPage.ToString();
          return;
        }
        this.currentPage = 1;
      }
    }

    public int TotalCount
    {
      get
      {
        return this.totalCount;
      }
      set
      {
        // Negative totals are stored as 0. Setting the total also recomputes PageCount, so the
        // page count label follows every change.
        if (value >= 0)
        {
          this.totalCount = value;
        }
        else
        {
          this.totalCount = 0;
        }
        this.lblTotalCount.Text = this.totalCount.ToString();
        this.CalculatePageCount();
      }
    }

    public int PageCount
    {
      get
      {
        return this.pageCount;
      }
      set
      {
        if (value >= 0)
        {
          this.pageCount = value;
        }
        else
        {
          this.pageCount = 0;
        }
        this.lblPageCount.Text = this.pageCount.ToString();
      }
    }

    private void CalculatePageCount()
    {
      if (this.TotalCount > 0)
      {
        // Rounds up, so 45 records at 20 per page give 3 pages. A PageSize of -1 shows all
        // records on a single page.
        this.PageCount = (this.PageSize == -1) ? 1 : Convert.ToInt32(Math.Ceiling(Convert.ToDouble(this.TotalCount) / Convert.ToDouble(this.PageSize)));
        return;
      }
      // A total of zero gives zero pages, and Bind turns that into a disabled button bar.
      this.PageCount = 0;
    }

    /// <summary>
    /// With PageSize 20, CurrentPage 3 and 5 pages, this gives 41 and 60 around the middle
    /// separator. On the last page the upper bound is TotalCount instead of CurrentPage * PageSize.
    /// </summary>
    private string GetRecordRangeText()
    {
      string result;
      if (this.PageCount == 1)
      {
        result = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8714) + this.TotalCount.ToString();
      }
      else
      {
        if (this.CurrentPage == 1)
        {
          result = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8714) + this.PageSize.ToString();
        }
        else
        {
          if (this.CurrentPage == this.PageCount)
          {
            result = ((this.CurrentPage - 1) * this.PageSize + 1).ToString() + RuQ2t5OKh2xBFPck3x.SM4uxkpcme(2952) + this.TotalCount.ToString();
          }
          else
          {
            result = ((this.CurrentPage - 1) * this.PageSize + 1).ToString() + RuQ2t5OKh2xBFPck3x.SM4uxkpcme(2952) + (this.CurrentPage * this.PageSize).ToString();
          }
        }
      }
      return result;
    }

    public void Bind()
    {
      // The first raise lets the handler load data and update TotalCount, and therefore PageCount.
      // Only then is CurrentPage checked against the new page count.
      if (this.eventPaging != null)
      {
        this.eventPaging(new EventArgs());
      }
      if (this.CurrentPage > this.PageCount)
      {
        // If the page is now past the end, it moves to the last page and the host is asked again
        // for that page. With zero pages the setter turns 0 into 1, and no second event is raised.
        this.CurrentPage = this.PageCount;
        if (this.PageCount > 0 && this.eventPaging != null)
        {
          this.eventPaging(new EventArgs());
        }
      }
      // Matches the count labels' minimum height to the prefix label so they line up in the strip.
      Size size = new Size(0, this.lblPrefix.Height);
      this.lblTotalCount.MinimumSize = (this.lblPageCount.MinimumSize = size);
      this.lblTotalCount.Text = this.TotalCount.ToString();
      this.lblPageCount.Text = this.PageCount.ToString();
      if (this.CurrentPage == 1)
      {
        this.btnFirst.Enabled = (this.btnPrevious.Enabled = false);
        this.btnFirst.ForeColor = (this.btnPrevious.ForeColor = Color.FromArgb(180, 180, 180));
      }
      else
      {
        this.btnFirst.Enabled = (this.btnPrevious.Enabled = true);
        this.btnFirst.ForeColor = (this.btnPrevious.ForeColor = Color.FromArgb(92, 92, 92));
      }
      // With zero pages CurrentPage is 1, not 0, so this test fails. The TotalCount check below is
      // what disables all buttons in that case.
      if (this.CurrentPage == this.PageCount)
      {
        this.btnNext.Enabled = (this.btnLast.Enabled = false);
        this.btnNext.ForeColor = (this.btnLast.ForeColor = Color.FromArgb(180, 180, 180));
      }
      else
      {
        this.btnNext.Enabled = (this.btnLast.Enabled = true);
        this.btnNext.ForeColor = (this.btnLast.ForeColor = Color.FromArgb(92, 92, 92));
      }
      if (this.TotalCount == 0)
      {
        this.btnFirst.Enabled = (this.btnPrevious.Enabled = false);
        this.btnNext.Enabled = (this.btnLast.Enabled = false);
        this.btnFirst.ForeColor = (this.btnPrevious.ForeColor = Color.FromArgb(180, 180, 180));
        this.btnNext.ForeColor = (this.btnLast.ForeColor = Color.FromArgb(180, 180, 180));
      }
    }

    private void btnFirst_Click(object sender, EventArgs e)
    {
      this.CurrentPage = 1;
      this.Bind();
    }

    private void btnPrevious_Click(object sender, EventArgs e)
    {
      // Relies on the button being disabled on page 1. If it runs anyway, the setter turns 0 back
      // into 1.
      this.CurrentPage--;
      this.Bind();
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      // The setter does not cap at PageCount; Bind's clamp does.
      this.CurrentPage++;
      this.Bind();
    }

    private void btnLast_Click(object sender, EventArgs e)
    {
      this.CurrentPage = this.PageCount;
      this.Bind();
    }

    private void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
    {
      // One fixed list entry stands for showing everything and maps to -1. Every other entry is
      // parsed as a number.
      if (this.ddlPageSize.Text.Trim() == RuQ2t5OKh2xBFPck3x.SM4uxkpcme(3278))
      {
        this.PageSize = -1;
      }
      else
      {
        this.PageSize = Convert.ToInt32(this.ddlPageSize.Text);
      }
      this.Bind();
    }

    private void btnGo_Click(object sender, EventArgs e)
    {
      // Empty or non-positive input is replaced with a fixed default text. Input above PageCount
      // is lowered to PageCount, and the box's text then becomes the current page.
      if (this.txtPageNumber.Text == "" || Convert.ToInt32(this.txtPageNumber.Text) <= 0)
      {
        this.txtPageNumber.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(2648);
      }
      else if (Convert.ToInt32(this.txtPageNumber.Text) > this.PageCount)
      {
        this.txtPageNumber.Text = this.PageCount.ToString();
      }
      this.CurrentPage = Convert.ToInt32(this.txtPageNumber.Text);
      this.Bind();
    }

    private void EpPager_Load(object sender, EventArgs e)
    {
      if (this.ChoosePage)
      {
        List<int> list = new List<int>
        {
          5,
          10,
          20,
          50
        };
        // A page size not among the presets is added, and then the list is sorted. For example, 30
        // gives 5, 10, 20, 30, 50, and index 3 is selected.
        if (!list.Contains(this.PageSize))
        {
          list.Insert(0, this.PageSize);
        }
        list.Sort();
        int num = 0;
        int num2 = 0;
        foreach (int num3 in list)
        {
          DropDownItem dropDownItem = new DropDownItem();
          dropDownItem.Width = base.Width;
          dropDownItem.Text = num3.ToString();
          this.ddlPageSize.Items.Add(dropDownItem);
          if (num3 == this.PageSize)
          {
            num = num2;
          }
          num2++;
        }
        this.ddlPageSize.SelectedIndex = num;
      }
      // The handler is attached only after the initial selection, so filling the list never runs
      // the handler or Bind.
      this.ddlPageSize.SelectedIndexChanged += this.ddlPageSize_SelectedIndexChanged;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The counts, page-size and go-to controls dock left and the four navigation buttons dock
    /// right. The order of the Controls.Add calls therefore decides where each one appears.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EpPager));
      this.btnGo = new WhiteGrayButton();
      this.lblGoToSuffix = new ContentLabel();
      this.txtPageNumber = new NumericTextBox();
      this.lblGoToPrefix = new ContentLabel();
      this.lblSpacer = new ContentLabel();
      this.ddlPageSize = new DropDownList();
      this.lblPageSizeCaption = new ContentLabel();
      this.lblTotalCountSuffix = new ContentLabel();
      this.lblTotalCount = new ContentLabel();
      this.lblPageCountSuffix = new ContentLabel();
      this.lblPageCount = new ContentLabel();
      this.lblPrefix = new ContentLabel();
      this.btnFirst = new WhiteGrayButton();
      this.btnPrevious = new WhiteGrayButton();
      this.btnNext = new WhiteGrayButton();
      this.btnLast = new WhiteGrayButton();
      ((ISupportInitialize)this.ddlPageSize.InnerListBox).BeginInit();
      base.SuspendLayout();
      this.btnGo.ButtonBorderWidth = 1;
      this.btnGo.Cursor = Cursors.Hand;
      this.btnGo.DialogResult = DialogResult.None;
      this.btnGo.Dock = DockStyle.Left;
      this.btnGo.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.btnGo.ForeColor = Color.FromArgb(92, 92, 92);
      this.btnGo.HoverColor = Color.FromArgb(245, 248, 255);
      this.btnGo.HoverImage = null;
      this.btnGo.Location = new Point(384, 5);
      this.btnGo.Margin = new Padding(0);
      this.btnGo.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8722);
      this.btnGo.NormalImage = null;
      this.btnGo.PressColor = Color.FromArgb(245, 248, 255);
      this.btnGo.PressedImage = null;
      this.btnGo.Radius = 4;
      this.btnGo.ShowButtonBorder = true;
      this.btnGo.Size = new Size(60, 24);
      this.btnGo.TabIndex = 29;
      this.btnGo.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8740);
      this.btnGo.TextAlign = ContentAlignment.MiddleCenter;
      this.btnGo.TextInnerPadding = new Padding(3, 6, 3, 5);
      this.btnGo.TextPadding = 0;
      this.btnGo.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.btnGo.Click += this.btnGo_Click;
      this.lblGoToSuffix.AutoEllipsis = true;
      this.lblGoToSuffix.AutoSize = false;
      this.lblGoToSuffix.Dock = DockStyle.Left;
      this.lblGoToSuffix.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblGoToSuffix.ForeColor = Color.Black;
      this.lblGoToSuffix.Location = new Point(362, 5);
      this.lblGoToSuffix.Margin = new Padding(0);
      this.lblGoToSuffix.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8748);
      this.lblGoToSuffix.Size = new Size(22, 24);
      this.lblGoToSuffix.TabIndex = 4;
      this.lblGoToSuffix.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8760);
      this.lblGoToSuffix.TextAlign = ContentAlignment.MiddleRight;
      this.lblGoToSuffix.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.txtPageNumber.BackColor = Color.White;
      this.txtPageNumber.BitmapCache = false;
      this.txtPageNumber.Dock = DockStyle.Left;
      this.txtPageNumber.Location = new Point(326, 5);
      this.txtPageNumber.Margin = new Padding(0);
      this.txtPageNumber.MaxNumeric = null;
      this.txtPageNumber.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8766);
      this.txtPageNumber.RightBottom = (Image)componentResourceManager.GetObject(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8796));
      this.txtPageNumber.Size = new Size(36, 24);
      this.txtPageNumber.TabIndex = 13;
      this.txtPageNumber.TextAlign = HorizontalAlignment.Left;
      this.txtPageNumber.WateText = "";
      this.lblGoToPrefix.AutoEllipsis = true;
      this.lblGoToPrefix.AutoSize = false;
      this.lblGoToPrefix.Dock = DockStyle.Left;
      this.lblGoToPrefix.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblGoToPrefix.ForeColor = Color.Black;
      this.lblGoToPrefix.Location = new Point(304, 5);
      this.lblGoToPrefix.Margin = new Padding(0);
      this.lblGoToPrefix.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8850);
      this.lblGoToPrefix.Size = new Size(22, 24);
      this.lblGoToPrefix.TabIndex = 4;
      this.lblGoToPrefix.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8866);
      this.lblGoToPrefix.TextAlign = ContentAlignment.MiddleRight;
      this.lblGoToPrefix.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblSpacer.AutoEllipsis = true;
      this.lblSpacer.AutoSize = false;
      this.lblSpacer.Dock = DockStyle.Left;
      this.lblSpacer.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblSpacer.ForeColor = Color.FromArgb(92, 92, 92);
      this.lblSpacer.Location = new Point(281, 5);
      this.lblSpacer.Margin = new Padding(0);
      this.lblSpacer.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8872);
      this.lblSpacer.Size = new Size(23, 24);
      this.lblSpacer.TabIndex = 24;
      this.lblSpacer.TextAlign = ContentAlignment.MiddleLeft;
      this.lblSpacer.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblSpacer.Visible = false;
      this.ddlPageSize.AutoDrawSelecedItem = true;
      this.ddlPageSize.ButtonBorderWidth = 1;
      this.ddlPageSize.Cursor = Cursors.Hand;
      this.ddlPageSize.DialogResult = DialogResult.None;
      this.ddlPageSize.DisplayMember = null;
      this.ddlPageSize.Dock = DockStyle.Left;
      this.ddlPageSize.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.ddlPageSize.ForeColor = Color.FromArgb(51, 51, 51);
      this.ddlPageSize.HoverColor = Color.White;
      this.ddlPageSize.HoverImage = null;
      this.ddlPageSize.Image = (Image)componentResourceManager.GetObject(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8888));
      this.ddlPageSize.ImageAlign = ContentAlignment.MiddleRight;
      this.ddlPageSize.ImageOffset = new Point(-10, 0);
      this.ddlPageSize.InnerListBox.Location = new Point(0, 0);
      this.ddlPageSize.InnerListBox.Name = "";
      this.ddlPageSize.InnerListBox.Size = new Size(0, 25);
      this.ddlPageSize.InnerListBox.TabIndex = 0;
      this.ddlPageSize.InnerListBox.Value = 0.0;
      this.ddlPageSize.IsDrawText = false;
      this.ddlPageSize.ItemHoverBackColor = Color.FromArgb(245, 248, 255);
      this.ddlPageSize.Location = new Point(229, 5);
      this.ddlPageSize.Margin = new Padding(0);
      this.ddlPageSize.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8930);
      this.ddlPageSize.NormalImage = null;
      this.ddlPageSize.PaddingLeft = 2;
      this.ddlPageSize.PressColor = Color.White;
      this.ddlPageSize.PressedImage = null;
      this.ddlPageSize.Radius = 0;
      this.ddlPageSize.SelectedIndex = -1;
      this.ddlPageSize.ShowArrow = false;
      this.ddlPageSize.ShowButtonBorder = false;
      this.ddlPageSize.Size = new Size(52, 24);
      this.ddlPageSize.TabIndex = 18;
      this.ddlPageSize.TextAlign = ContentAlignment.MiddleLeft;
      this.ddlPageSize.TextPadding = 3;
      this.ddlPageSize.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.ddlPageSize.ToolStripDropDown.BorderColor = Color.DarkGray;
      this.ddlPageSize.ToolStripDropDown.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      this.ddlPageSize.ToolStripDropDown.MinimumSize = new Size(0, 0);
      this.ddlPageSize.ToolStripDropDown.Name = "";
      this.ddlPageSize.ToolStripDropDown.Resizable = false;
      this.ddlPageSize.ToolStripDropDown.ResizeGridColor = Color.FromArgb(125, 125, 125);
      this.ddlPageSize.ToolStripDropDown.ResizeGridSize = new Size(16, 16);
      this.ddlPageSize.ToolStripDropDown.Size = new Size(2, 25);
      this.ddlPageSize.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.WinRarStyle;
      this.ddlPageSize.ValueMember = null;
      this.lblPageSizeCaption.AutoEllipsis = true;
      this.lblPageSizeCaption.AutoSize = false;
      this.lblPageSizeCaption.Dock = DockStyle.Left;
      this.lblPageSizeCaption.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblPageSizeCaption.ForeColor = Color.Black;
      this.lblPageSizeCaption.Location = new Point(192, 5);
      this.lblPageSizeCaption.Margin = new Padding(0);
      this.lblPageSizeCaption.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8960);
      this.lblPageSizeCaption.Size = new Size(37, 24);
      this.lblPageSizeCaption.TabIndex = 17;
      this.lblPageSizeCaption.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8976);
      this.lblPageSizeCaption.TextAlign = ContentAlignment.MiddleRight;
      this.lblPageSizeCaption.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblTotalCountSuffix.AutoEllipsis = true;
      this.lblTotalCountSuffix.AutoSize = false;
      this.lblTotalCountSuffix.Dock = DockStyle.Left;
      this.lblTotalCountSuffix.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblTotalCountSuffix.ForeColor = Color.Black;
      this.lblTotalCountSuffix.Location = new Point(134, 5);
      this.lblTotalCountSuffix.Margin = new Padding(0);
      this.lblTotalCountSuffix.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(8984);
      this.lblTotalCountSuffix.Size = new Size(58, 24);
      this.lblTotalCountSuffix.TabIndex = 19;
      this.lblTotalCountSuffix.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9000);
      this.lblTotalCountSuffix.TextAlign = ContentAlignment.MiddleLeft;
      this.lblTotalCountSuffix.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblTotalCount.AutoEllipsis = true;
      this.lblTotalCount.AutoSize = false;
      this.lblTotalCount.Dock = DockStyle.Left;
      this.lblTotalCount.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblTotalCount.ForeColor = Color.Black;
      this.lblTotalCount.Location = new Point(114, 5);
      this.lblTotalCount.Margin = new Padding(0);
      this.lblTotalCount.MinimumSize = new Size(20, 23);
      this.lblTotalCount.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9010);
      this.lblTotalCount.Size = new Size(20, 24);
      this.lblTotalCount.TabIndex = 20;
      this.lblTotalCount.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(2642);
      this.lblTotalCount.TextAlign = ContentAlignment.MiddleCenter;
      this.lblTotalCount.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblPageCountSuffix.AutoEllipsis = true;
      this.lblPageCountSuffix.AutoSize = false;
      this.lblPageCountSuffix.Dock = DockStyle.Left;
      this.lblPageCountSuffix.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblPageCountSuffix.ForeColor = Color.Black;
      this.lblPageCountSuffix.Location = new Point(51, 5);
      this.lblPageCountSuffix.Margin = new Padding(0);
      this.lblPageCountSuffix.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9040);
      this.lblPageCountSuffix.Size = new Size(63, 24);
      this.lblPageCountSuffix.TabIndex = 21;
      this.lblPageCountSuffix.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9056);
      this.lblPageCountSuffix.TextAlign = ContentAlignment.MiddleCenter;
      this.lblPageCountSuffix.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblPageCount.AutoEllipsis = true;
      this.lblPageCount.AutoSize = false;
      this.lblPageCount.Dock = DockStyle.Left;
      this.lblPageCount.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblPageCount.ForeColor = Color.Black;
      this.lblPageCount.Location = new Point(31, 5);
      this.lblPageCount.Margin = new Padding(0);
      this.lblPageCount.MinimumSize = new Size(20, 23);
      this.lblPageCount.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9068);
      this.lblPageCount.Size = new Size(20, 24);
      this.lblPageCount.TabIndex = 22;
      this.lblPageCount.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(2642);
      this.lblPageCount.TextAlign = ContentAlignment.MiddleCenter;
      this.lblPageCount.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.lblPrefix.AutoEllipsis = true;
      this.lblPrefix.AutoSize = false;
      this.lblPrefix.Dock = DockStyle.Left;
      this.lblPrefix.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.lblPrefix.ForeColor = Color.Black;
      this.lblPrefix.Location = new Point(10, 5);
      this.lblPrefix.Margin = new Padding(0);
      this.lblPrefix.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9096);
      this.lblPrefix.Size = new Size(21, 24);
      this.lblPrefix.TabIndex = 23;
      this.lblPrefix.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9112);
      this.lblPrefix.TextAlign = ContentAlignment.MiddleRight;
      this.lblPrefix.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.btnFirst.ButtonBorderWidth = 1;
      this.btnFirst.Cursor = Cursors.Hand;
      this.btnFirst.DialogResult = DialogResult.None;
      this.btnFirst.Dock = DockStyle.Right;
      this.btnFirst.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.btnFirst.ForeColor = Color.FromArgb(92, 92, 92);
      this.btnFirst.HoverColor = Color.FromArgb(245, 248, 255);
      this.btnFirst.HoverImage = null;
      this.btnFirst.Location = new Point(490, 5);
      this.btnFirst.Margin = new Padding(0);
      this.btnFirst.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9118);
      this.btnFirst.NormalImage = null;
      this.btnFirst.PressColor = Color.FromArgb(245, 248, 255);
      this.btnFirst.PressedImage = null;
      this.btnFirst.Radius = 4;
      this.btnFirst.ShowButtonBorder = true;
      this.btnFirst.Size = new Size(60, 24);
      this.btnFirst.TabIndex = 25;
      this.btnFirst.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9138);
      this.btnFirst.TextAlign = ContentAlignment.MiddleCenter;
      this.btnFirst.TextInnerPadding = new Padding(3, 6, 3, 5);
      this.btnFirst.TextPadding = 0;
      this.btnFirst.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.btnFirst.Click += this.btnFirst_Click;
      this.btnPrevious.ButtonBorderWidth = 1;
      this.btnPrevious.Cursor = Cursors.Hand;
      this.btnPrevious.DialogResult = DialogResult.None;
      this.btnPrevious.Dock = DockStyle.Right;
      this.btnPrevious.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.btnPrevious.ForeColor = Color.FromArgb(92, 92, 92);
      this.btnPrevious.HoverColor = Color.FromArgb(245, 248, 255);
      this.btnPrevious.HoverImage = null;
      this.btnPrevious.Location = new Point(550, 5);
      this.btnPrevious.Margin = new Padding(0);
      this.btnPrevious.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9146);
      this.btnPrevious.NormalImage = null;
      this.btnPrevious.PressColor = Color.FromArgb(245, 248, 255);
      this.btnPrevious.PressedImage = null;
      this.btnPrevious.Radius = 4;
      this.btnPrevious.ShowButtonBorder = true;
      this.btnPrevious.Size = new Size(74, 24);
      this.btnPrevious.TabIndex = 28;
      this.btnPrevious.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9164);
      this.btnPrevious.TextAlign = ContentAlignment.MiddleCenter;
      this.btnPrevious.TextInnerPadding = new Padding(3, 6, 3, 5);
      this.btnPrevious.TextPadding = 0;
      this.btnPrevious.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.btnPrevious.Click += this.btnPrevious_Click;
      this.btnNext.ButtonBorderWidth = 1;
      this.btnNext.Cursor = Cursors.Hand;
      this.btnNext.DialogResult = DialogResult.None;
      this.btnNext.Dock = DockStyle.Right;
      this.btnNext.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.btnNext.ForeColor = Color.FromArgb(92, 92, 92);
      this.btnNext.HoverColor = Color.FromArgb(245, 248, 255);
      this.btnNext.HoverImage = null;
      this.btnNext.Location = new Point(624, 5);
      this.btnNext.Margin = new Padding(0);
      this.btnNext.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9174);
      this.btnNext.NormalImage = null;
      this.btnNext.PressColor = Color.FromArgb(245, 248, 255);
      this.btnNext.PressedImage = null;
      this.btnNext.Radius = 4;
      this.btnNext.ShowButtonBorder = true;
      this.btnNext.Size = new Size(74, 24);
      this.btnNext.TabIndex = 27;
      this.btnNext.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9192);
      this.btnNext.TextAlign = ContentAlignment.MiddleCenter;
      this.btnNext.TextInnerPadding = new Padding(3, 6, 3, 5);
      this.btnNext.TextPadding = 0;
      this.btnNext.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.btnNext.Click += this.btnNext_Click;
      this.btnLast.ButtonBorderWidth = 1;
      this.btnLast.Cursor = Cursors.Hand;
      this.btnLast.DialogResult = DialogResult.None;
      this.btnLast.Dock = DockStyle.Right;
      this.btnLast.Font = new Font(RuQ2t5OKh2xBFPck3x.SM4uxkpcme(0), 14f, FontStyle.Regular, GraphicsUnit.Pixel);
      this.btnLast.ForeColor = Color.FromArgb(92, 92, 92);
      this.btnLast.HoverColor = Color.FromArgb(245, 248, 255);
      this.btnLast.HoverImage = null;
      this.btnLast.Location = new Point(698, 5);
      this.btnLast.Margin = new Padding(0);
      this.btnLast.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9202);
      this.btnLast.NormalImage = null;
      this.btnLast.PressColor = Color.FromArgb(245, 248, 255);
      this.btnLast.PressedImage = null;
      this.btnLast.Radius = 4;
      this.btnLast.ShowButtonBorder = true;
      this.btnLast.Size = new Size(60, 24);
      this.btnLast.TabIndex = 26;
      this.btnLast.Text = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9220);
      this.btnLast.TextAlign = ContentAlignment.MiddleCenter;
      this.btnLast.TextInnerPadding = new Padding(3, 6, 3, 5);
      this.btnLast.TextPadding = 0;
      this.btnLast.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
      this.btnLast.Click += this.btnLast_Click;
      base.AutoScaleDimensions = new SizeF(6f, 12f);
      base.AutoScaleMode = AutoScaleMode.Font;
      base.Controls.Add(this.btnGo);
      base.Controls.Add(this.lblGoToSuffix);
      base.Controls.Add(this.txtPageNumber);
      base.Controls.Add(this.lblGoToPrefix);
      base.Controls.Add(this.lblSpacer);
      base.Controls.Add(this.ddlPageSize);
      base.Controls.Add(this.lblPageSizeCaption);
      base.Controls.Add(this.lblTotalCountSuffix);
      base.Controls.Add(this.lblTotalCount);
      base.Controls.Add(this.lblPageCountSuffix);
      base.Controls.Add(this.lblPageCount);
      base.Controls.Add(this.lblPrefix);
      base.Controls.Add(this.btnFirst);
      base.Controls.Add(this.btnPrevious);
      base.Controls.Add(this.btnNext);
      base.Controls.Add(this.btnLast);
      base.Name = RuQ2t5OKh2xBFPck3x.SM4uxkpcme(9228);
      base.Padding = new Padding(10, 5, 10, 5);
      base.Size = new Size(768, 34);
      base.Load += this.EpPager_Load;
      ((ISupportInitialize)this.ddlPageSize.InnerListBox).EndInit();
      base.ResumeLayout(false);
      base.PerformLayout();
    }

    /// <summary>
    /// Holds the combined handlers and is null when nothing is subscribed, which Bind checks before
    /// each raise.
    /// </summary>
    private EventPagingHandler eventPaging;

    private bool choosePage;

    /// <summary>
    /// -1 means all records on one page.
    /// </summary>
    private int pageSize;

    private int currentPage;

    private int totalCount;

    /// <summary>
    /// Written only through the PageCount setter, which CalculatePageCount calls whenever
    /// TotalCount changes.
    /// </summary>
    private int pageCount;

    private IContainer components;

    private ContentLabel lblGoToPrefix;

    private NumericTextBox txtPageNumber;

    private ContentLabel lblGoToSuffix;

    private ContentLabel lblPageSizeCaption;

    private DropDownList ddlPageSize;

    private ContentLabel lblTotalCountSuffix;

    private ContentLabel lblPageCountSuffix;

    private ContentLabel lblPageCount;

    private ContentLabel lblPrefix;

    private ContentLabel lblSpacer;

    private WhiteGrayButton btnFirst;

    private WhiteGrayButton btnLast;

    private WhiteGrayButton btnNext;

    private WhiteGrayButton btnPrevious;

    private ContentLabel lblTotalCount;

    private WhiteGrayButton btnGo;
  }
}
