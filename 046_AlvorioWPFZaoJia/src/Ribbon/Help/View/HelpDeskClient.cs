// The help desk's question list (046's QuestionList) reads its questions and likes from the help-desk server, which no
// part holds. Its rows are 077's Core.CoreFunctions.PersonQ/DianZanQ (joined: the window reads a question's type as
// Abuse and its reply status as question_state, which 077's row holds as QuestionTypeName and AnswerType). The clients
// of that server are a plain stand-in: the server can't be had here, so each list it serves comes back empty.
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

        /// <summary>One question, with its type (Abuse) and reply status (question_state) under the names the filters read.</summary>
        public class PersonQ : Alvorio.WPF.ZaoJia.Core.CoreFunctions.PersonQ
        {
            public string Abuse { get { return QuestionTypeName; } set { QuestionTypeName = value; } }
            public string question_state { get { return AnswerType; } set { AnswerType = value; } }
        }

        /// <summary>One liked question.</summary>
        public class DianZanQ : Alvorio.WPF.ZaoJia.Core.CoreFunctions.DianZanQ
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
