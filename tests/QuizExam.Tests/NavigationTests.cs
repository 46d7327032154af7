/*
 * Tests the exam window's own controls on the practice exam from Exam.Start. The tests cover other
 * paras, Next and Back across categories, and the chooser opening after the last question. They
 * also cover the countdown with its warnings and hand-in at zero, launching a calculator through
 * PATH, and closing before and after hand-in. Timer ticks and mouse events are raised by
 * reflection. Dialogs are answered by steps queued with Exam.OnDialogs.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DrataTro;
using Xunit;

namespace QuizExam.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void OtherParasCloseTheWindowAtOnceAndShowTheLauncher()
        {
            // With 考生考试 as paras, the window closes right after Start and MainFrm is shown
            // instead.
            KaoShiUI ui = Exam.Start("考生考试");

            Assert.False(ui.Visible);
            Assert.False(ui.timer1.Enabled);
            Assert.True(Common.MainFrm.Visible);
            Common.MainFrm.Close();
        }

        [Fact]
        public void NextAndBackMoveThroughAndAcrossCategories()
        {
            KaoShiUI ui = Exam.Start();
            string seen = "";
            for (int i = 0; i < 4; i++)
            {
                Exam.Click(ui, "btnNext");
                seen += ui.problemPos + ":" + KaoShiUI.CurrentResid + " ";
            }
            // problemPos is the category index; Next crosses category borders and still stops on
            // 310, a group without sub-questions.
            Assert.Equal("0:102 1:201 2:310 3:401 ", seen);
            Assert.Equal("第1题，已完成6题", Exam.Get<Label>(ui, "labTotalNum").Text);
            Assert.Contains("Q401", Exam.Page(Exam.View(ui)));

            seen = "";
            for (int i = 0; i < 5; i++)
            {
                Exam.Click(ui, "btnBack");
                seen += ui.problemPos + ":" + KaoShiUI.CurrentResid + " ";
            }
            // Back on the first question stays there: the fifth press leaves 0:101, and btnBack is
            // hidden.
            Assert.Equal("2:310 1:201 0:102 0:101 0:101 ", seen);
            Assert.False(Exam.Get<Label>(ui, "btnBack").Visible);
        }

        [Fact]
        public void NextOnTheLastQuestionOpensTheChooser()
        {
            KaoShiUI ui = Exam.Start();
            // Seven presses from 101 reach 412, the last question; an eighth opens the chooser
            // instead of moving.
            for (int i = 0; i < 7; i++)
            {
                Exam.Click(ui, "btnNext");
            }
            Assert.Equal("412", KaoShiUI.CurrentResid);

            var dialogs = Exam.OnDialogs(chooser => chooser.Close());
            Exam.Click(ui, "btnNext");

            Assert.IsType<ChooseTitle>(dialogs[0]);
            Assert.Equal("412", KaoShiUI.CurrentResid);
        }

        [Fact]
        public void CountdownTicksWarnsAndHandsInAtZero()
        {
            KaoShiUI ui = Exam.Start();
            // 600 seconds is the exam's Time of 10, read as minutes.
            Assert.Equal(600, Common.TestTimeleft);
            Exam.Tick(ui);
            Assert.Equal("00:09:59", Exam.Get<Label>(ui, "labTime").Text);

            var boxes = Exam.OnDialogs(box => Exam.Answer(box, DialogResult.OK), box => Exam.Answer(box, DialogResult.OK));
            // Each tick counts down before checking: 301 becomes 300, the five-minute mark, and 61
            // becomes 60, the one-minute mark, each raising one box answered OK.
            Common.TestTimeleft = 301;
            Exam.Tick(ui);
            Common.TestTimeleft = 61;
            Exam.Tick(ui);
            Assert.Equal("距离考试结束还有5分钟", Exam.Message(boxes[0]));
            Assert.Equal("距离考试结束还有1分钟", Exam.Message(boxes[1]));

            boxes = Exam.OnDialogs(box => Exam.Answer(box, DialogResult.No), score => score.Close());
            // 1 ticks to 0, which shows 00:00:00, stops the timer and hands in; boxes[0] is the
            // records-or-scores prompt and boxes[1] the score dialog.
            Common.TestTimeleft = 1;
            Exam.Tick(ui);
            Assert.Equal("00:00:00", Exam.Get<Label>(ui, "labTime").Text);
            Assert.False(ui.timer1.Enabled);
            Assert.True(Common.isSubmit);
            Assert.IsType<ScoreInfo>(boxes[1]);
        }

        [Fact]
        public void CalculatorStartsCalcOrSaysItCannot()
        {
            KaoShiUI ui = Exam.Start();
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "calc-" + System.Guid.NewGuid());
            System.IO.Directory.CreateDirectory(dir);
            string marker = System.IO.Path.Combine(dir, "started");
            // The script only touches the marker, so if the marker exists, btnCanKao started the
            // calc found first on PATH.
            System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "calc"), "#!/bin/sh\ntouch '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + dir + "/calc").WaitForExit();
            string path = System.Environment.GetEnvironmentVariable("PATH");
            try
            {
                System.Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
                var boxes = Exam.OnDialogs(box => Exam.Answer(box, DialogResult.OK));
                Exam.Click(ui, "btnCanKao");
                // Polls for up to 100 × 50 ms = 5 s, since the started process runs separately
                // from the test.
                for (int i = 0; i < 100 && !System.IO.File.Exists(marker); i++)
                {
                    System.Threading.Thread.Sleep(50);
                }
                Assert.True(System.IO.File.Exists(marker));
                Exam.Pump();
                Assert.Empty(boxes);

                // With PATH naming a folder that does not exist, starting calc fails and an error
                // box is expected.
                System.Environment.SetEnvironmentVariable("PATH", System.IO.Path.Combine(dir, "none"));
                Exam.Click(ui, "btnCanKao");
                Assert.Equal("指定计算器执行错误！", Exam.Message(boxes[0]));
            }
            finally
            {
                // PATH is restored even when an assertion fails, because later tests and processes
                // read it.
                System.Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void CloseAsksBeforeHandInAndClosesAtOnceAfter()
        {
            KaoShiUI ui = Exam.Start();
            var boxes = Exam.OnDialogs(box => Exam.Answer(box, DialogResult.No));
            // Before hand-in, closing asks first; No must keep the window open and the countdown
            // running.
            Exam.Click(ui, "picClose");
            Assert.Equal("亲，还没交卷呢，确定要退出？", Exam.Message(boxes[0]));
            Assert.True(ui.Visible);
            Assert.True(ui.timer1.Enabled);

            Exam.OnDialogs(box => Exam.Answer(box, DialogResult.Yes));
            Exam.Click(ui, "picClose");
            Assert.False(ui.Visible);
            Assert.True(Common.MainFrm.Visible);
            Common.MainFrm.Close();

            ui = Exam.Start();
            Exam.OnDialogs(box => Exam.Answer(box, DialogResult.No), score => score.Close());
            Exam.Click(ui, "btnSubmit");
            // After hand-in, closing must raise no prompt.
            boxes = Exam.OnDialogs(box => box.Close());
            Exam.Click(ui, "picClose");
            Assert.Empty(boxes);
            Assert.False(ui.Visible);
            Assert.True(Common.MainFrm.Visible);
            Common.MainFrm.Close();
        }

        [Fact]
        public void DraggingTheTopStripMovesTheWindow()
        {
            KaoShiUI ui = Exam.Start();
            Panel strip = Exam.Get<Panel>(ui, "pTop");
            // The cursor is fixed so that the expected location can be computed: the press at (30,
            // 10) must stay under the cursor, making the location the cursor position minus (30,
            // 10).
            Cursor.Position = new Point(500, 300);
            Exam.Pump();
            Mouse(strip, "OnMouseDown", 30, 10);
            Mouse(strip, "OnMouseMove", 30, 10);
            Mouse(strip, "OnMouseUp", 30, 10);
            Point moved = Control.MousePosition;
            moved.Offset(-30, -10);
            Assert.Equal(moved, ui.Location);

            ui.Location = new Point(5, 5);
            // A press on the form body instead of pTop must not drag the window.
            Mouse(ui, "OnMouseDown", 30, 200);
            Mouse(ui, "OnMouseMove", 30, 200);
            Assert.Equal(new Point(5, 5), ui.Location);
        }

        /// <summary>
        /// Invokes the protected handler directly with a single left-button event at (x, y) in the
        /// control's coordinates.
        /// </summary>
        static void Mouse(Control control, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }
    }
}
