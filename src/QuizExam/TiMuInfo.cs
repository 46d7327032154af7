namespace QuizExam
{
    /// <summary>
    /// 用户试题的答案
    /// </summary>
    public class TiMuInfo
    {
        /// <summary>
        /// 答案字符串
        /// It starts as "", so its Length can be read without a null check.
        /// </summary>
        public string Answers = "";
        public double Score;
        public string ResID;
        public string kaodian;
        public int ProblemTypeId;
        public int ParentProblemTypeID;
        /// <summary>
        /// ChooseTitle lists only entries whose ParentID is 0 or below.
        /// </summary>
        public int ParentID;

        /// <summary>
        /// 标记状态
        /// </summary>
        public bool isTag = false;

        /// <summary>
        /// 是否已作答
        /// </summary>
        public bool isAnswered;
        /// <summary>
        /// 该题答题时间长度
        /// </summary>
        public int time;
        /// <summary>
        /// 该题答题次数
        /// </summary>
        public int count;
    }
}
