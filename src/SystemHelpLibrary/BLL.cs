/*
 * Data access for the course database: each class runs SqliteHelper queries on one table and maps
 * the rows to the Model classes. Single-row lookups take the first row and return null when none
 * matches, while updates and inserts return true when a row changed. Values are bound as @p0, @p1
 * and so on, except in GetProblem, whose condition text becomes part of the SQL. The update
 * methods change nothing when no row exists and the inserts do not look, so the Exists methods
 * tell which one applies.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SystemHelpLibrary.BLL
{
    public class JFT_Exam
    {
        /// <summary>
        /// The exam with that number, or null.
        /// </summary>
        public Model.JFT_Exam GetModelByNumber(string examNumber)
        {
            // Only Time is read, from the first matching row, so the model carries nothing else.
            DataTable dt = SqliteHelper.ExecuteDataSet("select Time from JFT_Exam where Number = @p0", examNumber);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return new Model.JFT_Exam { Time = Convert.ToInt32(dt.Rows[0]["Time"]) };
        }
    }

    public class JFT_Match
    {
        /// <summary>
        /// Every match rule; callers pick an exam's own.
        /// </summary>
        public List<Model.JFT_Match> Select()
        {
            List<Model.JFT_Match> list = new List<Model.JFT_Match>();
            // Rows come back in Id order; a null ProblemTypeId or MatchExamNumber makes
            // Convert.ToInt32 throw.
            foreach (DataRow row in SqliteHelper.ExecuteDataSet("select ExamNumber, ProblemTypeId, MatchExamNumber from JFT_Match order by Id").Rows)
            {
                list.Add(new Model.JFT_Match
                {
                    ExamNumber = row["ExamNumber"].ToString(),
                    ProblemTypeId = Convert.ToInt32(row["ProblemTypeId"]),
                    MatchExamNumber = Convert.ToInt32(row["MatchExamNumber"])
                });
            }
            return list;
        }
    }

    public class JFT_ProblemType
    {
        public List<Model.JFT_ProblemType> GetModels()
        {
            List<Model.JFT_ProblemType> list = new List<Model.JFT_ProblemType>();
            foreach (DataRow row in SqliteHelper.ExecuteDataSet("select Id, Name, Sign from JFT_ProblemType order by Id").Rows)
            {
                list.Add(new Model.JFT_ProblemType
                {
                    Id = Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    Sign = row["Sign"].ToString()
                });
            }
            return list;
        }
    }

    public class JFT_Problem
    {
        /// <summary>
        /// The questions that the condition picks; it names the question table as a and may end
        /// in an order by clause.
        /// </summary>
        public DataTable GetProblem(string where)
        {
            // The condition is appended as it stands: "a.ParentProblemNumber = 5 order by a.ID"
            // gives "select a.* from JFT_Problem a where a.ParentProblemNumber = 5 order by a.ID".
            return SqliteHelper.ExecuteDataSet("select a.* from JFT_Problem a where " + where);
        }

        /// <summary>
        /// A group: its own row first, then its sub-questions (the rows whose ParentProblemNumber
        /// is the group's Resid) in ID order.
        /// </summary>
        public DataTable GetProblemByUpId(string resid)
        {
            // The sort key ParentProblemNumber = @p0 is 0 for the group's own row and 1 for its
            // sub-questions, so the group comes first. A null there sorts first as well. A
            // non-numeric resid makes Convert.ToInt64 throw before any query runs.
            return SqliteHelper.ExecuteDataSet("select * from JFT_Problem where Resid = @p0 or ParentProblemNumber = @p0 order by ParentProblemNumber = @p0, ID", Convert.ToInt64(resid));
        }

        public DataTable GetProblemById(string resid)
        {
            // Gives every row with that Resid; a caller reading Rows[0] throws when there is none.
            return SqliteHelper.ExecuteDataSet("select * from JFT_Problem where Resid = @p0", Convert.ToInt64(resid));
        }
    }

    public class JFT_Record
    {
        private const string Columns = "select ResId, AddTime, Totals, IfRight, Wrongs, ExamId from JFT_Record";

        public Model.JFT_Record GetModelByIdAndExamNumber(string resId, string examNumber)
        {
            // resId is parsed as Int32 here but as Int64 for questions, so an id beyond the int
            // range throws OverflowException here.
            DataTable dt = SqliteHelper.ExecuteDataSet(Columns + " where ResId = @p0 and ExamId = @p1", Convert.ToInt32(resId), examNumber);
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            return new Model.JFT_Record
            {
                ResId = Convert.ToInt32(row["ResId"]),
                AddTime = row["AddTime"].ToString(),
                Totals = Convert.ToInt32(row["Totals"]),
                IfRight = Convert.ToBoolean(row["IfRight"]),
                Wrongs = Convert.ToInt32(row["Wrongs"]),
                ExamId = row["ExamId"].ToString()
            };
        }

        public bool ExistsByResidAndExamId(string resId, string examId)
        {
            return GetModelByIdAndExamNumber(resId, examId) != null;
        }

        public bool UpdateModel(Model.JFT_Record model)
        {
            // Matches on ResId and ExamId; with no such row it changes nothing and returns false,
            // and adds no row.
            return SqliteHelper.ExecuteNonQuery("update JFT_Record set AddTime = @p0, Totals = @p1, IfRight = @p2, Wrongs = @p3 where ResId = @p4 and ExamId = @p5",
                model.AddTime, model.Totals, model.IfRight, model.Wrongs, model.ResId, model.ExamId) > 0;
        }

        public bool InsertModel(Model.JFT_Record model)
        {
            // Nothing here looks for an existing row first.
            return SqliteHelper.ExecuteNonQuery("insert into JFT_Record (ResId, AddTime, Totals, IfRight, Wrongs, ExamId) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                model.ResId, model.AddTime, model.Totals, model.IfRight, model.Wrongs, model.ExamId) > 0;
        }
    }

    public class JFT_Memory
    {
        public Model.JFT_Memory GetModel(string resId)
        {
            // Keyed by ResId alone, unlike JFT_Record, so a question's memory row is the same for
            // every exam.
            DataTable dt = SqliteHelper.ExecuteDataSet("select ResId, AddTime, MemoryStep from JFT_Memory where ResId = @p0", Convert.ToInt32(resId));
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return new Model.JFT_Memory
            {
                ResId = Convert.ToInt32(dt.Rows[0]["ResId"]),
                AddTime = dt.Rows[0]["AddTime"].ToString(),
                MemoryStep = Convert.ToInt32(dt.Rows[0]["MemoryStep"])
            };
        }

        public bool Exists(string resId)
        {
            return GetModel(resId) != null;
        }

        /// <summary>
        /// Only AddTime and MemoryStep are written; false comes back when no row has that ResId.
        /// </summary>
        public bool update(Model.JFT_Memory model)
        {
            return SqliteHelper.ExecuteNonQuery("update JFT_Memory set AddTime = @p0, MemoryStep = @p1 where ResId = @p2", model.AddTime, model.MemoryStep, model.ResId) > 0;
        }

        public bool Insert(Model.JFT_Memory model)
        {
            return SqliteHelper.ExecuteNonQuery("insert into JFT_Memory (ResId, AddTime, MemoryStep) values (@p0, @p1, @p2)", model.ResId, model.AddTime, model.MemoryStep) > 0;
        }
    }
}
