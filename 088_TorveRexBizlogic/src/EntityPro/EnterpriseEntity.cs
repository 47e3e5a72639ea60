/*
 * Holds nine string values for one record, filled and read by other code; LoginEntity keeps one as
 * NowDanWeiInfo and a list of them as enterprise. Every member is a plain get/set pair over a
 * private field with no checks, so each value starts as null and keeps whatever text is assigned.
 */
namespace TorveRex.Bizlogic.EntityPro
{
   public class EnterpriseEntity
    {
       public EnterpriseEntity()
       {

       }

       /// <summary>
       /// Flag-like values such as this one, isdanweiauth and auditstatus are strings, so callers
       /// must agree on the exact text, and nothing here limits what is stored. stafftype and
       /// stafftypetext are separate fields, and nothing keeps them in step.
       /// </summary>
       private string _isuse;
       public string isuse
       {
           get { return _isuse; }
           set { _isuse = value; }
       }

       private string _unitorgnum;
       public string unitorgnum
       {
           get { return _unitorgnum; }
           set { _unitorgnum = value; }
       }

       private string _isDanWeiAuth;
       public string isdanweiauth
       {
           get { return _isDanWeiAuth; }
           set { _isDanWeiAuth = value; }
       }

       private string _auditstatus;
       public string auditstatus
       {
           get { return _auditstatus; }
           set { _auditstatus = value; }
       }

       private string _danweiguid;
       public string danweiguid
       {
           get { return _danweiguid; }
           set { _danweiguid = value; }
       }

       private string _danweiauthtype;
       public string danweiauthtype
       {
           get { return _danweiauthtype; }
           set { _danweiauthtype = value; }
       }

       private string _danweiname;
       public string danweiname
       {
           get { return _danweiname; }
           set { _danweiname = value; }
       }

       private string _stafftype;
       public string stafftype
       {
           get { return _stafftype; }
           set { _stafftype = value; }
       }

       private string _stafftypetext;
       public string stafftypetext
       {
           get { return _stafftypetext; }
           set { _stafftypetext = value; }
       }
    }
}
