namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// A question category. Sign holds "1" to "4", the layout the exam window picks.
    /// </summary>
    public class JFT_ProblemType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Sign { get; set; }
    }

    /// <summary>
    /// An exam; Time is in minutes.
    /// </summary>
    public class JFT_Exam
    {
        public int Time { get; set; }
    }

    /// <summary>
    /// Adds to exam ExamNumber the questions whose ParentProblemTypeId is ProblemTypeId and whose
    /// ParentProblemNumber is MatchExamNumber.
    /// </summary>
    public class JFT_Match
    {
        public string ExamNumber { get; set; }
        public int ProblemTypeId { get; set; }
        public int MatchExamNumber { get; set; }
    }

    /// <summary>
    /// One question's practice record in one exam.
    /// </summary>
    public class JFT_Record
    {
        public int ResId { get; set; }
        public string AddTime { get; set; }
        public int Totals { get; set; }
        public bool IfRight { get; set; }
        public int Wrongs { get; set; }
        public string ExamId { get; set; }
    }

    /// <summary>
    /// One question's review step, raised by each wrong answer.
    /// </summary>
    public class JFT_Memory
    {
        public int ResId { get; set; }
        public string AddTime { get; set; }
        public int MemoryStep { get; set; }
    }
}
