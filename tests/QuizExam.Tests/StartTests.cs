using System;
using System.Windows.Forms;
using DrataTro;
using Xunit;

namespace QuizExam.Tests
{
    public class StartTests
    {
        [Fact]
        public void ProgramStartShowsCourseAndFirstQuestion()
        {
            Exam.MakeCourse();
            string course = null, number = null, page = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                timer.Stop();
                KaoShiUI ui = (KaoShiUI)Application.OpenForms[Application.OpenForms.Count - 1];
                ui.timer1.Stop();
                course = Exam.Get<Label>(ui, "labCourse").Text;
                number = Exam.Get<Label>(ui, "labTotalNum").Text;
                page = Exam.Page(Exam.View(ui));
                ui.Close();
            };
            timer.Start();
            typeof(KaoShiUI).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "0", Exam.Sign } });
            Common.MainFrm.Close();

            Assert.Equal("测试课程", course);
            Assert.Equal("第1题，已完成4题", number);
            Assert.Contains("Q101", page);
        }
    }
}
