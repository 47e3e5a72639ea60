// Own code of TorveRex.Pro written for the build: the detail window of 081's bid-compare result list (ucTBResult
// opens it from a row's "Result" cell, with the row's bid key in Tag, its dongle number and MAC
// address). Written from that caller: it lists the other bids made with the same dongle or on the
// same machine as the row's bid. In mock mode the caller runs frmDetail_Load without showing it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Pro.Component
{
    public class frmDetail : TorveRex.BaseForm
    {
        private readonly DataGridView gridDetail = new DataGridView();

        /// <summary>The compared bids by key (the key of this row's bid is in Tag).</summary>
        public Dictionary<string, TBFileInfo> MapTBInfo { get; set; }
        public string DogNum { get; set; }
        public string MacAddress { get; set; }

        /// <summary>The bids sharing the dongle or the machine: file, bidder and what they share.</summary>
        public DataTable Detail { get; private set; }

        public frmDetail()
        {
            Text = "详细信息";
            Width = 720;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            gridDetail.Dock = DockStyle.Fill;
            gridDetail.ReadOnly = true;
            gridDetail.AllowUserToAddRows = false;
            gridDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mainPanel.Controls.Add(gridDetail);
            Load += frmDetail_Load;
        }

        public void frmDetail_Load(object sender, EventArgs e)
        {
            Detail = new DataTable();
            Detail.Columns.Add("TbFileName");
            Detail.Columns.Add("Tbdw");
            Detail.Columns.Add("Same");
            string self = Tag as string;
            foreach (KeyValuePair<string, TBFileInfo> item in MapTBInfo ?? new Dictionary<string, TBFileInfo>())
            {
                if (item.Key == self)
                {
                    continue;
                }
                // An empty lock number or MAC address is no lock or machine, and matches nothing.
                bool sameDog = !string.IsNullOrEmpty(DogNum) && DogNum == item.Value.QdLock;
                bool sameMac = !string.IsNullOrEmpty(MacAddress) && MacAddress == item.Value.MachineKey.macAddress;
                if (sameDog || sameMac)
                {
                    string same = sameDog && sameMac ? "锁号、MAC地址" : sameDog ? "锁号" : "MAC地址";
                    Detail.Rows.Add(Path.GetFileNameWithoutExtension(item.Value.TBFileName), item.Value.TBDW, same);
                }
            }
            gridDetail.DataSource = Detail;
        }
    }
}
