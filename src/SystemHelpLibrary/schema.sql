-- Course database schema: one SQLite file a course, course/<sign>.db beside the program.
CREATE TABLE CourseInfo (Name TEXT, Css TEXT);
CREATE TABLE JFT_ProblemType (Id INTEGER PRIMARY KEY, Name TEXT, Sign TEXT);
CREATE TABLE JFT_Exam (Id INTEGER PRIMARY KEY, Number TEXT, Time INTEGER);
CREATE TABLE JFT_Match (Id INTEGER PRIMARY KEY, ExamNumber TEXT, ProblemTypeId INTEGER, MatchExamNumber INTEGER);
CREATE TABLE JFT_Problem (
    ID INTEGER PRIMARY KEY,
    Resid INTEGER,
    ProblemTypeId INTEGER,
    ParentProblemNumber INTEGER,
    ParentProblemTypeId INTEGER,
    Title TEXT,
    ProblemName TEXT,
    Choice TEXT,
    CalssifyCode TEXT,
    Problem_Answer TEXT,
    Score REAL,
    Reference TEXT,
    AnswerContent TEXT);
CREATE TABLE JFT_Record (ResId INTEGER, AddTime TEXT, Totals INTEGER, IfRight INTEGER, Wrongs INTEGER, ExamId TEXT);
CREATE TABLE JFT_Memory (ResId INTEGER PRIMARY KEY, AddTime TEXT, MemoryStep INTEGER);
