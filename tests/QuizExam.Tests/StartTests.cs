/*
 * Runs the program's entry point with "0" and Exam.Sign, while a timer started beforehand acts
 * inside the running form loop. The timer handler reads the exam window's labels and page, answers
 * Yes to the hand-in prompt, captures and closes the records form, and then closes Common.MainFrm.
 * The asserts run once the invoked entry point returns.
 */
using System;
using System.Windows.Forms;
using DrataTro;
using Xunit;

namespace QuizExam.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartShowsTheFirstQuestionAndTheRecordsAfterHandIn()
        {
            Exam.MakeCourse();
            string course = null, number = null, page = null;
            Form records = null;
            // The timer is started before Invoke because Invoke does not return until the program
            // ends.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The timer is stopped first so that the handler runs only once.
                timer.Stop();
                KaoShiUI ui = (KaoShiUI)Application.OpenForms[1];
                // The form's own timer1 is stopped so it does not tick while the test inspects the
                // form.
                ui.timer1.Stop();
                course = Exam.Get<Label>(ui, "labCourse").Text;
                number = Exam.Get<Label>(ui, "labTotalNum").Text;
                page = Exam.Page(Exam.View(ui));
                // The handlers are registered before the click because the confirmation box and
                // the records form appear during the click.
                Exam.OnDialogs(box => Exam.Answer(box, DialogResult.Yes), shownRecords => { records = shownRecords; records.Close(); });
                Exam.Click(ui, "btnSubmit");
                Common.MainFrm.Close();
            };
            timer.Start();
            typeof(KaoShiUI).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "0", Exam.Sign } });

            Assert.Equal("测试课程", course);
            // The label shows question 1 with 6 questions counted as completed.
            Assert.Equal("第1题，已完成6题", number);
            Assert.Contains("Q101", page);
            Assert.IsType<ExamResultInfo>(records);
        }
    }
}
