/*
 * Pairs a list of grid column definitions with an untyped data source, so the caller must supply
 * an object the grid can bind to those columns.
 */
using System;
using System.Collections.Generic;
using DSkin.Controls;

namespace Alvorio.QB.QingBiaoModel
{
    public class QBItemResult
    {
        private List<DSkinGridListColumn> _listColumn;
        private Object _dataSource;
        public List<DSkinGridListColumn> listColumn
        {
            get { return _listColumn; }
            set { _listColumn = value; }
        }
        public Object dataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
    }
}
