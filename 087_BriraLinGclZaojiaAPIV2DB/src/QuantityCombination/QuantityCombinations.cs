// Own code written for the build: the quantity combinations QuantityManager keeps and filters, one class per
// filter key (the V2 API's DB.QuantityCombination namespace, which no part holds). Members are the ones called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using BriraLin.GclZaojiaAPIV2.DB.Enum;

namespace BriraLin.GclZaojiaAPIV2.DB.QuantityCombination
{
    public interface IQuantityCombination
    {
        Guid Id { get; set; }
        Guid ParentId { get; set; }
        FilterType FilterType { get; }
        /// <summary>Removes the child with this id; false when it is not a child.</summary>
        bool Remove(Guid id);
        /// <summary>This combination or the one with this id below it; null when none.</summary>
        IQuantityCombination GetQuantityCombination(Guid id);
        string GetDongCengName();
        Guid GetWorksetId();
    }

    /// <summary>A combination with children (a tree node).</summary>
    public interface IRelationCombination : IQuantityCombination
    {
        IList<IQuantityCombination> Children { get; }
    }

    [DataContract]
    [Serializable]
    public abstract class QuantityCombinationBase : IRelationCombination
    {
        private List<IQuantityCombination> _children = new List<IQuantityCombination>();

        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid ParentId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public double Value { get; set; }
        [DataMember] public string DongCengName { get; set; }
        [DataMember] public Guid WorksetId { get; set; }
        public abstract FilterType FilterType { get; }

        public IList<IQuantityCombination> Children
        {
            get { return _children ?? (_children = new List<IQuantityCombination>()); }
        }

        /// <summary>Adds a child and sets its ParentId.</summary>
        public void Add(IQuantityCombination child)
        {
            child.ParentId = Id;
            Children.Add(child);
        }

        public bool Remove(Guid id)
        {
            var child = Children.FirstOrDefault(c => c.Id == id);
            return child != null && Children.Remove(child);
        }

        public IQuantityCombination GetQuantityCombination(Guid id)
        {
            if (Id == id) return this;
            foreach (var child in Children)
            {
                var found = child.GetQuantityCombination(id);
                if (found != null) return found;
            }
            return null;
        }

        public string GetDongCengName() { return DongCengName; }
        public Guid GetWorksetId() { return WorksetId; }
    }

    [Serializable] public class QuantityCombinationCateAndFa : QuantityCombinationBase
    {
        public string Category { get; set; }
        public string Family { get; set; }
        public override FilterType FilterType { get { return FilterType.CategoryAndFamily; } }
    }

    [Serializable] public class QuantityCombinationCate : QuantityCombinationBase
    {
        public string Category { get; set; }
        public override FilterType FilterType { get { return FilterType.Category; } }
    }

    [Serializable] public class QuantityCombinationDiameter : QuantityCombinationBase
    {
        public string CategoryName { get; set; }
        public double Diameter { get; set; }
        public override FilterType FilterType { get { return FilterType.Diameter; } }
    }

    [Serializable] public class QuantityCombinationGangjin : QuantityCombinationBase
    {
        public double Diameter { get; set; }
        public override FilterType FilterType { get { return FilterType.GangJin; } }
    }

    [Serializable] public class QuantityCombinationGouJianXing : QuantityCombinationBase
    {
        public string PinZiCodeString { get; set; }
        public string ShaPinZiCodeString { get; set; }
        public double KuaDu { get; set; }
        public string Kind { get; set; }
        public override FilterType FilterType { get { return FilterType.GouJianXing; } }
    }

    [Serializable] public class QuantityCombinationShuiNiAll : QuantityCombinationBase
    {
        public override FilterType FilterType { get { return FilterType.ShuiNiAll; } }
    }

    [Serializable] public class QuantityCombinationShuiNiLengJin : QuantityCombinationBase
    {
        public override FilterType FilterType { get { return FilterType.ShuiNiLengJin; } }
    }

    [Serializable] public class QuantityCombinationShuiNiShuiPing : QuantityCombinationBase
    {
        public override FilterType FilterType { get { return FilterType.ShuiNiShuiPing; } }
    }

    [Serializable] public class QuantityCombinationShuiNiZhuiTi : QuantityCombinationBase
    {
        public override FilterType FilterType { get { return FilterType.ShuiNiZhuiTi; } }
    }

    [Serializable] public class QuantityCombinationShuiNiClassification : QuantityCombinationBase
    {
        public string MaterialName { get; set; }
        public ShuiNiMaterialType ShuiNiMaterialTypeEnum { get; set; }
        public override FilterType FilterType { get { return FilterType.ShuiNiClassification; } }
    }

    [Serializable] public class QuantityCombinationShuiNiGuJinWaiSuanLiao : QuantityCombinationBase
    {
        public Guid Guid1 { get; set; }
        public Guid Guid2 { get; set; }
        public override FilterType FilterType { get { return FilterType.ShuiNiWaiSuanLiao; } }
    }

    [Serializable] public class KontPLYCombination : QuantityCombinationBase
    {
        public double Height { get; set; }
        public override FilterType FilterType { get { return FilterType.KontPLY; } }
    }

    [Serializable] public class SeismeAbutmentCombination : QuantityCombinationBase
    {
        public string Category { get; set; }
        public string Family { get; set; }
        public Guid Guid1 { get; set; }
        public Guid Guid2 { get; set; }
        public override FilterType FilterType { get { return FilterType.SeisMetope; } }
    }

    [Serializable] public class IsOutWallCombination : QuantityCombinationBase
    {
        public Guid Guid { get; set; }
        public override FilterType FilterType { get { return FilterType.IsOutWall; } }
    }

    [Serializable] public class WorkPartCombination : QuantityCombinationBase
    {
        public Guid Guid { get; set; }
        public string Kind { get; set; }
        public override FilterType FilterType { get { return FilterType.WorkPart; } }
    }

    [Serializable] public class QuantityCombinationMaterial : QuantityCombinationBase
    {
        public string MaterialName { get; set; }
        public override FilterType FilterType { get { return FilterType.MaterialName; } }
    }
}
