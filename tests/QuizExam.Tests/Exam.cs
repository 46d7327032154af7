using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrataTro;
using SystemHelpLibrary;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuizExam.Tests
{
    /// <summary>
    /// Makes the course database TEST from the shipped schema, opens the exam window on it as the
    /// program does, and drives its controls and dialogs.
    /// </summary>
    static class Exam
    {
        public const string Sign = "TEST";

        // Categories 1, 2 and 4 hold questions; 3 holds only a group without sub-questions.
        // Question 401 and group 410 come in through match rules, the group's sub-questions after
        // it; rule 9 belongs to another exam and question 150 stays out.
        const string Data = @"
INSERT INTO CourseInfo (Name, Css) VALUES ('测试课程', '');
INSERT INTO JFT_ProblemType (Id, Name, Sign) VALUES (1, '单选题', '1'), (2, '多选题', '2'), (3, '填空', '3'), (4, '附加题', '4');
INSERT INTO JFT_Exam (Number, Time) VALUES ('0', 10);
INSERT INTO JFT_Match (ExamNumber, ProblemTypeId, MatchExamNumber) VALUES ('0', 4, 0), ('0', 4, -1), ('0', 3, -1), ('9', 1, 5);
INSERT INTO JFT_Problem (Resid, ProblemTypeId, ParentProblemNumber, ParentProblemTypeId, Title, ProblemName, Choice, CalssifyCode, Problem_Answer, Score, Reference, AnswerContent) VALUES
 (101, 1, 0, 1, 'T101', 'Q101', 'a|-b|-c', 'O', 'A', 2, '', ''),
 (102, 1, 0, 1, 'T102', 'Q102', 'a|-b|-c', 'O', 'B', 2, '', ''),
 (150, 1, 5, 1, 'T150', 'Q150', 'a|-b', 'O', 'A', 2, '', ''),
 (201, 2, 0, 2, 'T201', 'Q201', 'a|-b|-c', 'M', '<p>AC</p>', 3, '', ''),
 (310, 3, -1, 3, 'T310', 'Q310', '', 'G', '', 0, '', ''),
 (401, 4, 0, 4, 'T401', 'Q401', 'p|-q', 'T', 'A', 5, '', ''),
 (410, 4, -1, 4, 'T410', 'G410', 'x|-y||-z', 'T', '', 0, '', ''),
 (411, 4, 410, 4, 'T411', 'Q411', '', 'T', 'B', 5, '', ''),
 (412, 4, 410, 4, 'T412', 'Q412', '', 'T', 'C', 5, '', '');";

        static Exam()
        {
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

        /// <summary>
        /// Makes the database where the exam window looks for it: the program's folder, as the
        /// domain gives it, followed by course\TEST.db.
        /// </summary>
        public static void MakeCourse()
        {
            PutAway();
            string path = (AppDomain.CurrentDomain.BaseDirectory + "course\\" + Sign + ".db").Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Delete(path);
            SqliteHelper.ConStr = path;
            SqliteHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + Data);
        }

        static List<KaoShiUI> windows = new List<KaoShiUI>();
        static List<Timer> watchers = new List<Timer>();

        /// <summary>
        /// Stops what the tests before left running: exam windows with their countdowns, dialog
        /// watchers, open forms.
        /// </summary>
        static void PutAway()
        {
            foreach (Timer timer in watchers)
            {
                timer.Stop();
            }
            foreach (KaoShiUI ui in windows)
            {
                ui.timer1.Stop();
            }
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                form.Dispose();
            }
            watchers.Clear();
            windows.Clear();
        }

        public static KaoShiUI Open(string examNumber, string sign, string paras)
        {
            KaoShiUI.useTime = 0;
            KaoShiUI ui = new KaoShiUI(examNumber, sign, false, paras, new Form());
            windows.Add(ui);
            return ui;
        }

        /// <summary>
        /// Opens the exam window on practice exam 0 as the program does.
        /// </summary>
        public static KaoShiUI Start(string paras = "考生练考", string sign = Sign)
        {
            MakeCourse();
            KaoShiUI ui = Open("0", sign, paras);
            ui.Show();
            Pump();
            return ui;
        }

        public static Control View(KaoShiUI ui)
        {
            return Get<Panel>(ui, "pFill").Controls[0];
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Clicks a control as a user does, through the handlers wired to it.
        /// </summary>
        public static void Click(Control owner, string control)
        {
            FieldInfo field = owner.GetType().GetField(control, BindingFlags.Instance | BindingFlags.NonPublic);
            Control target = field != null ? (Control)field.GetValue(owner) : owner.Controls.Find(control, true)[0];
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { EventArgs.Empty });
            Pump();
            if (failure != null)
            {
                Exception thrown = failure;
                failure = null;
                throw new InvalidOperationException("A dialog step failed", thrown);
            }
        }

        static Exception failure;

        public static void Tick(KaoShiUI ui)
        {
            typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ui.timer1, new object[] { EventArgs.Empty });
        }

        public static string Message(Form box)
        {
            return Get<string>(box, "msgbox_text");
        }

        /// <summary>
        /// Hands each modal window that opens from now on, in turn, to the next step; steps go on
        /// inside the modal loops. The windows handed over are listed.
        /// </summary>
        public static List<Form> OnDialogs(params Action<Form>[] steps)
        {
            List<Form> seen = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (seen.Count < steps.Length && form.Modal && form.Visible && !seen.Contains(form))
                    {
                        seen.Add(form);
                        Action<Form> step = steps[seen.Count - 1];
                        form.BeginInvoke(new MethodInvoker(delegate
                        {
                            try
                            {
                                step(form);
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                                form.Dispose();
                            }
                        }));
                    }
                }
                if (seen.Count == steps.Length)
                {
                    timer.Stop();
                }
            };
            timer.Start();
            watchers.Add(timer);
            return seen;
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
            {
                yield return form;
            }
        }

        public static void Answer(Form box, DialogResult result)
        {
            box.DialogResult = result;
            box.Close();
        }

        /// <summary>
        /// The text that the browser control shows, from the markup written into it.
        /// </summary>
        public static string Page(object owner)
        {
            return Get<WebBrowser>(owner, "webBrowser1").Document.Body.InnerText;
        }

        /// <summary>
        /// The texts of the innermost table cells in the browser control.
        /// </summary>
        public static List<string> Cells(object owner)
        {
            List<string> cells = new List<string>();
            foreach (HtmlElement cell in Get<WebBrowser>(owner, "webBrowser1").Document.GetElementsByTagName("td"))
            {
                if (cell.GetElementsByTagName("td").Count == 0)
                {
                    cells.Add(cell.InnerText.Trim());
                }
            }
            return cells;
        }
    }
}
