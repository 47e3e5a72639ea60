// Own code written for the build: the rows and enums of the other-items account view (065's QtxmAccountView_Hun),
// written from its calls only. Enum values are chosen (nothing gives them), each distinct; EnumJssKarq's order
// matters only in that the card's name field (姓名) stands above the fields kept for entries.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alvorio.WPF.ZaoJia.Model.ShuJu
{
    /// <summary>The kind of an account entry.</summary>
    public enum EnumAcctAttr
    {
        明细 = 0,
        调账 = 1
    }

    /// <summary>How an entry stands to the chapter items.</summary>
    public enum EnumMxAttr
    {
        无 = 0,
        章节项目相同 = 1,
        章节项目插入 = 2
    }

    /// <summary>The settlement card type of an entry.</summary>
    public enum EnumJskLx
    {
        普通 = 0,
        调账金额不足 = 1,
        空白结算卡最初调账 = 2
    }

    /// <summary>The fields of a settlement card.</summary>
    public enum EnumJssKarq
    {
        日期 = 0,
        金额 = 1,
        姓名 = 2
    }

    /// <summary>Where the view jumps after an action.</summary>
    public enum EnumJShzqjsssf
    {
        无 = 0,
        账目抹除数据的跳转 = 1
    }

    /// <summary>An account entry of the other items.</summary>
    public class QtxmModel : ICloneable
    {
        public string ID { get; set; } = Guid.NewGuid().ToString();
        public object EntityKey { get; set; }
        public bool StateFlag { get; set; }
        public EnumAcctAttr AcctAttr { get; set; }
        public EnumMxAttr MxAttr { get; set; }
        public decimal AcctAmount { get; set; }
        public DateTime? Rq { get; set; }
        public string Mc { get; set; }
        public EnumJskLx? JskLx { get; set; }
        public EnumJssKarq? JsklxNullAble { get; set; }

        /// <summary>True for the blank input row (no name, no amount).</summary>
        public bool AcctIsEmpty { get { return string.IsNullOrEmpty(Mc) && AcctAmount == 0m; } }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>A person (病人) whose account entries the view lists.</summary>
    public class Brxx
    {
        public string ID { get; set; }
        public ObservableCollection<QtxmModel> QtList { get; } = new ObservableCollection<QtxmModel>();
    }

    /// <summary>A settlement card: its fields by name.</summary>
    public class JssKapzModel
    {
        public Dictionary<EnumJssKarq, string> jake { get; } = new Dictionary<EnumJssKarq, string>();
    }

    /// <summary>The log record of a settlement card entry.</summary>
    public class JskSjsrzModel
    {
        /// <summary>The kind of the entry logged (调账信息类型).</summary>
        public string JszxxLx { get; set; }
        public QtxmModel Item { get; set; }
        public string Action { get; set; }
    }

    /// <summary>Marker values of card fields.</summary>
    public static class DataSource
    {
        /// <summary>A card field holding this was taken from an existing card (read-only). Chosen value.</summary>
        public const string ExistsKey = "#Exists#";
    }
}
