/*
 * Drives the question chooser that btnChoose opens over the practice exam from Exam.Start. Each
 * test registers the steps for the coming modal windows with Exam.OnDialogs before clicking,
 * because the click returns only once the modal chooser has closed. Anchor and Link read the
 * chooser's browser control, by markup and by rendered buttons. The tests check the category list,
 * jumps within and across categories, returning without change, handing in from the chooser, and
 * the tag checkbox's link markup.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DrataTro;
using Xunit;

namespace QuizExam.Tests
{
    public class ChooserTests
    {
        [Fact]
        public void ChooserListsCategoriesAndJumpsToThePickedQuestion()
        {
            KaoShiUI ui = Exam.Start();
            // Answering the question at index 1 (102) is what should make the chooser mark T102
            // with 已 while T101 keeps 未.
            Common.UserAnswer[1].Answers = "B";
            List<string> categories = new List<string>();
            string page = null;
            // This step runs inside the chooser's modal loop, so the categories and page text are
            // read first; the link click must then end the chooser, or the btnChoose click below
            // would not return.
            Exam.OnDialogs(chooser =>
            {
                foreach (Control label in Exam.Get<Panel>(chooser, "pLeft").Controls)
                {
                    // Only labels that carry a Tag count as categories; other controls on pLeft
                    // are skipped.
                    if (label.Tag != null)
                    {
                        categories.Add(label.Text);
                    }
                }
                page = Exam.Page(chooser);
                Button link = Link(chooser, "2. T102");
                link.PerformClick();
            });
            Exam.Click(ui, "btnChoose");

            Assert.Equal(new[] { "单选题", "多选题", "填空", "附加题" }, categories);
            Assert.Contains("1. T101 未", page);
            Assert.Contains("2. T102 已", page);
            // The jump lands in category 0 at its second question, which the label reports as 第2题.
            Assert.Equal(0, ui.problemPos);
            Assert.Equal("102", KaoShiUI.CurrentResid);
            Assert.Equal("第2题，已完成6题", Exam.Get<Label>(ui, "labTotalNum").Text);
            Assert.Contains("Q102", Exam.Page(Exam.View(ui)));
        }

        [Fact]
        public void ChooserPicksInAnotherCategoryAndReturnsWithoutChange()
        {
            KaoShiUI ui = Exam.Start();
            Exam.OnDialogs(chooser =>
            {
                // Control "1" on pLeft selects category 1, whose list holds T201.
                Exam.Click(Exam.Get<Panel>(chooser, "pLeft"), "1");
                Link(chooser, "1. T201").PerformClick();
            });
            Exam.Click(ui, "btnChoose");
            Assert.Equal(1, ui.problemPos);
            Assert.Equal("201", KaoShiUI.CurrentResid);
            // Being past the first category makes btnBack visible.
            Assert.True(Exam.Get<Label>(ui, "btnBack").Visible);

            // btnReturn closes the chooser and must leave the current question and the hand-in
            // state as they were.
            Exam.OnDialogs(chooser => Exam.Click(chooser, "btnReturn"));
            Exam.Click(ui, "btnChoose");
            Assert.Equal("201", KaoShiUI.CurrentResid);
            Assert.False(Common.isSubmit);
        }

        [Fact]
        public void ChooserHandsInOnlyAfterYes()
        {
            KaoShiUI ui = Exam.Start();
            List<string> asked = new List<string>();
            Form shown = null;
            // Expected modal order: the chooser, a first hand-in prompt answered No, a second
            // answered Yes, the records-or-scores prompt answered No, then ScoreInfo, which is
            // closed; that makes the score dialog dialogs[4].
            var dialogs = Exam.OnDialogs(
                chooser => { shown = chooser; Exam.Click(chooser, "btnSubmit"); },
                box =>
                {
                    asked.Add(Exam.Message(box));
                    Exam.Answer(box, DialogResult.No);
                    // BeginInvoke queues the second btnSubmit click on the chooser's message loop,
                    // so it runs after this box has closed rather than inside its handler.
                    shown.BeginInvoke(new MethodInvoker(() => Exam.Click(shown, "btnSubmit")));
                },
                box => { asked.Add(Exam.Message(box)); Exam.Answer(box, DialogResult.Yes); },
                box => { asked.Add(Exam.Message(box)); Exam.Answer(box, DialogResult.No); },
                score => score.Close());
            Exam.Click(ui, "btnChoose");

            Assert.Equal(new[] { "是否交卷？", "是否交卷？", "【确认】查看记录；【取消】查看成绩" }, asked);
            Assert.IsType<ScoreInfo>(dialogs[4]);
            Assert.True(Common.isSubmit);
        }

        [Fact]
        public void TagMarksTheShownQuestionUntilHandIn()
        {
            KaoShiUI ui = Exam.Start();
            Exam.Click(ui, "btnNext");
            // After one Next the shown question is index 1, so checking the box tags 102 and
            // leaves 101 untagged.
            Exam.Get<CheckBox>(ui, "checkBox1").Checked = true;
            Assert.True(Common.UserAnswer[1].isTag);
            Assert.False(Common.UserAnswer[0].isTag);

            string first = null, second = null;
            Exam.OnDialogs(chooser =>
            {
                first = Anchor(chooser, 0);
                second = Anchor(chooser, 1);
                chooser.Close();
            });
            Exam.Click(ui, "btnChoose");
            // Only the tagged second entry should carry openWin in its anchor markup.
            Assert.DoesNotContain("openWin", first);
            Assert.Contains("openWin", second);

            Exam.OnDialogs(box => Exam.Answer(box, DialogResult.No), score => score.Close());
            // After hand-in, unchecking the box must leave the tag as it was.
            Exam.Click(ui, "btnSubmit");
            Exam.Get<CheckBox>(ui, "checkBox1").Checked = false;
            Assert.True(Common.UserAnswer[1].isTag);
        }

        /// <summary>
        /// Collects, in document order, the outer HTML of anchors named submitButton and returns
        /// the one at index; an index past the end throws ArgumentOutOfRangeException.
        /// </summary>
        static string Anchor(Form chooser, int index)
        {
            List<string> listed = new List<string>();
            foreach (HtmlElement anchor in Exam.Get<WebBrowser>(chooser, "webBrowser1").Document.GetElementsByTagName("a"))
            {
                if (anchor.Name == "submitButton")
                {
                    listed.Add(anchor.OuterHtml);
                }
            }
            return listed[index];
        }

        /// <summary>
        /// The listed question as the browser shows it, by the text it starts with.
        /// </summary>
        static Button Link(Form chooser, string text)
        {
            // Buttons are looked for among the children of the browser's first child control; when
            // no button's text starts with text, the result is null.
            foreach (Control shown in Exam.Get<WebBrowser>(chooser, "webBrowser1").Controls[0].Controls)
            {
                if (shown is Button && shown.Text.StartsWith(text))
                {
                    return (Button)shown;
                }
            }
            return null;
        }
    }
}
