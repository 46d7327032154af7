/*
 * Runs a timed exam in a Windows form. A constructor prepares the shared Common state: course
 * database, time limit and empty answer lists. The Load handler then queries the exam's questions,
 * expands question groups into their child questions, fills Common.UserAnswer and
 * Common.TestAnswer in the same order, and keeps only the question types that occur. Navigation
 * keeps two cursors: problemPos indexes Common.ProblemTypeS, and the one-based Current indexes
 * ChoiceList. SetControls must run before ReadQuestion, because ReadQuestion renders into the
 * control that SetControls put in pFill. A one-second timer counts down, credits seconds to the
 * question on screen, and submits when time runs out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using SystemHelpLibrary;
using SystemHelpLibrary.BLL;
using JFTUtility;
using QuizExam;
using Common = QuizExam.Common;

namespace DrataTro
{
    public class KaoShiUI : BaseForm
    {
        #region 数据定义
        #region 公共属性
        /// <summary>
        /// Ticks once a second. Each tick takes one second off Common.TestTimeleft and adds one to
        /// useTime.
        /// </summary>
        public System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();//倒计时 
        /// <summary>
        /// 是否交卷:没有答题仍为false
        /// </summary>
        public bool isSubmit = false;
        /// <summary>
        /// 试题List
        /// </summary>
        public List<TiMuInfo> ChoiceList;
        /// <summary>
        /// Builds the HTML for the question on screen from its database row, its number and the
        /// stored answer.
        /// </summary>
        private Htmls htmlModel = new Htmls();

        /// <summary>
        /// One-based position of the shown question inside ChoiceList. It is briefly 0 while moving
        /// between types, and stays 0 after stepping back into a type that has no questions.
        /// </summary>
        private int Current = 1; //当前正在答的题

        /// <summary>
        /// Parsed from the current type's Sign, not its Id. Values 1 to 3 show a
        /// ChoiceQuestionControl, 4 shows a QuestionPanel.
        /// </summary>
        public int problemTypeId = 1;	//当前题型

        /// <summary>
        /// Index into Common.ProblemTypeS, and also into the section titles in SetControls.
        /// </summary>
        public int problemPos = 0;//当前索引位置
        /// <summary>
        /// 每道题花费时间
        /// </summary>
        public static int useTime = 0;

        /// <summary>
        /// Static, so it outlives the form. It names the question that useTime is being counted
        /// for, and ReadQuestion moves it forward.
        /// </summary>
        public static string CurrentResid = "";//当前正在答的题
        #endregion
        #region 私有属性
        /// <summary>
        /// Set only by btnSubmit_Click. Once true, the close box exits without asking for
        /// confirmation.
        /// </summary>
        private bool isExit = false;
        /// <summary>
        /// Compared in KaoShiUI_Load. The parameterless constructor leaves it empty.
        /// </summary>
        private string Paras = "";//需要匹配的参数
        #endregion
        #endregion

        /// <summary>
        /// 重写的构造函数
        /// </summary>
        public KaoShiUI()
        {
            InitializeComponent();
            timer1.Interval = 1000;
            // The tick formats the remaining seconds as hours, minutes and seconds. For example,
            // 3725 gives 3725/60/60 = 1, 3725/60%60 = 2 and 3725%60 = 5, so the display reads
            // "01:02:05". The same text goes to SetTime and to labTime.
            timer1.Tick += new EventHandler(delegate(object s, EventArgs args)
            {
                Common.TestTimeleft--;
                useTime++;
                string time = string.Format("{0:D2}:{1:D2}:{2:D2}", Common.TestTimeleft / 60 / 60, Common.TestTimeleft / 60 % 60, Common.TestTimeleft % 60);
                SetTime.OnTimeChange(time);
                labTime.Text = time;

                // The count drops by exactly one per tick, so each warning fires once, on the tick
                // that reaches 300 or 60.
                if (Common.TestTimeleft == 300)
                {
                    MessageBox.Show(this, "距离考试结束还有5分钟", "提示");
                }

                if (Common.TestTimeleft == 60)
                {
                    MessageBox.Show(this, "距离考试结束还有1分钟", "提示");
                }

                // At zero the timer stops before submitting, so no further tick can submit a
                // second time. The handler ignores its sender and arguments, so nulls are passed.
                if (Common.TestTimeleft <= 0)
                {
                    timer1.Enabled = false;
                    btnSubmit_Click(null, null);
                }
            });
            // Starts the exam with empty answer lists. Load fills them.
            Common.UserAnswer = new List<TiMuInfo>();
            Common.TestAnswer = new List<TiMuInfo>();
            Common.Target = new List<int>();
            // Common.CurrentCourse must already be set by the caller, because this constructor
            // does not open the course database itself.
            labCourse.Text = Common.CurrentCourse.Name;
            // With Practice false, Load does not close the form, whatever Paras holds.
            Common.Practice = false;

        }

        public KaoShiUI(string ExamNumber, string Sign, bool IsActived, string Paras, Form MainFrm)
        {
            InitializeComponent();
            timer1.Interval = 1000;
            // Same countdown as the parameterless constructor.
            timer1.Tick += new EventHandler(delegate(object s, EventArgs args)
            {
                Common.TestTimeleft--;
                useTime++;
                string time = string.Format("{0:D2}:{1:D2}:{2:D2}", Common.TestTimeleft / 60 / 60, Common.TestTimeleft / 60 % 60, Common.TestTimeleft % 60);
                SetTime.OnTimeChange(time);
                labTime.Text = time;

                if (Common.TestTimeleft == 300)
                {
                    MessageBox.Show(this, "距离考试结束还有5分钟", "提示");
                }

                if (Common.TestTimeleft == 60)
                {
                    MessageBox.Show(this, "距离考试结束还有1分钟", "提示");
                }

                if (Common.TestTimeleft <= 0)
                {
                    timer1.Enabled = false;
                    btnSubmit_Click(null, null);
                }
            });

            Common.CurrentCourse.Sign = Sign;
            try
            {
                // A Sign such as "abc|3" becomes course sign "abc" with terminal 3. A Sign with a
                // single part leaves iTerminal unchanged and keeps the whole Sign.
                string[] ss = Sign.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length > 1)
                {
                    Common.iTerminal = int.Parse(ss[1]);
                    Common.CurrentCourse.Sign = ss[0];
                }
            }
            catch
            {
                // If the second part is not a number, int.Parse throws before ss[0] is applied, so
                // the course sign keeps the full text including the '|'.
                Common.iTerminal = -1;
            }

            this.Paras = Paras;
            Common.CurrentCourse.IsActive = IsActived;
            Common.ExamNumber = ExamNumber;
            Common.isSubmit = false;
            Common.MainFrm = MainFrm;
            // Practice mode makes Load close the form unless Paras is "考生练考".
            Common.Practice = true;
            // Every later query through SqliteHelper uses this per-course file. For example, the
            // sign "abc" opens course\abc.db under the application folder.
            SqliteHelper.ConStr = AppDomain.CurrentDomain.BaseDirectory + "course\\" + Common.CurrentCourse.Sign + ".db";
            // The exam's Time is stored in minutes and the countdown runs in seconds, so 90
            // becomes 5400.
            Common.TestTimeleft = new JFT_Exam().GetModelByNumber(Common.ExamNumber).Time * 60;

            Common.UserAnswer = new List<TiMuInfo>();
            Common.TestAnswer = new List<TiMuInfo>();
            Common.Target = new List<int>();

            // Only the first CourseInfo row is read, and the course database must hold at least
            // one.
            DataTable courseInfo = SqliteHelper.ExecuteDataSet("select * from CourseInfo");
            Common.CurrentCourse.Name = courseInfo.Rows[0]["Name"].ToString();
            Common.CurrentCourse.Css = courseInfo.Rows[0]["Css"].ToString();
            labCourse.Text = Common.CurrentCourse.Name;
        }

        private void KaoShiUI_Load(object sender, EventArgs e)
        {
            timer1.Start();
             // In practice mode the form closes at once unless the caller passed "考生练考" as Paras.
             // The timer, already started, is stopped again, and the rest of loading is skipped.
             if (Paras != "考生练考" && Common.Practice == true)
             {
                 timer1.Enabled = false;
                 this.isCloseFrm = StateOfFormClose.Exit;
                 this.Close();
                 return;
             }
            // The first question has nothing before it, so Back starts hidden.
            LabelHide();
            // Match records attach further questions to this exam by parent type and number. Each
            // record becomes one bracketed condition, and all of them are OR-ed onto the main
            // filter.
            List<SystemHelpLibrary.Model.JFT_Match> li = new JFT_Match().Select().FindAll(m => m.ExamNumber == Common.ExamNumber);
            string where = "";
            if (li.Count > 0)
            {
                where = " (a.ParentProblemTypeId=" + li[0].ProblemTypeId.ToString() + " and a.ParentProblemNumber=" + li[0].MatchExamNumber + ") ";
                // With two matches, for example (4, 100) and (4, 200), the clause becomes " or (
                // (…=4 and …=100)  or (…=4 and …=200) ) ".
                for (int i = 1; i < li.Count; i++)
                {
                    where += " or (a.ParentProblemTypeId=" + li[i].ProblemTypeId.ToString() + " and a.ParentProblemNumber=" + li[i].MatchExamNumber + ") ";
                }
                where = " or (" + where + ") ";
            }

            // The exam number must be an integer, or long.Parse throws. Round-tripping it through
            // long also drops leading zeros, so "007" is used as 7.
            string examNumber = long.Parse(Common.ExamNumber, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            // Rows of types 1 to 3 belonging to this exam, plus any matched rows, sorted by type
            // so that answers group by type.
            Common.ExamDt = new JFT_Problem().GetProblem(" (a.ProblemTypeId in(1,2,3) and a.ParentProblemNumber=" + examNumber + ") " + where + " order by a.ProblemTypeId");

            // UserAnswer and TestAnswer gain one entry per question in the same order, so an entry
            // in one list pairs with the entry at the same index in the other.
            for (int i = 0; i < Common.ExamDt.Rows.Count; i++)
            {
                //是题集
                if (Convert.ToInt32(Common.ExamDt.Rows[i]["ParentProblemNumber"]) == -1)
                {
                    // A row with ParentProblemNumber −1 is a group. Its child questions take its
                    // place, and the group's own type is kept on each child as
                    // ParentProblemTypeID.
                    DataTable dtUp = new JFT_Problem().GetProblemByUpId(Common.ExamDt.Rows[i]["Resid"].ToString());
                    //循环每道题
                    for (int j = 0; j < dtUp.Rows.Count; j++)
                    {
                        Common.UserAnswer.Add(new TiMuInfo()
                        {
                            ParentProblemTypeID = Convert.ToInt32(Common.ExamDt.Rows[i]["ProblemTypeId"].ToString()),
                            ResID = dtUp.Rows[j]["Resid"].ToString(),
                            ProblemTypeId = Convert.ToInt32(dtUp.Rows[j]["ProblemTypeId"]),
                            ParentID = Convert.ToInt32(dtUp.Rows[j]["ParentProblemNumber"])
                        });

                        // The correct answer is stored with paragraph tags removed, so "<p>A</p>"
                        // becomes "A". Only lower- and upper-case "p" tags are removed.
                        Common.TestAnswer.Add(new TiMuInfo()
                        {
                            ResID = dtUp.Rows[j]["Resid"].ToString(),
                            ProblemTypeId = Convert.ToInt32(dtUp.Rows[j]["ProblemTypeId"].ToString()),
                            Answers = dtUp.Rows[j]["Problem_Answer"].ToString().Replace("<p>", "").Replace("</p>", "").Replace("<P>", "").Replace("</P>", "")
                            , ParentID = Convert.ToInt32(dtUp.Rows[j]["ParentProblemNumber"].ToString())
                            , Score = Convert.ToDouble(dtUp.Rows[j]["Score"])
                        });
                    }
                }
                else
                {
                    //非题集
                    Common.UserAnswer.Add(new TiMuInfo()
                    {
                        ResID = Common.ExamDt.Rows[i]["Resid"].ToString(),
                        ProblemTypeId = Convert.ToInt32(Common.ExamDt.Rows[i]["ProblemTypeId"].ToString()),
                        ParentID = Convert.ToInt32(Common.ExamDt.Rows[i]["ParentProblemNumber"].ToString())
                    });
                    Common.TestAnswer.Add(new TiMuInfo()
                    {
                        ResID = Common.ExamDt.Rows[i]["Resid"].ToString(),
                        ProblemTypeId = Convert.ToInt32(Common.ExamDt.Rows[i]["ProblemTypeId"].ToString()),
                        Answers = Common.ExamDt.Rows[i]["Problem_Answer"].ToString().Replace("<p>", "").Replace("</p>", "").Replace("<P>", "").Replace("</P>", "")
                        , ParentID = Convert.ToInt32(Common.ExamDt.Rows[i]["ParentProblemNumber"].ToString())
                        , Score = Convert.ToDouble(Common.ExamDt.Rows[i]["Score"])
                    });
                }
            }
            // A type is kept only if at least one row in ExamDt has its Id. The order follows
            // GetModels, and that order defines problemPos.
            List<SystemHelpLibrary.Model.JFT_ProblemType> listType = new JFT_ProblemType().GetModels();
            Common.ProblemTypeS.Clear();
            foreach (var item in listType)
            {
                if (Common.ExamDt.Select("ProblemTypeId=" + item.Id).Length == 0) continue;
                Common.ProblemTypeS.Add(item);
            }
            // Needs at least one question of the first kept type, because ChoiceList[0] is read
            // next.
            SetControls(problemPos);
            // CurrentResid must point at a real entry before ReadQuestion credits time to it. An
            // initial empty value would find no entry.
            CurrentResid = ChoiceList[0].ResID;
            ReadQuestion(ChoiceList[0].ResID);
        }

        #region 响应方法
        private void ReadQuestion(string ResId)
        {
            //对应数据获取
            labTotalNum.Text = string.Format("第{0}题，已完成{1}题", Current.ToString(), Common.UserAnswer.FindAll(p => p.ParentID <= 0).Count.ToString());
            // The question is reread from the database on every visit, so the stored answer in
            // UserAnswer is what restores the learner's previous choice.
            var dt = new JFT_Problem().GetProblemById(ResId);
            string html = htmlModel.Create(dt.Rows[0], Current, Common.UserAnswer.Find(p => p.ResID == ResId).Answers);
            // Setting Checked raises checkBox1_CheckedChanged, which writes back into
            // ChoiceList[Current - 1]. Callers therefore move Current to the new question before
            // calling here.
            checkBox1.Checked = Common.UserAnswer.Find(p => p.ResID == ResId).isTag;
            // Seconds counted since the last load are credited to the question being left. This
            // must happen before CurrentResid changes below; the same question also has its visit
            // count raised.
            Common.UserAnswer.Find(m => m.ResID == CurrentResid).time += useTime;
            Common.UserAnswer.Find(m => m.ResID == ResId).count++;
            // The control is recognised by its runtime type name. Anything not containing
            // "ChoiceQuestionControl" is cast to QuestionPanel.
            if (pFill.Controls[0].GetType().ToString().Contains("ChoiceQuestionControl"))
            {
                ChoiceQuestionControl x = (ChoiceQuestionControl)pFill.Controls[0];
                x.SetHtml(html);
                x.ResID = ResId;
            }
            else
            {
                // Type 4 places a QuestionPanel in pFill, and this branch handles it.
                QuestionPanel w = (QuestionPanel)pFill.Controls[0];
                w.SetHtmlTitle(html);
                w.SetSubButtons(ResId);
            }
            // Restarts the per-question count for the question just shown.
            useTime = 0;
            CurrentResid = ResId;
        }
        /// <summary>
        /// 试题改变时，重设控件
        /// </summary>
        /// <param name="pos"></param>
        public void SetControls(int pos)
        {
            // Nine section titles indexed by position, so pos must be below 9 as well as below the
            // number of kept types.
            string s = "单选题部分 多选题部分 选词填空部分 附加题部分 三 四 五 六 七";
            string[] arr = s.Split(' ');

            // The Id filters the questions, while the Sign, parsed as a number, picks the control.
            // For example, a type with Sign "4" gets a QuestionPanel holding every answer whose
            // ProblemTypeId equals that type's Id.
            int id = Common.ProblemTypeS[pos].Id;
            problemTypeId = int.Parse(Common.ProblemTypeS[pos].Sign);
            labTixing.Text = arr[pos] + Common.ProblemTypeS[pos].Name + "：";
            // The previous question control is removed and a new one is built on each call. A Sign
            // outside 1 to 4 leaves pFill empty.
            pFill.Controls.Clear();
            switch (problemTypeId)
            {
                case 1:
                    // FindAll returns the same TiMuInfo objects held in Common.UserAnswer, so
                    // changes made through ChoiceList, such as isTag, show up in UserAnswer.
                    ChoiceList = Common.UserAnswer.FindAll(m => m.ProblemTypeId == id);
                    ChoiceQuestionControl xuanZeTi1 = new ChoiceQuestionControl();
                    xuanZeTi1.Dock = DockStyle.Fill;
                    // The question control's Run event opens the calculator through RunCalucate.
                    xuanZeTi1.Run += new ChoiceQuestionControl.DeleRun(RunCalucate);
                    pFill.Controls.Add(xuanZeTi1);
                    labProblemIntro.Text = "(注：以下每题只有1个正确答案。请在备选答案中选出一个正确答案，填入题干的上方。";
                    labProblemIntro.Location = new Point(labTixing.Location.X + labTixing.Width, labTixing.Location.Y);
                    break;
                case 2:
                    ChoiceList = Common.UserAnswer.FindAll(m => m.ProblemTypeId == id);
                    ChoiceQuestionControl xuanZeTi2 = new ChoiceQuestionControl();
                    xuanZeTi2.Run += new ChoiceQuestionControl.DeleRun(RunCalucate);
                    xuanZeTi2.Dock = System.Windows.Forms.DockStyle.Fill;
                    pFill.Controls.Add(xuanZeTi2);
                    labProblemIntro.Text = "（注：以下每道试题至少有1个正确答案，把所有正确的答案选出来，并将其填入题干上方的括号内。多选﹑少选均不得分。彩色字为假名。）";
                    labProblemIntro.Location = new Point(labTixing.Location.X + labTixing.Width, labTixing.Location.Y);
                    break;
                case 3:
                    ChoiceList = Common.UserAnswer.FindAll(m => m.ProblemTypeId == id);
                    ChoiceQuestionControl xuanZeTi3 = new ChoiceQuestionControl();
                    xuanZeTi3.Run += new ChoiceQuestionControl.DeleRun(RunCalucate);
                    xuanZeTi3.Dock = System.Windows.Forms.DockStyle.Fill;
                    pFill.Controls.Add(xuanZeTi3);
                    labProblemIntro.Text = "注：以下每题只有1个正确答案。请在备选答案中选出一个正确答案，并将其填入题干下面的	内。";
                    labProblemIntro.Location = new Point(labTixing.Location.X + labTixing.Width, labTixing.Location.Y);
                    break;
                case 4:
                    ChoiceList = Common.UserAnswer.FindAll(m => m.ProblemTypeId == id);
                    QuestionPanel w = new QuestionPanel();
                    w.Dock = DockStyle.Fill;
                    w.Run += new QuestionPanel.DeleRun(RunCalucate);
                    // Sized to pFill explicitly, as well as docked.
                    w.Size = new System.Drawing.Size(this.pFill.Width, this.pFill.Height);
                    pFill.Controls.Add(w);
                    labProblemIntro.Text = "注：以下每题一律选做。附加题的分数将计入总分。如果考生没有选做此大题，视同零分处理。";
                    labProblemIntro.Location = new Point(labTixing.Location.X + labTixing.Width, labTixing.Location.Y);
                    break;
                default:
                    break;
            }
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            // OK jumps to the chosen question; Yes submits. Any other result does nothing.
            ChooseTitle choose = new ChooseTitle();
            var r = choose.ShowDialog();

            if (DialogResult.OK == r)
            {
                //题目数小于等于0,点页签无法跳转
                if (btnBack.Visible == false)
                {
                    LabelShow();
                }
                // The dialog's ProblemTypeId is used as a position in Common.ProblemTypeS, not as
                // a type Id.
                problemPos = choose.ProblemTypeId;
                SetControls(choose.ProblemTypeId);
                // Current is set after SetControls and before ReadQuestion, so the tag checkbox
                // writes to the chosen question.
                Current = choose.Current;
                this.ReadQuestion(choose.Resid.ToString());
                //切换到选择题的题目
                return;
            }
            //提交
            if (DialogResult.Yes == r)
            {
                btnSubmit_Click(null, null);
                return;
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (btnNext.Enabled == false)
            {
                btnNext.Enabled = true;
            }

            // Stepping back from the first question of a type moves to the previous type. Current
            // becomes Count + 1, so the decrement below lands on its last question. For example, a
            // previous type with 5 questions gives Current 6, then 5, and ChoiceList[4] is shown.
            if (Current == 1)
            {
                if (problemPos == 0)
                {
                    // Already at the very first question: only Back is hidden.
                    LabelHide();
                    return;
                }
                else
                {
                    problemPos--;
                    SetControls(problemPos);
                    Current = ChoiceList.Count + 1;
                }
            }

            // Current is 0 only after an earlier Back landed in an empty type. This click skips
            // one more type back.
            if (Current == 0)
            {
                problemPos--;
                SetControls(problemPos);
                Current = ChoiceList.Count + 1;
            }
            Current--;
            // An empty type has nothing to show. Current stays at its new value so the next click
            // can move on.
            if (ChoiceList.Count == 0)
            {
                return;
            }

            ReadQuestion(ChoiceList[Current - 1].ResID);
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            // On the last question of the last type, Next opens the question picker instead.
            if (Common.ProblemTypeS.Count == problemPos + 1 && ChoiceList.Count == Current)
            {
                btnChoose_Click(sender, e);
                return;
            }

            //题目数小于等于1,点页签无法跳转
            if (btnBack.Visible == false)
            {
                LabelShow();
            }

            if (btnBack.Enabled == false)
            {
                btnBack.Enabled = true;
            }
            // After the last question of a type, the next type starts. Current becomes 0 here and
            // 1 after the increment. For example, leaving question 3 of 3 shows ChoiceList[0] of
            // the following type.
            if (Current == ChoiceList.Count)
            {
                problemPos++;
                SetControls(problemPos);
                Current = 0;
            }
            // If the type just entered was empty, the earlier click left Current at 1 with no
            // questions, so this click advances one more type.
            if (ChoiceList.Count == 0 && Current == 1)
            {
                problemPos++;
                SetControls(problemPos);
                Current = 0;
            }
            Current++;
            if (ChoiceList.Count == 0)
            {
                return;
            }

            ReadQuestion(ChoiceList[Current - 1].ResID);
        }
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // A second call after submission only closes the form. This covers the Submit button
            // pressed again and the timer reaching zero after submission.
            if (Common.isSubmit)
            {
                this.isCloseFrm = StateOfFormClose.Exit;
                this.Close();
                return;
            }
            btnSubmit.Text = "全  部  作  答\r\n结      束";
            // The countdown stops and submission is recorded before the dialog, so the timer
            // cannot submit again while the dialog is open.
            timer1.Enabled = false;
            isExit = true;
            Common.isSubmit = true;
            // The dialog text maps its first button to viewing records (Yes) and the second to
            // viewing the score (No).
            if (MessageBox.Show(this, @"【确认】查看记录；【取消】查看成绩", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                this.isCloseFrm = StateOfFormClose.Close;
                this.Close();
                new ExamResultInfo().ShowDialog();
            }
            else
            {
                new ScoreInfo().ShowDialog();
                // The current type's control and question are rebuilt after the score dialog, now
                // with Common.isSubmit set.
                SetControls(problemPos);
                ReadQuestion(CurrentResid);
            }
        }

        private void btnStudentInfo_Click(object sender, EventArgs e)
        {
            new StudentInfo().ShowDialog();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Tags are frozen once the exam is submitted.
            if (Common.isSubmit)
            {
                return;
            }
            ChoiceList[Current - 1].isTag = checkBox1.Checked;
        }

        private void btnCanKao_Click(object sender, EventArgs e)
        {
            RunCalucate();
        }

        /// <summary>
        /// Also attached to the question controls' Run event.
        /// </summary>
        public void RunCalucate()
        {
            IntPtr intPtr = JFTUtility.Common.ShellExecute(this.Handle, "open", "calc", null, null, 1);
            // ShellExecute returns a value of 32 or less on failure.
            if (intPtr.ToInt32() <= 32)
            {
                MessageBox.Show("指定计算器执行错误！", "错误");
            }
        }

        /// <summary>
        /// Shared by the minimise and close images and chosen by control name. Any other sender is
        /// ignored.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            string pictureBoxName = (sender as PictureBox).Name;

            if (pictureBoxName == "picMin")
            {
                this.WindowState = FormWindowState.Minimized;
                return;
            }

            if (pictureBoxName != "picClose")
            {
                return;
            }

            // After submission the form closes without asking. Both paths mark the exam submitted
            // and redraw the current question before closing.
            if (isExit)
            {
                timer1.Enabled = false;
                Common.isSubmit = true;
                SetControls(problemPos);
                ReadQuestion(CurrentResid);
                this.isCloseFrm = StateOfFormClose.Exit;
                this.Close();
                return;
            }

            if (MessageBox.Show(this, @"亲，还没交卷呢，确定要退出？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                timer1.Enabled = false;
                Common.isSubmit = true;
                SetControls(problemPos);
                ReadQuestion(CurrentResid);
                this.isCloseFrm = StateOfFormClose.Exit;
                this.Close();
            }
        }

        private void picClose_MouseMove(Object sender, MouseEventArgs e)
        {
            picClose.Image = Properties.Resources.ShutRed;
        }

        private void picClose_MouseLeave(object sender, EventArgs e)
        {
            picClose.Image = Properties.Resources.ShutRed;
        }

        private void KaoShiUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the hook held by Hook's single instance when the form has closed.
            Hook.Instance().UnHook();
        }


        /// <summary>
        /// 切换标签上下题可以使用
        /// </summary>
        public void LabelShow()
        {
            // The buttons are laid out left to right, starting at 17 and stepping by 101 (17, 118,
            // 219, ...).
            int left = 17;
            // Also shows Back, which LabelHide hid. The buttons take positions 17, 118, 219, 320
            // and 421, and btnSubmit keeps its designer position.
            int top = 4;
            int width = 101;
            btnBack.Visible = true;
            btnBack.Location = new Point(left, top);

            btnNext.Visible = true;
            left += width;
            btnNext.Location = new Point(left, top);


            btnChoose.Visible = true;
            left += width;
            btnChoose.Location = new Point(left, top);

            btnCanKao.Visible = true;
            left += width;
            btnCanKao.Location = new Point(left, top);

            btnStudentInfo.Visible = true;
            left += width;
            btnStudentInfo.Location = new Point(left, top);
        }
        /// <summary>
        /// 开始考试时隐藏切换标签上下题
        /// </summary>
        public void LabelHide()
        {
            // Without Back, the other buttons shift one slot left: Next at 17, Choose 118, CanKao
            // 219 and StudentInfo 320.
            btnBack.Visible = false;
            int left = 17;
            int top = 4;
            int width = 101;
            btnNext.Visible = true;
            btnNext.Location = new Point(left, top);


            btnChoose.Visible = true;
            left += width;
            btnChoose.Location = new Point(left, top);

            btnCanKao.Visible = true;
            left += width;
            btnCanKao.Location = new Point(left, top);

            btnStudentInfo.Visible = true;
            left += width;
            btnStudentInfo.Location = new Point(left, top);
        }

        private void btnBack_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared pressed look for the label buttons. The sender must be a Label, and a name
            // not listed leaves its image unchanged.
            string labelName = (sender as Label).Name;
            switch (labelName)
            {
                case "btnBack":
                    btnBack.Image = Properties.Resources.title_background_2;
                    break;
                case "btnNext":
                    btnNext.Image = Properties.Resources.title_background_2;
                    break;
                case "btnCanKao":
                    btnCanKao.Image = Properties.Resources.counter_background_2;
                    break;
                case "btnSubmit":
                    btnSubmit.Image = Properties.Resources.title_background_2;
                    break;
                case "btnStudentInfo":
                    btnStudentInfo.Image = Properties.Resources.title_background_2;
                    break;
                default:
                    break;
            }
        }

        private void btnBack_MouseUp(object sender, MouseEventArgs e)
        {
            // Restores the normal image that MouseDown replaced.
            string labelName = (sender as Label).Name;
            switch (labelName)
            {
                case "btnBack":
                    btnBack.Image = Properties.Resources.title_background;
                    break;
                case "btnNext":
                    btnNext.Image = Properties.Resources.title_background;
                    break;
                case "btnCanKao":
                    btnCanKao.Image = Properties.Resources.counter_background;
                    break;
                case "btnSubmit":
                    btnSubmit.Image = Properties.Resources.title_background;
                    break;
                case "btnStudentInfo":
                    btnStudentInfo.Image = Properties.Resources.title_background;
                    break;
                default:
                    break;
            }
        }

        private void KaoShiUI_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.Panel pFill;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label labCourse;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labBodyRightTop;
        private System.Windows.Forms.Label labTime;
        private System.Windows.Forms.Panel pTip;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labProblemIntro;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox picMin;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Label btnSubmit;
        private System.Windows.Forms.Label btnChoose;
        private System.Windows.Forms.Label btnCanKao;
        private System.Windows.Forms.Label btnNext;
        private System.Windows.Forms.Label btnBack;
        private System.Windows.Forms.Label labTixing;
        private System.Windows.Forms.Label labTotalNum;
        private System.Windows.Forms.Label btnStudentInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the top bar, the left info panel, the tip panel, the pFill question area and
        /// the bottom bar. The navigation buttons start hidden until LabelHide or LabelShow places
        /// them, and only Submit is visible from the start.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KaoShiUI));
            this.pTop = new System.Windows.Forms.Panel();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.picMin = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.labTime = new System.Windows.Forms.Label();
            this.pLeft = new System.Windows.Forms.Panel();
            this.labBodyRightTop = new System.Windows.Forms.Label();
            this.labCourse = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pFill = new System.Windows.Forms.Panel();
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnStudentInfo = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Label();
            this.btnChoose = new System.Windows.Forms.Label();
            this.btnCanKao = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Label();
            this.pTip = new System.Windows.Forms.Panel();
            this.labTotalNum = new System.Windows.Forms.Label();
            this.labTixing = new System.Windows.Forms.Label();
            this.labProblemIntro = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pBottom.SuspendLayout();
            this.pTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pTop
            // 
            this.pTop.BackColor = System.Drawing.Color.Transparent;
            this.pTop.Controls.Add(this.picClose);
            this.pTop.Controls.Add(this.picMin);
            this.pTop.Controls.Add(this.pictureBox1);
            this.pTop.Controls.Add(this.label11);
            this.pTop.Controls.Add(this.checkBox1);
            this.pTop.Controls.Add(this.labTime);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(1025, 65);
            this.pTop.TabIndex = 0;
            this.pTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseDown);
            this.pTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseMove);
            this.pTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseUp);
            // 
            // picClose
            // 
            this.picClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picClose.Image = Properties.Resources.ShutRed;
            this.picClose.Location = new System.Drawing.Point(992, 1);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(30, 24);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 2;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.pictureBox3_Click);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            this.picClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseMove);
            // 
            // picMin
            // 
            this.picMin.BackColor = System.Drawing.Color.Transparent;
            this.picMin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMin.Image = Properties.Resources.MinBox;
            this.picMin.Location = new System.Drawing.Point(957, 0);
            this.picMin.Name = "picMin";
            this.picMin.Size = new System.Drawing.Size(30, 24);
            this.picMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picMin.TabIndex = 1;
            this.picMin.TabStop = false;
            this.picMin.Visible = false;
            this.picMin.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.DefaultBitmap;
            this.pictureBox1.Location = new System.Drawing.Point(926, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 31);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Image = Properties.Resources.Clock;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Location = new System.Drawing.Point(697, 40);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(135, 25);
            this.label11.TabIndex = 20;
            this.label11.Text = "";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox1.Location = new System.Drawing.Point(921, 44);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(86, 18);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // labTime
            // 
            this.labTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labTime.AutoSize = true;
            this.labTime.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTime.ForeColor = System.Drawing.Color.Red;
            this.labTime.Location = new System.Drawing.Point(829, 45);
            this.labTime.Name = "labTime";
            this.labTime.Size = new System.Drawing.Size(47, 14);
            this.labTime.TabIndex = 12;
            this.labTime.Text = "";
            // 
            // pLeft
            // 
            this.pLeft.BackColor = System.Drawing.Color.Transparent;
            this.pLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLeft.Controls.Add(this.labBodyRightTop);
            this.pLeft.Controls.Add(this.labCourse);
            this.pLeft.Controls.Add(this.label7);
            this.pLeft.Controls.Add(this.label6);
            this.pLeft.Controls.Add(this.label5);
            this.pLeft.Controls.Add(this.label4);
            this.pLeft.Controls.Add(this.label3);
            this.pLeft.Controls.Add(this.label2);
            this.pLeft.Controls.Add(this.pictureBox2);
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLeft.Location = new System.Drawing.Point(0, 65);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(169, 592);
            this.pLeft.TabIndex = 1;
            // 
            // labBodyRightTop
            // 
            this.labBodyRightTop.BackColor = System.Drawing.Color.DodgerBlue;
            this.labBodyRightTop.Font = new System.Drawing.Font("", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labBodyRightTop.ForeColor = System.Drawing.Color.White;
            this.labBodyRightTop.Location = new System.Drawing.Point(20, 541);
            this.labBodyRightTop.Name = "labBodyRightTop";
            this.labBodyRightTop.Size = new System.Drawing.Size(27, 11);
            this.labBodyRightTop.TabIndex = 11;
            this.labBodyRightTop.Text = "";
            this.labBodyRightTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labBodyRightTop.Visible = false;
            // 
            // labCourse
            // 
            this.labCourse.AutoSize = true;
            this.labCourse.Location = new System.Drawing.Point(21, 402);
            this.labCourse.Name = "labCourse";
            this.labCourse.Size = new System.Drawing.Size(41, 12);
            this.labCourse.TabIndex = 4;
            this.labCourse.Text = "label2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 373);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 334);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 6;
            this.label6.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 304);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 269);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 242);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(15, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 29);
            this.label2.TabIndex = 10;
            this.label2.Text = "";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.photo;
            this.pictureBox2.Location = new System.Drawing.Point(11, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(123, 160);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pFill
            // 
            this.pFill.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pFill.BackColor = System.Drawing.Color.Transparent;
            this.pFill.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pFill.Location = new System.Drawing.Point(169, 121);
            this.pFill.Name = "pFill";
            this.pFill.Size = new System.Drawing.Size(856, 466);
            this.pFill.TabIndex = 2;
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.Linen;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBottom.Controls.Add(this.btnStudentInfo);
            this.pBottom.Controls.Add(this.btnSubmit);
            this.pBottom.Controls.Add(this.btnChoose);
            this.pBottom.Controls.Add(this.btnCanKao);
            this.pBottom.Controls.Add(this.btnNext);
            this.pBottom.Controls.Add(this.btnBack);
            this.pBottom.Location = new System.Drawing.Point(169, 585);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(856, 72);
            this.pBottom.TabIndex = 3;
            // 
            // btnStudentInfo
            // 
            this.btnStudentInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStudentInfo.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStudentInfo.ForeColor = System.Drawing.Color.White;
            this.btnStudentInfo.Image = Properties.Resources.title_background;
            this.btnStudentInfo.Location = new System.Drawing.Point(454, 4);
            this.btnStudentInfo.Name = "btnStudentInfo";
            this.btnStudentInfo.Size = new System.Drawing.Size(84, 42);
            this.btnStudentInfo.TabIndex = 5;
            this.btnStudentInfo.Text = "";
            this.btnStudentInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStudentInfo.Visible = false;
            this.btnStudentInfo.Click += new System.EventHandler(this.btnStudentInfo_Click);
            this.btnStudentInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseDown);
            this.btnStudentInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseUp);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmit.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Image = Properties.Resources.title_background;
            this.btnSubmit.Location = new System.Drawing.Point(765, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(84, 42);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "";
            this.btnSubmit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.btnSubmit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseDown);
            this.btnSubmit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseUp);
            // 
            // btnChoose
            // 
            this.btnChoose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChoose.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnChoose.ForeColor = System.Drawing.Color.White;
            this.btnChoose.Image = Properties.Resources.title_background;
            this.btnChoose.Location = new System.Drawing.Point(347, 4);
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(84, 42);
            this.btnChoose.TabIndex = 3;
            this.btnChoose.Text = "";
            this.btnChoose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChoose.Visible = false;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            this.btnChoose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseDown);
            this.btnChoose.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseUp);
            // 
            // btnCanKao
            // 
            this.btnCanKao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCanKao.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCanKao.ForeColor = System.Drawing.Color.White;
            this.btnCanKao.Image = Properties.Resources.counter_background;
            this.btnCanKao.Location = new System.Drawing.Point(236, 4);
            this.btnCanKao.Name = "btnCanKao";
            this.btnCanKao.Size = new System.Drawing.Size(84, 42);
            this.btnCanKao.TabIndex = 2;
            this.btnCanKao.Text = "";
            this.btnCanKao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCanKao.Visible = false;
            this.btnCanKao.Click += new System.EventHandler(this.btnCanKao_Click);
            this.btnCanKao.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseDown);
            this.btnCanKao.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseUp);
            // 
            // btnNext
            // 
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Image = Properties.Resources.title_background;
            this.btnNext.Location = new System.Drawing.Point(128, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(84, 42);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseDown);
            this.btnNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseUp);
            // 
            // btnBack
            // 
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.Font = new System.Drawing.Font("", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Image = Properties.Resources.title_background;
            this.btnBack.Location = new System.Drawing.Point(17, 4);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(84, 42);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseDown);
            this.btnBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnBack_MouseUp);
            // 
            // pTip
            // 
            this.pTip.BackColor = System.Drawing.Color.SeaShell;
            this.pTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pTip.Controls.Add(this.labTotalNum);
            this.pTip.Controls.Add(this.labTixing);
            this.pTip.Controls.Add(this.labProblemIntro);
            this.pTip.Controls.Add(this.lblTitle);
            this.pTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTip.Location = new System.Drawing.Point(169, 65);
            this.pTip.Name = "pTip";
            this.pTip.Size = new System.Drawing.Size(856, 57);
            this.pTip.TabIndex = 1;
            // 
            // labTotalNum
            // 
            this.labTotalNum.AutoSize = true;
            this.labTotalNum.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTotalNum.ForeColor = System.Drawing.Color.Red;
            this.labTotalNum.Location = new System.Drawing.Point(85, 2);
            this.labTotalNum.Name = "labTotalNum";
            this.labTotalNum.Size = new System.Drawing.Size(63, 14);
            this.labTotalNum.TabIndex = 23;
            this.labTotalNum.Text = "第{0}题，已完成{1}题";
            // 
            // labTixing
            // 
            this.labTixing.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labTixing.AutoSize = true;
            this.labTixing.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTixing.Location = new System.Drawing.Point(6, 22);
            this.labTixing.Name = "labTixing";
            this.labTixing.Size = new System.Drawing.Size(82, 14);
            this.labTixing.TabIndex = 22;
            this.labTixing.Text = "";
            // 
            // labProblemIntro
            // 
            this.labProblemIntro.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labProblemIntro.AutoSize = true;
            this.labProblemIntro.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labProblemIntro.ForeColor = System.Drawing.Color.Red;
            this.labProblemIntro.Location = new System.Drawing.Point(113, 21);
            this.labProblemIntro.Name = "labProblemIntro";
            this.labProblemIntro.Size = new System.Drawing.Size(316, 14);
            this.labProblemIntro.TabIndex = 16;
            this.labProblemIntro.Text = "";
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(6, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(67, 14);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "";
            // 
            // KaoShiUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.AnswerImage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1025, 657);
            this.Controls.Add(this.pTip);
            this.Controls.Add(this.pBottom);
            this.Controls.Add(this.pFill);
            this.Controls.Add(this.pLeft);
            this.Controls.Add(this.pTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "KaoShiUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KaoShiUI_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.KaoShiUI_FormClosed);
            this.Load += new System.EventHandler(this.KaoShiUI_Load);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pLeft.ResumeLayout(false);
            this.pLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pBottom.ResumeLayout(false);
            this.pTip.ResumeLayout(false);
            this.pTip.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
