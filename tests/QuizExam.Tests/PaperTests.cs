/*
 * Checks, through the Common lists that Exam.Start fills, that a started paper holds the expected
 * questions, types, parent links and answer keys. It also checks that recording one practice
 * answer several times leaves a single JFT_Record row and a single JFT_Memory row. The second test
 * changes Common.UserAnswer[0] between calls, so the stored counters reflect the answer given at
 * each call.
 */
using System.Collections.Generic;
using System.Data;
using DrataTro;
using SystemHelpLibrary;
using Xunit;

namespace QuizExam.Tests
{
    public class PaperTests
    {
        [Fact]
        public void PaperTakesExamQuestionsMatchRulesAndGroupSubQuestions()
        {
            Exam.Start();

            // The ResIDs are asserted in order, so the list keeps the paper's order, with 411 and
            // 412 placed right after 410.
            Assert.Equal(new[] { "101", "102", "201", "310", "401", "410", "411", "412" }, Common.UserAnswer.ConvertAll(t => t.ResID));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Common.ProblemTypeS.ConvertAll(p => p.Id));
            // -1 marks a top-level item, while sub-question 412 carries its group's ResID 410 as a
            // number and the group's type 4.
            Assert.Equal(-1, Common.UserAnswer.Find(t => t.ResID == "410").ParentID);
            TiMuInfo sub = Common.UserAnswer.Find(t => t.ResID == "412");
            Assert.Equal(410, sub.ParentID);
            Assert.Equal(4, sub.ParentProblemTypeID);
            TiMuInfo key = Common.TestAnswer.Find(t => t.ResID == "412");
            Assert.Equal("C", key.Answers);
            Assert.Equal(5, key.Score);
            Assert.Equal(410, key.ParentID);
            // Answers with more than one letter are stored as the letters joined together.
            Assert.Equal("AC", Common.TestAnswer.Find(t => t.ResID == "201").Answers);
        }

        [Fact]
        public void PracticeRecordsAreInsertedOnceThenUpdated()
        {
            Exam.Start();
            TiMuInfo answer = Common.UserAnswer[0];

            // B is recorded twice and then A once, which gives three attempts; the expected
            // IfRight 1 and Wrongs 2 follow from that sequence.
            answer.Answers = "B";
            Record(new ChoiceQuestionControl());
            Record(new ChoiceQuestionControl());
            answer.Answers = "A";
            Record(new ChoiceQuestionControl());

            DataTable records = SqliteHelper.ExecuteDataSet("select * from JFT_Record");
            Assert.Single(records.Rows);
            // Integer columns read back as long, such as 101L, while ExamId reads back as the
            // string "0".
            Assert.Equal(new object[] { 101L, 3L, 1L, 2L, "0" }, Pick(records.Rows[0], "ResId", "Totals", "IfRight", "Wrongs", "ExamId"));
            DataTable memory = SqliteHelper.ExecuteDataSet("select * from JFT_Memory");
            Assert.Single(memory.Rows);
            Assert.Equal(new object[] { 101L, 2L }, Pick(memory.Rows[0], "ResId", "MemoryStep"));
        }

        /// <summary>
        /// Calls AddRecorder and then AddMem by name for ResID 101; a new control is used on each
        /// call, so the counts add up outside the control instance.
        /// </summary>
        static void Record(ChoiceQuestionControl view)
        {
            Exam.Call(view, "AddRecorder", "101");
            Exam.Call(view, "AddMem", "101");
        }

        /// <summary>
        /// Returns the named column values in the order given, so one Assert.Equal can compare a
        /// row with an object array.
        /// </summary>
        static object[] Pick(DataRow row, params string[] columns)
        {
            List<object> values = new List<object>();
            foreach (string column in columns)
            {
                values.Add(row[column]);
            }
            return values.ToArray();
        }
    }
}
