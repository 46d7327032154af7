/*
 * Checks handing in with btnSubmit on the practice exam from Exam.Start. Each test sets answers
 * directly in Common.UserAnswer, and in some cases edits Common.TestAnswer, then queues steps for
 * the coming dialogs with Exam.OnDialogs. It reads the score or record tables through Exam.Cells.
 * The tests cover the prompt, the score view with the window kept and redrawn, a second press
 * closing the window, per-category totals, and per-question records.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DrataTro;
using Xunit;

namespace QuizExam.Tests
{
    public class HandInTests
    {
        [Fact]
        public void HandInShowsScoresRedrawsAndASecondPressCloses()
        {
            KaoShiUI ui = Exam.Start();
            List<string> cells = null;
            // No on the first box picks the score view; the score dialog's cells are read before
            // it is closed.
            var dialogs = Exam.OnDialogs(box => Exam.Answer(box, DialogResult.No), score => { cells = Exam.Cells(score); score.Close(); });
            Exam.Click(ui, "btnSubmit");

            Assert.Equal("【确认】查看记录；【取消】查看成绩", Exam.Message(dialogs[0]));
            Assert.IsType<ScoreInfo>(dialogs[1]);
            Assert.NotEmpty(cells);
            Assert.True(Common.isSubmit);
            Assert.False(ui.timer1.Enabled);
            Assert.True(ui.Visible);
            Assert.Contains("Q101", Exam.Page(Exam.View(ui)));

            // This watcher records any dialog that opens; none may appear, because a second press
            // after hand-in closes the window straight away.
            var none = Exam.OnDialogs(box => box.Close());
            Exam.Click(ui, "btnSubmit");
            Assert.Empty(none);
            Assert.False(ui.Visible);
            Assert.True(Common.MainFrm.Visible);
        }

        [Fact]
        public void ScoreTableCountsEachCategoryAGroupOnceAndTheTotal()
        {
            KaoShiUI ui = Exam.Start();
            Common.UserAnswer.Find(t => t.ResID == "101").Answers = "A";
            Common.UserAnswer.Find(t => t.ResID == "201").Answers = "A<br>C";
            Common.UserAnswer.Find(t => t.ResID == "401").Answers = "B";
            Common.UserAnswer.Find(t => t.ResID == "411").Answers = "B";
            Common.UserAnswer.Find(t => t.ResID == "412").Answers = "A";
            Common.TestAnswer.Find(t => t.ResID == "102").Answers = "";
            Common.UserAnswer.Find(t => t.ResID == "310").Answers = "A";
            Common.TestAnswer.RemoveAll(t => t.ResID == "310");
            List<string> cells = null;
            Exam.OnDialogs(box => Exam.Answer(box, DialogResult.No), score => { cells = Exam.Cells(score); score.Close(); });
            Exam.Click(ui, "btnSubmit");

            // Columns: category, count, correct, total points, points got. The single-choice
            // category has 2 questions, 101 right, 4 points and 2 got. The group 410 counts once
            // next to 401, so 附加题 shows 2 items; its 15 points are 401, 411 and 412 at 5 each.
            // Only 411 is right, giving 5 points but 0 correct. The totals are 6, 2, 22 and 10.
            Assert.Equal(new[]
            {
                "单选题", "2", "1", "4", "2",
                "多选题", "1", "1", "3", "3",
                "填空", "1", "0", "0", "0",
                "附加题", "2", "0", "15", "5",
                "合  计", "6", "2", "22", "10"
            }, cells.ConvertAll(c => c.Replace('\u00a0', ' ')));
        }

        [Fact]
        public void RecordsListEveryQuestionWithAnswersAndSecondsSpent()
        {
            KaoShiUI ui = Exam.Start();
            Common.UserAnswer[0].Answers = "A";
            Exam.Tick(ui);
            Exam.Tick(ui);
            Exam.Click(ui, "btnNext");
            Common.UserAnswer[1].Answers = "C";
            Common.UserAnswer[3].Answers = "A";
            Common.TestAnswer.RemoveAll(t => t.ResID == "310");
            List<string> cells = null;
            // Yes picks the record view, which hides the exam window.
            Exam.OnDialogs(box => Exam.Answer(box, DialogResult.Yes), records => { cells = Exam.Cells(records); records.Close(); });
            Exam.Click(ui, "btnSubmit");

            Assert.False(ui.Visible);
            // Eight rows of seven cells each; row 8 holds question 412, with key C and worth 5.
            Assert.Equal(8 * 7, cells.Count);
            Assert.Equal(new[] { "1", "A", "A", "对", "2", "2", "1" }, cells.GetRange(0, 7));
            Assert.Equal(new[] { "2", "C", "B", "错", "2", "0", "1" }, cells.GetRange(7, 7));
            // Row 4 is question 310, answered A with an empty key, so marked 错 with no points.
            Assert.Equal(new[] { "4", "A", "", "错", "", "0", "0" }, cells.GetRange(21, 7));
            Assert.Equal(new[] { "8", "", "C", "错", "5", "0", "0" }, cells.GetRange(49, 7));
        }
    }
}
