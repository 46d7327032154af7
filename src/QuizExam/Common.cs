using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SystemHelpLibrary.Model;
namespace QuizExam
{
    /// <summary>
    /// Process-wide exam state shared by all forms. MainFrm must be assigned before any BaseForm
    /// closes with Exit. UserAnswer and ExamDt start null and ProblemTypeS starts empty, and
    /// ChooseTitle needs all three filled before it loads. iTerminal stays -1 until assigned.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 主窗体
        /// </summary>
        public static Form MainFrm = null;

        /// <summary>
        /// 当前课程
        /// </summary>
        public static Course CurrentCourse = new Course();

        /// <summary>
        /// 是否练习状态
        /// </summary>
        public static bool Practice = false;
        public static bool isSubmit = false;

        /// <summary>
        /// 剩余考试时间
        /// </summary>
        public static int TestTimeleft;

        /// <summary>
        /// 修改机选规则
        /// </summary>
        public static bool entryChoice=false;

        /// <summary>
        /// 终端编号
        /// </summary>
        public static int iTerminal=-1;

        /// <summary>
        /// 准考证编码
        /// </summary>
        public static string ExamNumber;
        /// <summary>
        /// 正考证编码
        /// </summary>
        public static string zhunkaozheng;

        /// <summary>
        /// 目标,各题型需要选择的套路数
        /// </summary>
        public static List<int> Target = null;

        /// <summary>
        /// 题库
        /// </summary>
        public static DataTable ExamDt = null;

        /// <summary>
        /// 题型
        /// </summary>
        public static List<SystemHelpLibrary.Model.JFT_ProblemType> ProblemTypeS = new List<SystemHelpLibrary.Model.JFT_ProblemType>();

        /// <summary>
        /// 考试时的用户答案
        /// </summary>
        public static List<TiMuInfo> UserAnswer = null;
        /// <summary>
        /// 测试时的用户答案
        /// </summary>
        public static List<TiMuInfo> TestAnswer = null;
        /// <summary>
        /// 提交的用户答案
        /// </summary>
        public static List<TiMuInfo> SubAnswer = null;
        /// <summary>
        /// 运行的用户答案
        /// </summary>
        public static List<TiMuInfo> OperAnswer = null;
    }
}
