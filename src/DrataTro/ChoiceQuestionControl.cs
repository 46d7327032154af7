/*
 * Shows an HTML page in a WebBrowser and turns clicks on its elements into an answer string kept
 * in the shared Common.UserAnswer entry whose ResID matches ResID. On load it sets the Hook
 * singleton and navigates to a looked-up address. When the top-level document completes, elements
 * of one looked-up tag are wired to one of three click handlers by substrings of their Name, and
 * after submission two elements are restyled. In practice mode RadioClick also saves an answer
 * record and, on a wrong answer, a memory entry, with two per-control lists caching the first
 * value used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuizExam;
using ResourceKeyLookup = StringTable.ResourceKeyLookup;

namespace DrataTro
{
	public class ChoiceQuestionControl : UserControl
	{
		public delegate void DeleRun();

		/// <summary>
		/// Links this control to its TiMuInfo entries in Common.UserAnswer and Common.TestAnswer,
		/// so it must be set before any click is handled.
		/// </summary>
		private string resId;

		/// <summary>
		/// Per-control cache by ResId: the first record used, stored or new, is kept, and later
		/// clicks start from it rather than from the database.
		/// </summary>
		private List<SystemHelpLibrary.Model.JFT_Record> ListRecord;

		private List<SystemHelpLibrary.Model.JFT_Memory> ListMemory;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel ptop;

		private System.Windows.Forms.Panel pbody;

		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.Label labTitle;

		private System.Windows.Forms.WebBrowser webBrowser1;

		/// <summary>
		/// Raised by btnCalc_Click; nothing happens when no handler is attached.
		/// </summary>
		public event ChoiceQuestionControl.DeleRun Run;

		public string ResID
		{
			get
			{
				return this.resId;
			}
			set
			{
				this.resId = value;
			}
		}

		public ChoiceQuestionControl()
		{
			this.ListRecord = new List<SystemHelpLibrary.Model.JFT_Record>();
			this.ListMemory = new List<SystemHelpLibrary.Model.JFT_Memory>();
			this.InitializeComponent();
		}

		private void ChoiceQuestionControl_Load(object sender, EventArgs e)
		{
			JFTUtility.Hook.Instance().SetHook();
			this.webBrowser1.Navigate(ResourceKeyLookup.GetString(106));
		}

		/// <summary>
		/// WebBrowser.Document is null until a document has loaded, so this works only after the
		/// navigation started in Load has produced one.
		/// </summary>
		public void SetHtml(string hText)
		{
			this.webBrowser1.Document.Write(hText);
			this.webBrowser1.Refresh();
		}

		private void btnCalc_Click(object sender, EventArgs e)
		{
			if (this.Run != null)
			{
				this.Run();
			}
		}

		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// DocumentCompleted also fires for frames; comparing with the browser's own Url wires
			// handlers only for the top-level document.
			if (e.Url.ToString() != this.webBrowser1.Url.ToString())
			{
				return;
			}
			// An element whose Name contains more than one of the three keys gets every matching
			// handler.
			foreach (HtmlElement htmlElement in this.webBrowser1.Document.GetElementsByTagName(ResourceKeyLookup.GetString(2724)))
			{
				if (htmlElement.Name.Contains(ResourceKeyLookup.GetString(14532)))
				{
					htmlElement.Click += new HtmlElementEventHandler(this.RadioClick);
				}
				if (htmlElement.Name.Contains(ResourceKeyLookup.GetString(14546)))
				{
					htmlElement.Click += new HtmlElementEventHandler(this.CheckboxClick);
				}
				if (htmlElement.Name.Contains(ResourceKeyLookup.GetString(14566)))
				{
					htmlElement.Click += new HtmlElementEventHandler(this.JudgeClick);
				}
			}
			if (Common.isSubmit)
			{
				this.ShowInfo();
			}
		}

		private void JudgeClick(object sender, HtmlElementEventArgs e)
		{
			string text = (sender as HtmlElement).GetAttribute(ResourceKeyLookup.GetString(14580));
			// The clicked element's value replaces the whole answer; unlike RadioClick, nothing is
			// written to the database.
			Common.UserAnswer.Find(t => t.ResID == this.ResID).Answers = text;
		}

		private void RadioClick(object sender, HtmlElementEventArgs e)
		{
			string text = (sender as HtmlElement).GetAttribute(ResourceKeyLookup.GetString(14580));
			TiMuInfo tiMuInfo = Common.UserAnswer.Find(t => t.ResID == this.ResID);
			tiMuInfo.Answers = text;
			// AddRecorder runs before AddMem, and both compare the answer just stored with
			// Common.TestAnswer.
			if (Common.Practice)
			{
				this.AddRecorder(tiMuInfo.ResID);
				this.AddMem(tiMuInfo.ResID);
			}
		}

		private void CheckboxClick(object sender, HtmlElementEventArgs e)
		{
			string text = (sender as HtmlElement).GetAttribute(ResourceKeyLookup.GetString(14580));
			TiMuInfo tiMuInfo = Common.UserAnswer.Find(t => t.ResID == this.ResID);
			// The checked state is read from the element's markup: if it holds the key 14592 text
			// the value is appended, otherwise every occurrence of it is removed.
			if (!(sender as HtmlElement).OuterHtml.Contains(ResourceKeyLookup.GetString(14592)))
			{
				text = tiMuInfo.Answers.Replace(text, "");
			}
			else
			{
				text = tiMuInfo.Answers + text;
			}
			// Sorting makes the result independent of click order: with "C" stored, clicking A
			// gives "CA", saved as "AC".
			char[] letters = text.ToCharArray();
			Array.Sort(letters);
			tiMuInfo.Answers = new string(letters);
		}

		private void ShowInfo()
		{
			this.webBrowser1.Document.GetElementById(ResourceKeyLookup.GetString(14612)).Style = ResourceKeyLookup.GetString(14220);
			this.webBrowser1.Document.GetElementById(ResourceKeyLookup.GetString(14212)).Style = ResourceKeyLookup.GetString(14220);
		}

		private void HideInfo()
		{
			this.webBrowser1.Document.GetElementById(ResourceKeyLookup.GetString(14612)).Style = ResourceKeyLookup.GetString(14240);
			this.webBrowser1.Document.GetElementById(ResourceKeyLookup.GetString(14212)).Style = ResourceKeyLookup.GetString(14240);
		}

		private void AddRecorder(string ResId)
		{
			SystemHelpLibrary.BLL.JFT_Record records = new SystemHelpLibrary.BLL.JFT_Record();
			// Row for this question and the current Common.ExamNumber; it is used only when the
			// list has no entry yet.
			SystemHelpLibrary.Model.JFT_Record stored = records.GetModelByIdAndExamNumber(ResId, Common.ExamNumber);
			SystemHelpLibrary.Model.JFT_Record search;
			if (stored != null)
			{
				search = this.ListRecord.Find(r => r.ResId.ToString() == ResId);
				if (search == null)
				{
					search = stored;
					this.ListRecord.Add(search);
				}
			}
			else
			{
				search = this.ListRecord.Find(r => r.ResId.ToString() == ResId);
				if (search == null)
				{
					search = new SystemHelpLibrary.Model.JFT_Record
					{
						ResId = Convert.ToInt32(ResId),
						AddTime = DateTime.Now.ToString(ResourceKeyLookup.GetString(8740)),
						Totals = 0,
						IfRight = true,
						Wrongs = 0,
						ExamId = Common.ExamNumber
					};
					this.ListRecord.Add(search);
				}
			}
			// Counts come from a copy, so the list entry keeps its values: with cached Totals 3
			// and Wrongs 1, a wrong answer saves Totals 4 and Wrongs 2.
			SystemHelpLibrary.Model.JFT_Record updated = new SystemHelpLibrary.Model.JFT_Record
			{
				ResId = search.ResId,
				AddTime = search.AddTime,
				Totals = search.Totals,
				IfRight = search.IfRight,
				Wrongs = search.Wrongs,
				ExamId = Common.ExamNumber
			};
			TiMuInfo answer = Common.UserAnswer.Find(t => t.ResID == ResId);
			TiMuInfo key = Common.TestAnswer.Find(t => t.ResID == ResId);
			// Exact string equality, so several letters count as right only in the key's order.
			if (answer.Answers == key.Answers)
			{
				updated.Totals++;
				updated.IfRight = true;
			}
			else
			{
				updated.Totals++;
				updated.IfRight = false;
				updated.Wrongs++;
			}
			// Whether to update or insert depends on a fresh existence check for ResId and exam
			// number.
			if (records.ExistsByResidAndExamId(ResId, Common.ExamNumber))
			{
				records.UpdateModel(updated);
				return;
			}
			records.InsertModel(updated);
		}

		private void AddMem(string ResId)
		{
			SystemHelpLibrary.BLL.JFT_Memory memories = new SystemHelpLibrary.BLL.JFT_Memory();
			SystemHelpLibrary.Model.JFT_Memory model = memories.GetModel(ResId);
			SystemHelpLibrary.Model.JFT_Memory search;
			if (model != null)
			{
				search = this.ListMemory.Find(m => m.ResId.ToString() == ResId);
				if (search == null)
				{
					search = model;
					this.ListMemory.Add(search);
				}
			}
			else
			{
				search = this.ListMemory.Find(m => m.ResId.ToString() == ResId);
				if (search == null)
				{
					search = new SystemHelpLibrary.Model.JFT_Memory
					{
						ResId = Convert.ToInt32(ResId),
						AddTime = DateTime.Now.ToString(ResourceKeyLookup.GetString(8740)),
						MemoryStep = 0
					};
					this.ListMemory.Add(search);
				}
			}
			SystemHelpLibrary.Model.JFT_Memory updated = new SystemHelpLibrary.Model.JFT_Memory
			{
				ResId = search.ResId,
				AddTime = search.AddTime,
				MemoryStep = search.MemoryStep
			};
			TiMuInfo answer = Common.UserAnswer.Find(t => t.ResID == ResId);
			TiMuInfo key = Common.TestAnswer.Find(t => t.ResID == ResId);
			// Only wrong answers are saved, raising MemoryStep by one; this row is keyed by ResId
			// alone, without an exam number.
			if (answer.Answers != key.Answers)
			{
				updated.MemoryStep++;
				if (memories.Exists(ResId))
				{
					memories.update(updated);
					return;
				}
				memories.Insert(updated);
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

		/// <summary>
		/// Builds a 36-pixel header with icon and title above a body whose WebBrowser fills the
		/// rest, and wires Load and DocumentCompleted. pbody is added before ptop so the top panel
		/// docks first and the filling panel takes the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
			this.ptop = new Panel();
			this.pictureBox1 = new PictureBox();
			this.labTitle = new Label();
			this.pbody = new Panel();
			this.webBrowser1 = new WebBrowser();
			this.ptop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			this.pbody.SuspendLayout();
			base.SuspendLayout();
			this.ptop.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.ptop.Controls.Add(this.pictureBox1);
			this.ptop.Controls.Add(this.labTitle);
			this.ptop.Dock = DockStyle.Top;
			this.ptop.Location = new System.Drawing.Point(0, 0);
			this.ptop.Name = ResourceKeyLookup.GetString(14620);
			this.ptop.Size = new System.Drawing.Size(713, 36);
			this.ptop.TabIndex = 0;
			this.pictureBox1.Image = Properties.Resources.datiqu;
			this.pictureBox1.Location = new System.Drawing.Point(10, 7);
			this.pictureBox1.Name = ResourceKeyLookup.GetString(12356);
			this.pictureBox1.Size = new System.Drawing.Size(20, 20);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.labTitle.AutoSize = true;
			this.labTitle.Font = new System.Drawing.Font(ResourceKeyLookup.GetString(138), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.labTitle.Location = new System.Drawing.Point(39, 9);
			this.labTitle.Name = ResourceKeyLookup.GetString(14338);
			this.labTitle.Size = new System.Drawing.Size(59, 16);
			this.labTitle.TabIndex = 0;
			this.labTitle.Text = ResourceKeyLookup.GetString(14632);
			this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.pbody.Controls.Add(this.webBrowser1);
			this.pbody.Dock = DockStyle.Fill;
			this.pbody.Location = new System.Drawing.Point(0, 36);
			this.pbody.Name = ResourceKeyLookup.GetString(14642);
			this.pbody.Size = new System.Drawing.Size(713, 434);
			this.pbody.TabIndex = 1;
			this.webBrowser1.Dock = DockStyle.Fill;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = ResourceKeyLookup.GetString(2870);
			this.webBrowser1.Size = new System.Drawing.Size(713, 434);
			this.webBrowser1.TabIndex = 0;
			this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pbody);
			base.Controls.Add(this.ptop);
			base.Name = ResourceKeyLookup.GetString(11650);
			base.Size = new System.Drawing.Size(713, 470);
			base.Load += new EventHandler(this.ChoiceQuestionControl_Load);
			this.ptop.ResumeLayout(false);
			this.ptop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			this.pbody.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
