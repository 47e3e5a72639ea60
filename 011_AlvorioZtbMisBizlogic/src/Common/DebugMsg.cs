/*
 * Writes a debug line into the debugmsg table, prefixed with the local current time and " : ".
 * Single quotes become '#' so the text fits inside the quoted SQL literal.
 */
using System;

using Alvorio.MisBizLogic2;









using Alvorio.Frame.Bizlogic.SessionOperate;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// DebugMsg 的摘要说明
    /// </summary>
    public class DebugMsg
    {
        public static void InsertMsg(string Msg)
        {
            string TheTime = DateTime.Now.ToString() + " : " + Msg;
            TheTime = TheTime.Replace("'", "#");
            DB.ExecuteNonQuery("Insert Into debugmsg(Msg) values ('" + TheTime + "')");
        }
    }

}
