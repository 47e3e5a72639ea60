/*
 * Lets the user pick a control-price file and turns it into an XML file on disk whose path the
 * caller reads from ControlPriceXmlPath. On confirm, InitFormFile first reads header values such
 * as Version from the chosen XML. The text of the BDFileContent element is then copied to
 * tmp\bd.tmp, and FilesBase64Decoder writes tmp\bd.xml from it. For version 3.0 or later that
 * output is unzipped and tmp\BD\bd.xml is used.
 */
using TorveRex.Bizlogic;
using Base64Encoding.FilesEncoding;
using TorveRex.Bizlogic.Common;
using TorveRex.PlugIn;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace TorveRex.UI.DQEvnoLin
{
	public class ControlPriceForm : BaseForm
	{
		private string controlPriceXmlPath;
		private string m_BiaoDuanMC = null;
		private string m_BiaoDuanBM = null;
		private string m_ZBREncryptPublicKey = null;
		private string m_Version = null;
		private string m_ZBGuid = null;
		private string m_ZBRPublicKey = null;
		private string ZBSoftName = null;
		private string BDFile = null;
		
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private TextBox textBox1;
		private Button button3;
		private Button button2;
		private Button button1;

		public ControlPriceForm()
		{
			this.InitializeComponent();
		}

		public string ControlPriceXmlPath
		{
			set
			{
				this.controlPriceXmlPath = value;
			}
			get
			{
				return this.controlPriceXmlPath;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			string fileFilter = base.TBContext.BasicDB.FileFilter;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// The pattern is "*" followed by the database's FileFilter and then "BF".
			openFileDialog.Filter = "控制价文件|*" + fileFilter + "BF";
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.textBox1.Text = openFileDialog.FileName;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(this.textBox1.Text))
			{
				System.Windows.Forms.MessageBox.Show("请选择控制价文件！");
				return;
			}
			// Must run before the version check below, because it fills m_Version from the
			// selected file.
			this.InitFormFile(this.textBox1.Text);
			string text = base.TBContext.GetTemplatePath() + "\\tmp";
			string text2 = "bd.tmp";
			string text3 = "bd.xml";
			// FileMode.Create truncates any bd.tmp left from an earlier import, so old content is
			// never appended.
			FileStream fileStream = File.Open(text + "\\" + text2, System.IO.FileMode.Create);
			XmlReader xmlReader = XmlReader.Create(this.textBox1.Text);
			while (xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element)
				{
					if (xmlReader.Name == "BDFileContent")
					{
						// Moves from the element's start tag to its text node, which
						// ReadValueChunk then reads.
						xmlReader.Read();
						byte b;
						int num;
						char[] array = new char[1000];
						while (true)
						{
							// Returns up to 1000 characters per call, and 0 once the text node is
							// exhausted.
							num = xmlReader.ReadValueChunk(array, 0, 1000);
							if (num == 0)
							{
								break;
							}
							for (int i = 0; i < num; i++)
							{
								// Each character becomes one byte, and spaces (32) are skipped. A
								// character above 255 makes ToByte throw an OverflowException.
								b = System.Convert.ToByte(array[i]);
								if (b != 32)
								{
									fileStream.WriteByte(b);
								}
							}
						}
					}
				}
			}
			// The stream must be closed before decoding so that all written bytes are in the file.
			fileStream.Close();
			xmlReader.Close();
			FilesBase64Decoder decoder = new FilesBase64Decoder(text + "\\" + text2, text + "\\" + text3);
			decoder.Decode();
			if (!string.IsNullOrEmpty(this.m_Version))
			{
				// A value of "V3.1" becomes "3.1", which is at least 3.0, so the file is unzipped.
				// A value of "2.5" takes the plain path. A single-part value such as "3" makes the
				// Version constructor throw.
				if (new System.Version(this.m_Version.ToLower().Replace("v", "")) >= new System.Version("3.0"))
				{
					ZipFile zipFile = new ZipFile();
					zipFile.UnZipFile(text + "\\bd.xml", text + "\\BD", "");
					this.controlPriceXmlPath = text + "\\BD\\bd.xml";
				}
				else
				{
					this.controlPriceXmlPath = text + "\\" + text3;
				}
			}
			else
			{
				this.controlPriceXmlPath = text + "\\" + text3;
			}
			// Setting DialogResult closes the modal form. The caller then reads
			// ControlPriceXmlPath.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// For each element, reads the name and steps to the next node. When a ZBFile or DYFile
		/// element directly wraps another element, the inner element's name is used instead. The
		/// value of the node reached is stored under that name, a repeated name keeps its last
		/// value, and unknown names are ignored.
		/// </summary>
		public virtual void InitFormFile(string File)
		{
			XmlReader xmlReader = XmlReader.Create(File);
			bool onElement = false;
			while (onElement || xmlReader.Read())
			{
				if (xmlReader.NodeType == XmlNodeType.Element)
				{
					string name = xmlReader.Name;
					xmlReader.Read();
					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						if (name == "ZBFile" || name == "DYFile")
						{
							name = xmlReader.Name;
							xmlReader.Read();
						}
					}
					if (name == "BiaoDuanName")
					{
						this.m_BiaoDuanMC = ComFunction.ReplaceFileName(xmlReader.Value);
					}
					else if (name == "BiaoDuanNo")
					{
						this.m_BiaoDuanBM = xmlReader.Value;
					}
					else if (name == "ZBREncryptPublicKey" || name == "DYREncryptPublicKey" || name == "BDREncryptPublicKey")
					{
						this.m_ZBREncryptPublicKey = xmlReader.Value;
					}
					else if (name == "Version")
					{
						this.m_Version = xmlReader.Value;
					}
					else if (name == "ZBGuid" || name == "DYGuid" || name == "BDGuid")
					{
						this.m_ZBGuid = xmlReader.Value;
					}
					else if (name == "ZBRPublicKey")
					{
						this.m_ZBRPublicKey = xmlReader.Value;
					}
					else if (name == "SoftName")
					{
						this.ZBSoftName = xmlReader.Value;
					}
					else if (name == "BDFileContent")
					{
						this.BDFile = xmlReader.Value;
					}
					// The inner reads may already stand on the next element; handle it without reading past it.
					onElement = xmlReader.NodeType == XmlNodeType.Element;
				}
			}
			xmlReader.Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			// Closing here leaves controlPriceXmlPath unchanged.
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.mainPanel.Controls.Add(this.button3);
			this.mainPanel.Controls.Add(this.button2);
			this.mainPanel.Controls.Add(this.button1);
			this.mainPanel.Controls.Add(this.textBox1);
			this.mainPanel.Controls.Add(this.label1);
			this.mainPanel.Location = new Point(0, 0);
			this.mainPanel.Size = new Size(679, 128);
			this.label1.AutoSize = true;
			this.label1.Location = new Point(30, 13);
			this.label1.Name = "label1";
			this.label1.Size = new Size(137, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "请选择对应控制价文件：";
			this.textBox1.Location = new Point(32, 46);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new Size(513, 21);
			this.textBox1.TabIndex = 1;
			this.button1.Location = new Point(579, 44);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "浏览选择";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button2.Location = new Point(470, 93);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "确定";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			this.button3.Location = new Point(579, 93);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 4;
			this.button3.Text = "取消";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(679, 128);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ControlPriceForm";
			this.Text = "控制价文件传入";
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
