/*
 * Shows the exam number, terminal number and course name held in Common, and the StudentNotice
 * text, all filled in when the form loads; its button only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuizExam;

namespace DrataTro
{
	/// <summary>
	/// The candidate's exam details that the program holds, and the notice text.
	/// </summary>
	public class StudentInfo : Form
	{
		public StudentInfo()
		{
			this.InitializeComponent();
		}

		private void StudentInfo_Load(object sender, EventArgs e)
		{
			this.labExamNumber.Text = "准考证号：" + Common.ExamNumber;
			this.labTerminal.Text = "终端号：" + Common.iTerminal;
			// Common.CurrentCourse must be set before this form loads, or reading Name fails.
			this.labCourse.Text = "课程：" + Common.CurrentCourse.Name;
			this.labNotice.Text = StudentNotice.Info;
		}

		private void btnClose_Click(object sender, EventArgs e)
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
			this.labExamNumber = new Label();
			this.labTerminal = new Label();
			this.labCourse = new Label();
			this.labNotice = new Label();
			this.btnClose = new Button();
			base.SuspendLayout();
			this.labExamNumber.AutoSize = true;
			this.labExamNumber.Location = new Point(20, 20);
			this.labExamNumber.Name = "labExamNumber";
			this.labExamNumber.TabIndex = 0;
			this.labTerminal.AutoSize = true;
			this.labTerminal.Location = new Point(20, 50);
			this.labTerminal.Name = "labTerminal";
			this.labTerminal.TabIndex = 1;
			this.labCourse.AutoSize = true;
			this.labCourse.Location = new Point(20, 80);
			this.labCourse.Name = "labCourse";
			this.labCourse.TabIndex = 2;
			this.labNotice.Location = new Point(20, 110);
			this.labNotice.Name = "labNotice";
			this.labNotice.Size = new Size(340, 60);
			this.labNotice.TabIndex = 3;
			this.btnClose.Location = new Point(273, 180);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(87, 32);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "关 闭";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(380, 225);
			base.Controls.Add(this.labExamNumber);
			base.Controls.Add(this.labTerminal);
			base.Controls.Add(this.labCourse);
			base.Controls.Add(this.labNotice);
			base.Controls.Add(this.btnClose);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "StudentInfo";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "考生信息";
			base.Load += new EventHandler(this.StudentInfo_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private Label labExamNumber;

		private Label labTerminal;

		private Label labCourse;

		private Label labNotice;

		private Button btnClose;
	}
}
