/*
 * Exposes one static string of notice text for shared use.
 */
namespace QuizExam
{
    public class StudentNotice
    {
        public static string Info = "\x00cd\x00f8\x00c2\x00e7\x00c1\x00f7";
    }
}
