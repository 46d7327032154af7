/*
 * Plain data holder for a course's name, sign, active flag, parent, status and display fields.
 */
namespace QuizExam
{
    using System.Collections.Generic;

    public class Course
    {
        public string Name;
        public string Sign;
        public bool IsActive;
        public string ParentName;
        public string Status;
        public string SerialNumber;
        public string List;
        public string Css;
    }
}
