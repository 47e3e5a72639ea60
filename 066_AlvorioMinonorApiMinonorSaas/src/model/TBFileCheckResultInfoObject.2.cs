/*
 * Holds checkpointname, checkpointguid and a third string reached through getAbnormalcontentlist
 * and setAbnormalcontentlist; instances of it fill the list in TBFileCheckResultListObject.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckResultInfoObject
    {
        private string checkpointname;
        private string checkpointguid;
        /// <summary>
        /// Despite its name this is a single string, not a collection, so any list structure inside
        /// it must be parsed by the caller.
        /// </summary>
        private string Abnormalcontentlist;



        public string getCheckpointname()
        {
            return checkpointname;
        }

        public void setCheckpointname(string checkpointname)
        {
            this.checkpointname = checkpointname;
        }

        public string getCheckpointguid()
        {
            return checkpointguid;
        }

        public void setCheckpointguid(string checkpointguid)
        {
            this.checkpointguid = checkpointguid;
        }

        public string getAbnormalcontentlist()
        {
            return Abnormalcontentlist;
        }
        
        public void setAbnormalcontentlist(string abnormalcontentlist)
        {
            Abnormalcontentlist = abnormalcontentlist;
        }

    }
}
