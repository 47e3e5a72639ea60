/*
 * Holds settings for a 签证 (visa) entry: a number, a name, a description and the IsQzInsertQd flag.
 * LoadData sets that flag from a value in an XML settings file. None of the setters raise change
 * notification; each one only stores its value.
 */
using System.Linq;
using Alvorio.WPF.ZaoJia;
using Alvorio.WPF.ZaoJia.Model;
using System.Data;
using System.Data.SqlClient;
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.View;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;


namespace Alvorio.WPF.ZaoJia.Jssh
{
   public class QianZhengViewModel :ModelBase
    {
      private string _strbh;
        public string strBh
        {
            get
            {
                return _strbh;
            }
            set
            {
                _strbh = value;
            }
        }
      private string _strmc;
        public string strMc
        {
            get
            {
                return _strmc;
            }
            set
            {
                _strmc = value;
            }
        }
      private string _qzms;
        public string VisaDescription
        {
            get
            {
                return _qzms;
            }
            set
            {
                _qzms = value;
            }
        }


      /// <summary>
      /// Starts as true and keeps its last value whenever LoadData fails.
      /// </summary>
      private bool _isQzInsrtQd= true;
      public bool IsQzInsertQd
      {
          get
          {
              return _isQzInsrtQd;
          }
          set
          {
              _isQzInsrtQd = value;
          }
      }

      protected string SettingsPath;
      public void LoadData()
      {
          // The file path is built under AttachmentCommon.AppPath.
          SettingsPath = System.IO.Path.Combine(AttachmentCommon.AppPath, @"config\XML\Config.xml");
          try
          {
              DataSet ds = new DataSet();
              ds.ReadXml(SettingsPath);
              DataRow[] drsTemp = ds.Tables[0].Select();
              // Index 10 is the eleventh row of the first table, and the value is read from its
              // second column.
              DataRow drTemp = drsTemp[10];
              // The comparison is an exact, case-sensitive match, so "true" or "TRUE" sets the
              // flag to false.
              if (drTemp[1].ToString() == "True")
              { _isQzInsrtQd = true; }
              else
              { _isQzInsrtQd = false; }
          }
          catch { }
      }
}
}
