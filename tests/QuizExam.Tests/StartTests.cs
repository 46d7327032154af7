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
                KaoShiUI ui = (KaoShiUI)Application.OpenForms[0];
                course = Exam.Get<Label>(ui, "labCourse").Text;
                number = Exam.Get<Label>(ui, "labTotalNum").Text;
                page = Exam.Page(Exam.Get<WebBrowser>(Exam.Get<Panel>(ui, "pFill").Controls[0], "webBrowser1"));
                ui.Close();
            };
            timer.Start();
            typeof(KaoShiUI).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "0", Exam.Sign } });
            Common.MainFrm.Close();

            Assert.Equal("测试课程", course);
            Assert.Equal("第1题，已完成3题", number);
            Assert.Contains("Q101", page);
        }
    }
}
