/*
 * Shows a question page in a browser control, with a row of lettered answer buttons below it.
 * SetHtmlTitle keeps the page markup and writes it. SetSubButtons then finds the answer entry for
 * a ResID in Common.UserAnswer and loads that question's row, or its group's row when ParentID is
 * above zero. For a sub-question it rewrites the page with the group's stem ahead of the kept
 * markup, and each button writes its letter into that shared entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QuizExam;

namespace DrataTro
{
    /// <summary>
    /// The additional questions' view: the question page, and one answer button per lettered
    /// choice. A group's sub-question shows the group's stem and takes the group's letters.
    /// </summary>
    public class QuestionPanel : UserControl
    {
        public delegate void DeleRun();

        /// <summary>
        /// Kept so that SetSubButtons can put a group's stem ahead of it; nothing there changes it,
        /// so repeated calls do not stack stems.
        /// </summary>
        private string titleHtml = "";

        private Htmls htmlModel = new Htmls();

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pbody;

        private System.Windows.Forms.FlowLayoutPanel pButtons;

        private System.Windows.Forms.WebBrowser webBrowser1;

#pragma warning disable 0067
        public event QuestionPanel.DeleRun Run;
#pragma warning restore 0067

        public QuestionPanel()
        {
            this.InitializeComponent();
        }

        private void QuestionPanel_Load(object sender, EventArgs e)
        {
            this.webBrowser1.Navigate("about:blank");
        }

        public void SetHtmlTitle(string html)
        {
            this.titleHtml = html;
            this.SetHtml(html);
        }

        private void SetHtml(string hText)
        {
            this.webBrowser1.Document.Write(hText);
            this.webBrowser1.Refresh();
        }

        /// <summary>
        /// Lays out one button per non-empty piece of the question's Choice, lettered from A; a
        /// click stores that letter as the question's answer.
        /// </summary>
        public void SetSubButtons(string resId)
        {
            // resId must name an entry of Common.UserAnswer, since its ParentID is read on the
            // next line.
            TiMuInfo tiMuInfo = Common.UserAnswer.Find(t => t.ResID == resId);
            DataRow row = new SystemHelpLibrary.BLL.JFT_Problem().GetProblemById(tiMuInfo.ParentID > 0 ? tiMuInfo.ParentID.ToString() : resId).Rows[0];
            if (tiMuInfo.ParentID > 0)
            {
                this.SetHtml(this.htmlModel.GroupTitelChioce(row) + this.titleHtml);
            }
            // Pieces are split on "|-" and empty ones dropped, so "x|-y|-|-z" gives three buttons,
            // A, B and C.
            string[] choices = row["Choice"].ToString().Split(new string[] { "|-" }, StringSplitOptions.RemoveEmptyEntries);
            this.pButtons.Controls.Clear();
            for (int i = 0; i < choices.Length; i++)
            {
                Button button = new Button();
                button.Text = ((char)('A' + i)).ToString();
                button.Size = new System.Drawing.Size(60, 30);
                // The handler holds this entry, so each click overwrites its Answers with the
                // button's letter; only the last letter clicked is kept.
                button.Click += (o, e) => tiMuInfo.Answers = (o as Button).Text;
                this.pButtons.Controls.Add(button);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbody = new Panel();
            this.webBrowser1 = new WebBrowser();
            this.pButtons = new FlowLayoutPanel();
            this.pbody.SuspendLayout();
            base.SuspendLayout();
            this.pbody.Controls.Add(this.webBrowser1);
            this.pbody.Dock = DockStyle.Fill;
            this.pbody.Location = new System.Drawing.Point(0, 0);
            this.pbody.Name = "pbody";
            this.pbody.Size = new System.Drawing.Size(713, 420);
            this.pbody.TabIndex = 0;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(713, 420);
            this.webBrowser1.TabIndex = 0;
            this.pButtons.Dock = DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(0, 420);
            this.pButtons.Name = "pButtons";
            this.pButtons.Padding = new Padding(10, 5, 0, 0);
            this.pButtons.Size = new System.Drawing.Size(713, 50);
            this.pButtons.TabIndex = 1;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pbody);
            base.Controls.Add(this.pButtons);
            base.Name = "QuestionPanel";
            base.Size = new System.Drawing.Size(713, 470);
            base.Load += new EventHandler(this.QuestionPanel_Load);
            this.pbody.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
