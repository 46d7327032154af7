/*
 * Holds static server address, web service port and service page name.
 */
namespace QuizExam
{
    public class ServerInfo
    {
        public static string IP = "http://127.0.0.1";
        public static string WebServicePort = "9999";
        public static string WebServicePage = "CourseService.asmx";
    }
}
