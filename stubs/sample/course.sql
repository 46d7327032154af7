-- Sample course, standing for a course database that the content system publishes. Load it after
-- src/SystemHelpLibrary/schema.sql: practice exam 0, four categories, a group of two
-- sub-questions reached through a match rule.
INSERT INTO CourseInfo (Name, Css) VALUES ('日语基础（样例课程）', '');
INSERT INTO JFT_ProblemType (Id, Name, Sign) VALUES (1, '单选题', '1'), (2, '多选题', '2'), (3, '选词填空', '3'), (4, '附加题', '4');
INSERT INTO JFT_Exam (Number, Time) VALUES ('0', 30);
INSERT INTO JFT_Match (ExamNumber, ProblemTypeId, MatchExamNumber) VALUES ('0', 4, 0), ('0', 4, -1);
INSERT INTO JFT_Problem (Resid, ProblemTypeId, ParentProblemNumber, ParentProblemTypeId, Title, ProblemName, Choice, CalssifyCode, Problem_Answer, Score, Reference, AnswerContent) VALUES
 (101, 1, 0, 1, '「山」の読み方', '「山」の読み方はどれですか。', 'やま|-かわ|-うみ|-そら', 'O', 'A', 2, '', '「山」は「やま」と読みます。'),
 (102, 1, 0, 1, '「川」の読み方', '「川」の読み方はどれですか。', 'やま|-かわ|-うみ|-そら', 'O', 'B', 2, '', ''),
 (103, 1, 0, 1, '「海」の読み方', '「海」の読み方はどれですか。', 'やま|-かわ|-うみ|-そら', 'O', 'C', 2, '', ''),
 (201, 2, 0, 2, '動物', '動物はどれですか。すべて選んでください。', 'いぬ|-つくえ|-ねこ|-ほん', 'M', 'AC', 3, '', ''),
 (202, 2, 0, 2, '色', '色はどれですか。すべて選んでください。', 'あか|-あお|-いす|-まど', 'M', 'AB', 3, '', ''),
 (301, 3, 0, 3, '挨拶（朝）', '朝、先生に「（　）」と言います。', 'おはようございます|-こんばんは|-おやすみなさい', 'G', 'A', 2, '', ''),
 (302, 3, 0, 3, '挨拶（夜）', '寝る前に「（　）」と言います。', 'おはようございます|-こんばんは|-おやすみなさい', 'G', 'C', 2, '', ''),
 (401, 4, 0, 4, '数字', '「三」はいくつですか。', '1|-2|-3|-4', 'T', 'C', 5, '', ''),
 (402, 4, 0, 4, '曜日', '「日曜日」の次の日は何曜日ですか。', '月曜日|-火曜日|-水曜日', 'T', 'A', 5, '', ''),
 (410, 4, -1, 4, '読解', '次の文を読んで、質問に答えてください。「わたしは毎朝パンを食べます。」', 'パン|-ごはん|-毎朝|-毎晩', 'T', '', 0, '', ''),
 (411, 4, 410, 4, '読解 1', 'わたしは何を食べますか。', '', 'T', 'A', 5, '', ''),
 (412, 4, 410, 4, '読解 2', 'いつ食べますか。', '', 'T', 'C', 5, '', '');
