/*
 * Holds public integer, double and string fields for one problem type, including AnsweredCount,
 * ProblemTypeID, ProblemName, rate and parent identifiers, with no behavior.
 */
namespace QuizExam
{
    public class DeFenInfo
    {
        public int num;
        public int dadui;
        public int dacuo;
        public int AnsweredCount;
        public int weida;
        public double fenshu;
        public double zongfen;
        public int ProblemTypeID;
        public string ProblemName;
        public string rate;
        public int ParentID;
        public int ParentProblemTypeID;
    }
}
