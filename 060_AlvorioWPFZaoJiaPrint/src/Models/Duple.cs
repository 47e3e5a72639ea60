/*
 * Pairs two values of independent types in a mutable holder whose elements are read and replaced
 * through plain properties with no checks. Alongside it, two IQueryable extension methods take an
 * outer and an inner query with key selector expressions that yield one shared key type, and
 * FullOuterJoin's results are typed as Duple pairs of outer and inner elements.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class Duple<T1, T2>
    {
        private T1 _element1;
        private T2 _element2;

        public T1 Element1
        {
            get
            {
                return _element1;
            }
            set
            {
                _element1 = value;
            }
        }

        public T2 Element2
        {
            get
            {
                return _element2;
            }
            set
            {
                _element2 = value;
            } 
        }
    }//end class Duple


    public static class MyQueryable
    {
        /// <summary>
        /// Both element types are constrained to classes, unlike LeftAntiSemiJoin, whose result
        /// keeps only the outer element type.
        /// </summary>
        public static IQueryable<Duple<TOuter, TInner>> FullOuterJoin<TOuter, TInner, TKey>( this IQueryable<TOuter> outer, IQueryable<TInner> inner, Expression<Func<TOuter, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector) where TOuter : class
                                                                                                                                                                                                                where TInner : class
        {

            return null;
        }//end method FullOuterJoin


        public static IQueryable<TOuter> LeftAntiSemiJoin<TOuter, TInner, TKey>(this IQueryable<TOuter> outer, IQueryable<TInner> inner, Expression<Func<TOuter, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector)
        {
            return null;

        }//end method LeftAntiSemiJoin


    }//end class MyQueryable

}
