using System;
using System.Drawing;
using System.Windows.Forms;
using QuizExam;

namespace DrataTro
{
	/// <summary>
	/// The answer records of the paper just handed in: one row per entry of Common.UserAnswer, in
	/// that order, with the answer given, the right answer, the score, the seconds spent on the
	/// question and how often it was shown.
	/// </summary>
	public class ExamResultInfo : Form
	{
		public ExamResultInfo()
		{
			this.InitializeComponent();
		}

		private void ExamResultInfo_Load(object sender, EventArgs e)
		{
			this.webBrowser1.Navigate("about:blank");
			string text = "<html><head><style type='text/css'>th{font-family:宋体;background-color: skyblue;}td{font-family:宋体;text-align:center;}</style></head><body bgcolor='#ffffff' text='#373739'>";
			text += "<table width='100%' border='1' cellspacing='0' cellpadding='0'><tr><th>题号</th><th>你的答案</th><th>正确答案</th><th>对错</th><th>分值</th><th>用时(秒)</th><th>查看次数</th></tr>";
			for (int i = 0; i < Common.UserAnswer.Count; i++)
			{
				TiMuInfo tiMuInfo = Common.UserAnswer[i];
				TiMuInfo key = Common.TestAnswer.Find((TiMuInfo o) => o.ResID == tiMuInfo.ResID);
				// Line breaks are ignored and an empty answer is never right, as in the score table; a
				// question with no key is never right and shows no right answer or score.
				bool right = key != null && tiMuInfo.Answers != "" && tiMuInfo.Answers.Replace("<br>", "").Replace("\r\n", "") == key.Answers.Replace("<br>", "").Replace("\r\n", "");
				text += "<tr><td>" + (i + 1) + "</td><td>" + tiMuInfo.Answers + "</td><td>" + (key != null ? key.Answers : "") + "</td><td>" + (right ? "对" : "错") + "</td><td>" + (key != null ? key.Score.ToString() : "") + "</td><td>" + tiMuInfo.time + "</td><td>" + tiMuInfo.count + "</td></tr>";
			}
			text += "</table></body></html>";
			this.webBrowser1.Document.Write(text);
			this.webBrowser1.Refresh();
		}

		private void btnView_Click(object sender, EventArgs e)
		{
			base.Close();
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
			this.panel1 = new Panel();
			this.webBrowser1 = new WebBrowser();
			this.btnCancel = new Button();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.webBrowser1);
			this.panel1.Location = new Point(-1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(620, 389);
			this.panel1.TabIndex = 0;
			this.webBrowser1.Dock = DockStyle.Fill;
			this.webBrowser1.Location = new Point(0, 0);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new Size(620, 389);
			this.webBrowser1.TabIndex = 0;
			this.btnCancel.Location = new Point(523, 396);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(87, 32);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "关 闭";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnView_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(622, 430);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ExamResultInfo";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "答题记录";
			base.Load += new EventHandler(this.ExamResultInfo_Load);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;

		private Panel panel1;

		private WebBrowser webBrowser1;

		private Button btnCancel;
	}
}
