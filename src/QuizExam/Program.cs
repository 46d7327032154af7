using System;
using System.Windows.Forms;
using DrataTro;

namespace QuizExam
{
    static class Program
    {
        /// <summary>
        /// Starts a candidate's practice exam: the arguments are the exam number and the course
        /// sign ("course" or "course|terminal"). The plain form stands for the launcher window that
        /// opens the exam and shows again when it closes; the program runs as long as it is open,
        /// so the answer records can still show once the exam window has closed.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Form launcher = new Form();
            launcher.Load += delegate { new KaoShiUI(args[0], args[1], false, "考生练考", launcher).Show(); };
            Application.Run(launcher);
        }
    }
}
