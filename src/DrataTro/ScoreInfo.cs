/*
 * Shows the user's exam result as an HTML table inside a WebBrowser control. When the form loads,
 * it builds a header row, then one row per problem type and then a totals row, and writes them
 * into a blank page. Each row is scored by comparing each answer in Common.UserAnswer with the
 * entry that has the same ResID in Common.TestAnswer. InitLabels stores the totals row in a field
 * as a side effect, so it must run before that field is appended.
 */
using QuizExam;
using SystemHelpLibrary.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DrataTro
{
	public class ScoreInfo : Form
	{
		public ScoreInfo()
		{
			this.sList = new List<DeFenInfo>();
			this.InitializeComponent();
		}

		private void DeFen_Load(object sender, EventArgs e)
		{
			this.webBrowser1.Navigate("about:blank");
			string text = "<html><head><style type='text/css'>.table_tr_th{font-family:宋体;border:1px #eeeeff solid;background-color: skyblue;text-align:center;}.table_left{font-family:宋体;border:1px #eeeeff solid;background-color: skyblue;text-align:left}.table_tr_name{font-family:宋体;border:1px #eeeeff solid;text-align:center;background-color:white}.table_border{border:0px;cellpadding:0;cellspacing:0;text-align:center;width:100%}</style></head><body bgcolor='#ffffff' text='#373739'>\r\n\t\t<table class='table_border'><tr><td class='table_border'>";
			this.Html += "<table width='100%'  class='table_tr_th' border='0'' cellspacing='0' cellpadding='0'><tr ><th width='13%' height='26' scope='col'>试题类型</th><th width='15%' scope='col'>试题总数</th><th width='15%' scope='col'>作对总数</th><th width='13%' scope='col'>试题总分</th><th width='15%' scope='col'>总共得分</th></tr>";
			this.Html += this.InitLabels();
			// This field was filled by the InitLabels call just above, so these two lines cannot
			// be swapped.
			this.Html += this.strTableEndRow;
			this.Html += "</table></td></tr></table></body></html>";
			// The style block in text is placed ahead of the accumulated table markup.
			this.webBrowser1.Document.Write(text + this.Html);
			this.webBrowser1.Refresh();
		}

		/// <summary>
		/// Cells are written in this order: name, question count, count answered right, possible
		/// points, points earned.
		/// </summary>
		private string CreateTable(DeFenInfo model)
		{
			string result = "<tr>";
			result = result + "<td class='table_left'>&nbsp;" + model.ProblemName + "</td>";
			result = result + "<td  class='table_tr_name'>" + model.num + "</td>";
			result = result + "<td  class='table_tr_name'>" + model.dadui + "</td>";
			result = result + "<td  class='table_tr_name'>" + model.zongfen + "</td>";
			result = result + "<td  class='table_tr_name'>" + model.fenshu + "</td>";
			result += "</tr>";
			return result;
		}

		private string InitLabels()
		{
			string text = "";
			DeFenInfo deFenInfo = null;
			int count = 0;
			int right = 0;
			double possible = 0.0;
			double earned = 0.0;
			foreach (JFT_ProblemType p in Common.ProblemTypeS)
			{
				deFenInfo = new DeFenInfo();
				// Top-level questions of this type are those whose ParentID is not positive. Their
				// parts are graded below.
				List<TiMuInfo> _timu = Common.UserAnswer.FindAll(o => o.ProblemTypeId == p.Id && !(o.ParentID > 0));
				for (int i = 0; i <= _timu.Count - 1; i++)
				{
					string resid = _timu[i].ResID;
					// Parts are found by matching ParentID as text against this question's ResID.
					// If there are none, the question is graded as a single answer.
					List<TiMuInfo> parts = Common.UserAnswer.FindAll(o => o.ParentID.ToString() == resid);
					if (parts.Count == 0)
					{
						TiMuInfo key = Common.TestAnswer.Find(o => o.ResID == resid);
						// Comparison ignores "<br>" and CRLF, so "A<br>" and "A\r\n" both reduce
						// to "A" and match. An empty answer never scores.
						if (key != null && _timu[i].Answers != "" && _timu[i].Answers.Replace("<br>", "").Replace("\r\n", "") == key.Answers.Replace("<br>", "").Replace("\r\n", ""))
						{
							deFenInfo.fenshu += key.Score;
							deFenInfo.dadui++;
						}
						if (key != null)
						{
							// Possible points grow whether or not the answer was right. A question
							// with no key counts toward num but adds no points.
							deFenInfo.zongfen += key.Score;
						}
					}
					else
					{
						// The question counts as answered right when every part is.
						int partsRight = 0;
						for (int j = 0; j < parts.Count; j++)
						{
							string partResid = parts[j].ResID;
							TiMuInfo partKey = Common.TestAnswer.Find(o => o.ResID == partResid);
							TiMuInfo partAnswer = Common.UserAnswer.Find(o => o.ResID == partResid);
							if (partKey != null && partAnswer.Answers != "" && partAnswer.Answers.Replace("<br>", "").Replace("\r\n", "") == partKey.Answers.Replace("<br>", "").Replace("\r\n", ""))
							{
								deFenInfo.fenshu += partKey.Score;
								partsRight++;
							}
							if (partKey != null)
							{
								deFenInfo.zongfen += partKey.Score;
							}
						}
						// Only right parts that have a key are counted. With 3 parts and 2 right,
						// the score gains those 2 parts' points but dadui stays unchanged.
						if (partsRight == parts.Count)
						{
							deFenInfo.dadui++;
						}
					}
					// Each top-level question counts once, however many parts it has.
					deFenInfo.num++;
				}
				deFenInfo.ProblemName = p.Name;
				text += this.CreateTable(deFenInfo);
				count += deFenInfo.num;
				right += deFenInfo.dadui;
				possible += deFenInfo.zongfen;
				earned += deFenInfo.fenshu;
			}
			// The totals row sums the per-type values and is kept in strTableEndRow rather than
			// returned with the other rows.
			deFenInfo = new DeFenInfo();
			deFenInfo.num = count;
			deFenInfo.dadui = right;
			deFenInfo.zongfen = possible;
			deFenInfo.fenshu = earned;
			deFenInfo.ProblemName = "合&nbsp;&nbsp;计";
			this.strTableEndRow = this.CreateTable(deFenInfo);
			return text;
		}

		private void btnView_Click(object sender, EventArgs e)
		{
			// The button only closes the form.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScoreInfo));
			this.panel1 = new Panel();
			this.webBrowser1 = new WebBrowser();
			this.btnCancel = new Button();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Controls.Add(this.webBrowser1);
			this.panel1.Location = new Point(-1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(620, 229);
			this.panel1.TabIndex = 0;
			this.webBrowser1.Dock = DockStyle.Fill;
			this.webBrowser1.Location = new Point(0, 0);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new Size(620, 229);
			this.webBrowser1.TabIndex = 0;
			this.btnCancel.Location = new Point(523, 236);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(87, 32);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnView_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(622, 270);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ScoreInfo";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "";
			base.Load += new EventHandler(this.DeFen_Load);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private List<DeFenInfo> sList;

		/// <summary>
		/// Body markup, built up by DeFen_Load through repeated appends.
		/// </summary>
		private string Html;

		private string strTableEndRow;

		private System.ComponentModel.IContainer components;

		private Panel panel1;

		private WebBrowser webBrowser1;

		private Button btnCancel;
	}
}
