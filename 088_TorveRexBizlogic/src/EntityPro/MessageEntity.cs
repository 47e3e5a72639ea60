/*
 * Holds one message's type, read state, link, text and time as plain get/set storage with no
 * checks.
 */
using System;

namespace TorveRex.Bizlogic.EntityPro
{
   public class MessageEntity
    {
        public MessageEntity()
       {

       }

       private int _msgType;
       public int MsgType
       {
           get { return _msgType; }
           set { _msgType = value; }
       }

       /// <summary>
       /// Read state is an int rather than a bool, so any number can be stored, and it defaults to
       /// 0.
       /// </summary>
       private int _isRead;

       public int IsRead
       {
           get { return _isRead; }
           set { _isRead = value; }
       }
       
       private string _msgurl;
       public string msgUrl
       {
           get { return _msgurl; }
           set { _msgurl = value; }
       }

       private string _msgcontent;
       public string msgContent
       {
           get { return _msgcontent; }
           set { _msgcontent = value; }
       }

       /// <summary>
       /// Reads as DateTime.MinValue when never set.
       /// </summary>
       private DateTime _msgtime;
       public DateTime msgTime
       {
           get { return _msgtime; }
           set { _msgtime = value; }
       }
    }
}
