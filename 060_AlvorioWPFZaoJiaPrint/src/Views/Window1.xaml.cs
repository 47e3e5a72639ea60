/*
 * A name-entry dialog used either to add a node or to rename one, chosen by the constructor flag.
 * In edit mode, loading prefills the text box from CustomNode's showName attribute, so CustomNode
 * must be set before showing. OK checks the text, stores the trimmed NodeName and marks the
 * outcome in IsCancel and IsNewAdd. Cancel sets IsCancel. Every path only hides the window, so the
 * caller reads these public fields after the dialog returns.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using ActiproSoftware.Windows.Controls.Ribbon;
using System.Data.SqlClient;
using Alvorio.WPF.ZaoJia.Print.Views;
using Stimulsoft.Report;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Automation.Peers;
using Alvorio.WPF.ZaoJia.Print.Models;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// InfoCompleteView.xaml 的交互逻辑
    /// </summary>
    public partial class InfoCompleteView : Window
    {
        /// <summary>
        /// Written only by OK, already trimmed.
        /// </summary>
        public string NodeName;
        /// <summary>
        /// Set false by OK and true by Cancel. Closing with the title-bar button leaves it as it
        /// was.
        /// </summary>
        public bool IsCancel;
        /// <summary>
        /// Set true only by OK in add mode and never reset by this class.
        /// </summary>
        public bool IsNewAdd;
        XmlElement _node;
        public XmlElement CustomNode
        {
            get { return _node; }
            set
            {
                _node = value;
            }
        }

        bool isEditing;
        public InfoCompleteView(bool isEditing)
        {
            InitializeComponent();
            this.isEditing = isEditing;

        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            if (isEditing)
            {
                // In edit mode a null CustomNode, or one without a showName attribute, throws
                // here, because the missing attribute is null.
                txtNodeName.Text = CustomNode.Attributes["showName"].Value.Trim();
                txtInfo.Text = "修改节点名称";
                this.Title = "修改节点";
                btnOk.Content = "修改";
            }
        }
        /// <summary>
        /// 确认按钮保存修改信息
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Empty text shows a message and keeps the window open with NodeName unchanged.
            if (string.IsNullOrEmpty(txtNodeName.Text))
            {
                PopWinHelper.Pop("节点名称不能为空!", this);
                return;
            }
            NodeName = txtNodeName.Text.Trim();

            // In edit mode IsNewAdd is left untouched.
            if (!isEditing)
            {//新加树节点
                IsNewAdd = true;
            }
            IsCancel = false;
            this.Hide();//不关闭窗体，保存其中内容
        }
        /// <summary>
        /// 关闭窗体 使用‘X’按钮也同样Hide窗体
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;//不关闭窗体
            this.Hide();//不关闭窗体，保留其中内容
        }
        /// <summary>
        /// 取消按钮关闭窗体
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            IsCancel = true;
            this.Hide();//不关闭窗体，保留其中内容
        }

    }
}
