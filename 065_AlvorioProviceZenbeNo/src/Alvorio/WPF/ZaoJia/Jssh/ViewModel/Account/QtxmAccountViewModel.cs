// Own code written for the build: the view model of the other-items account view (065's QtxmAccountView_Hun) and its
// account entry dialog, with the members they call. The selected person's entries (Brxx.QtList) are the data; the
// account list (AcctData) holds a blank input row first, then the person's non-empty adjustment entries.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Jssh.UndoRedos;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.ShuJu;

namespace Alvorio.WPF.ZaoJia.Jssh.ViewModel.Account
{
    /// <summary>Sends a settlement correction on to the views that listen.</summary>
    public class JsshMessenger
    {
        public event Action<string, EnumJssh, QtxmModel[]> Received;

        public void SendMessage(string id, EnumJssh kind, QtxmModel[] items)
        {
            Received?.Invoke(id, kind, items);
        }
    }

    public class QtxmAccountViewModel
    {
        /// <summary>Account-entry mode (账户登记): entries may be added, edited and erased.</summary>
        public bool iszhdj { get; set; }
        /// <summary>The settlement state the view was opened in.</summary>
        public int IsJssh { get; set; }
        /// <summary>The settlement state of the selected person (1 and 2: settling; 6: settled).</summary>
        public int jszt { get; set; }
        /// <summary>The settlement total.</summary>
        public decimal jszje { get; set; }
        /// <summary>The total of the settlement cards.</summary>
        public decimal jskze { get; set; }
        public int FjType { get; set; }

        public ObservableCollection<QtxmModel> AcctData { get; } = new ObservableCollection<QtxmModel>();

        public Brxx selecteditem_Brxx { get; set; }
        public Brxx SelectedItemBrxx { get { return selecteditem_Brxx; } set { selecteditem_Brxx = value; } }
        public QtxmModel SelectedItem_Qtxm { get; set; }
        public JssKapzModel SelectedItemJsk { get; set; }
        /// <summary>Visible while the settlement card grid is shown.</summary>
        public Visibility JskVisibility { get; set; } = Visibility.Collapsed;

        /// <summary>The card log entry the entry dialog produced last (null when none).</summary>
        public JskSjsrzModel JskSjsrzXx { get; set; }
        /// <summary>1 while card import (卡片导入) is active.</summary>
        public int JskSjsrzXxKpdrState { get; set; }
        /// <summary>The card import exchange table.</summary>
        public DataTable JskSjsrzXxKpdrCelljshcx { get; set; }
        /// <summary>The voucher records (凭证) written: the entry and the text.</summary>
        public ObservableCollection<Tuple<QtxmModel, string>> Juji { get; } = new ObservableCollection<Tuple<QtxmModel, string>>();

        public UndoRedoManager UndoRedoManager { get; } = new UndoRedoManager();
        public JsshMessenger jssh { get; } = new JsshMessenger();

        public int Fjtype()
        {
            return FjType;
        }

        /// <summary>The filter of the other-items service's entries: the adjustment entries.</summary>
        public string getzSql()
        {
            return "AcctAttr = " + (int)EnumAcctAttr.调账;
        }

        /// <summary>The sum of the selected person's entries of the given kind.</summary>
        public decimal CalculateMxze(EnumMxAttr attr)
        {
            return selecteditem_Brxx == null ? 0m : selecteditem_Brxx.QtList.Where(a => a.MxAttr == attr).Sum(a => a.AcctAmount);
        }

        /// <summary>True when the dialog logged a card entry for the given action.</summary>
        public bool GetJskRzWithTJXK(JskSjsrzModel rz, string action)
        {
            return rz != null && rz.Action == action;
        }

        /// <summary>The settlement total: the sum of the selected person's entries.</summary>
        public void CalculateGcMx()
        {
            jszje = selecteditem_Brxx == null ? 0m : selecteditem_Brxx.QtList.Sum(a => a.AcctAmount);
        }

        /// <summary>Takes new entries of the account list into the selected person's entries.</summary>
        public void CalculateAcctHs_Brxx()
        {
            if (selecteditem_Brxx == null) return;
            foreach (var a in AcctData.Where(a => !a.AcctIsEmpty && !selecteditem_Brxx.QtList.Contains(a)).ToList())
            {
                a.AcctAttr = EnumAcctAttr.调账;
                selecteditem_Brxx.QtList.Add(a);
            }
            CalculateGcMx();
        }

        /// <summary>Rebuilds the account list: a blank input row, then the person's non-empty adjustment entries.</summary>
        public void CalculateJsAcctData()
        {
            AcctData.Clear();
            AcctData.Add(new QtxmModel());
            if (selecteditem_Brxx == null) return;
            foreach (var a in selecteditem_Brxx.QtList.Where(a => a.AcctAttr == EnumAcctAttr.调账 && !a.AcctIsEmpty))
                AcctData.Add(a);
        }

        /// <summary>The settlement total of the account list.</summary>
        public void CalculateJssAcctData()
        {
            jszje = AcctData.Sum(a => a.AcctAmount);
        }

        /// <summary>The total of the entries tied to a settlement card.</summary>
        public void CalculateJskData()
        {
            jskze = AcctData.Where(a => a.JskLx.HasValue).Sum(a => a.AcctAmount);
        }

        public void CalculateJsJskData()
        {
            CalculateJskData();
        }

        /// <summary>Writes the entry's amount into the card import exchange table.</summary>
        public void UpdateGczddjCelljshcx(QtxmModel item, DataTable table)
        {
            JzxxKpdrModel.updateGczddjCelljshcx(table, item, selecteditem_Brxx?.ID);
        }

        /// <summary>Records a voucher (凭证) for the entry.</summary>
        public void UpdateJuji(QtxmModel item, string text)
        {
            Juji.Add(Tuple.Create(item, text));
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Jssh.UndoRedos
{
    using Alvorio.WPF.ZaoJia.Jssh.ViewModel.Account;
    using Alvorio.WPF.ZaoJia.Model.UndoRedos;
    using System.Collections.Generic;

    /// <summary>Runs commands (no caller asks it to undo one).</summary>
    public class UndoRedoManager
    {
        public void ExecuteCommand(UndoRedoICommand command)
        {
            command.Execute();
        }
    }

    /// <summary>Deletes an account entry from the selected person's entries and the account list; undo puts it back.</summary>
    public class DeleteXmbgdemand : UndoRedoICommand
    {
        readonly QtxmModel _item;
        readonly QtxmAccountViewModel _vm;
        readonly Brxx _brxx;
        int _index = -1;

        public DeleteXmbgdemand(QtxmModel item, QtxmAccountViewModel vm)
        {
            _item = item;
            _vm = vm;
            _brxx = vm.selecteditem_Brxx;
        }

        public int GetCount() { return 1; }

        public void Execute()
        {
            if (_brxx != null)
            {
                _index = _brxx.QtList.IndexOf(_item);
                if (_index >= 0) _brxx.QtList.RemoveAt(_index);
            }
            _vm.AcctData.Remove(_item);
        }

        public void UnExecute()
        {
            _item.AcctAmount = -_item.AcctAmount;
            if (_brxx != null && _index >= 0) _brxx.QtList.Insert(System.Math.Min(_index, _brxx.QtList.Count), _item);
            _vm.CalculateJsAcctData();
        }

        public void SaveNewState() { }

        public void Dispose() { }
    }
}
