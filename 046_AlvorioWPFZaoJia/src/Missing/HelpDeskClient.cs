// The help desk's question list (046's QuestionList) reads its questions and likes from the help-desk server, which no
// part holds. The rows (PersonQ, DianZanQ) are own code with the members the window reads; the clients of that
// server are a plain stand-in: the server can't be had here, so each list it serves comes back empty.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Ribbon.Help.View
{
    public class CoreFunctions
    {
        private static readonly CoreFunctions instance = new CoreFunctions();

        public static CoreFunctions GetInstance()
        {
            return instance;
        }

        public QuestionService GetClientSservice()
        {
            return new QuestionService();
        }

        public DianZanService GetClientSerivceDian()
        {
            return new DianZanService();
        }

        /// <summary>One question: its type (Abuse) and reply status (question_state), as the filters read them.</summary>
        public class PersonQ
        {
            public string Abuse { get; set; }
            public string question_state { get; set; }
        }

        /// <summary>One liked question.</summary>
        public class DianZanQ
        {
        }

        /// <summary>Stand-in for the help-desk server's question service: no server, no questions.</summary>
        public class QuestionService
        {
            public List<PersonQ> getAllQuestionService()
            {
                return new List<PersonQ>();
            }
        }

        /// <summary>Stand-in for the help-desk server's like service: no server, no likes.</summary>
        public class DianZanService
        {
            public List<DianZanQ> DianServices()
            {
                return new List<DianZanQ>();
            }
        }
    }
}
