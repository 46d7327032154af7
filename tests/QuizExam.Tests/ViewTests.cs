/*
 * Drives the exam window's buttons to check the answer panel. The letter buttons match each
 * question's options, and pressing one writes that letter into Common.UserAnswer. Group
 * sub-questions show the group's text along with their own. A second test gathers every control's
 * text from the student info dialog. Letters and Press find the buttons by their text inside the
 * pButtons flow panel.
 */
using System.Windows.Forms;
using DrataTro;
using Xunit;

namespace QuizExam.Tests
{
    public class ViewTests
    {
        [Fact]
        public void AnswerButtonsRecordTheLetterAndGroupsTakeTheGroupsLetters()
        {
            KaoShiUI ui = Exam.Start();
            // Four Next clicks from 101 pass 102, 201 and 310 and land on 401, the fifth item.
            for (int i = 0; i < 4; i++)
            {
                Exam.Click(ui, "btnNext");
            }
            QuestionPanel panel = Assert.IsType<QuestionPanel>(Exam.View(ui));
            Assert.Equal("AB", Letters(panel));
            Press(panel, "B");
            Assert.Equal("B", Common.UserAnswer.Find(t => t.ResID == "401").Answers);

            // The next question is group 410, whose page shows G410 with three letters.
            Exam.Click(ui, "btnNext");
            panel = (QuestionPanel)Exam.View(ui);
            Assert.Equal("ABC", Letters(panel));
            Assert.Contains("G410", Exam.Page(panel));

            // The panel is not fetched again, so these asserts rely on 411 being shown in the same
            // QuestionPanel, together with the text of group 410.
            Exam.Click(ui, "btnNext");
            Assert.Equal("ABC", Letters(panel));
            string page = Exam.Page(panel);
            Assert.Contains("G410", page);
            Assert.Contains("Q411", page);
            Press(panel, "C");
            Assert.Equal("C", Common.UserAnswer.Find(t => t.ResID == "411").Answers);

            string listed = null;
            // The handler clicks the control named "3" inside pLeft and captures the page text
            // before it closes the chooser.
            Exam.OnDialogs(chooser =>
            {
                Exam.Click(Exam.Get<Panel>(chooser, "pLeft"), "3");
                listed = Exam.Page(chooser);
                chooser.Close();
            });
            Exam.Click(ui, "btnChoose");
            Assert.Contains("1. T401 已", listed);
        }

        [Fact]
        public void StudentInfoShowsTheExamDetails()
        {
            // "|7" is appended to the sign, and the info dialog then shows terminal number 7.
            KaoShiUI ui = Exam.Start(sign: Exam.Sign + "|7");
            string text = "";
            Exam.OnDialogs(info =>
            {
                // Each control's text is put on its own line, so the asserts can match whole lines
                // ending in a newline.
                foreach (Control label in info.Controls)
                {
                    text += label.Text + "\n";
                }
                Exam.Click(info, "btnClose");
            });
            Exam.Click(ui, "btnStudentInfo");

            Assert.Contains("准考证号：0\n", text);
            Assert.Contains("终端号：7\n", text);
            Assert.Contains("课程：测试课程\n", text);
            Assert.Contains(StudentNotice.Info, text);
        }

        /// <summary>
        /// Joins the button texts in control order; for example, buttons A and B give "AB".
        /// </summary>
        static string Letters(QuestionPanel panel)
        {
            string letters = "";
            foreach (Control button in Exam.Get<FlowLayoutPanel>(panel, "pButtons").Controls)
            {
                letters += button.Text;
            }
            return letters;
        }

        /// <summary>
        /// Clicks every button whose text equals the letter; PerformClick runs the same handler as
        /// a user's click.
        /// </summary>
        static void Press(QuestionPanel panel, string letter)
        {
            foreach (Control button in Exam.Get<FlowLayoutPanel>(panel, "pButtons").Controls)
            {
                if (button.Text == letter)
                {
                    ((Button)button).PerformClick();
                }
            }
        }
    }
}
