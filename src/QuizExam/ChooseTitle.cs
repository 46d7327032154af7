/*
 * Lets the user pick an exam question. The left panel lists each problem type in
 * Common.ProblemTypeS, and clicking a type writes an HTML page into the embedded browser. The page
 * has one link per top-level question of that type in Common.UserAnswer, each marked as answered
 * or not. When the page has loaded, each link gets a click handler that stores the question's
 * ResID and position in Resid and Current, sets DialogResult to OK and closes the form. The return
 * button closes with Cancel, and the submit button closes with Yes after a confirmation. Load
 * installs the Hook instance and FormClosed removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JFTUtility;
using SystemHelpLibrary.BLL;
using SystemHelpLibrary.Model;
using SystemHelpLibrary;
using DrataTro;
using JFT_ProblemType = SystemHelpLibrary.Model.JFT_ProblemType;
namespace QuizExam
{
    public class ChooseTitle : BaseForm
    {
        /// <summary>
        /// 题型ID
        /// </summary>
        int problemTypeId;

        /// <summary>
        /// 题型ID属性
        /// </summary>
        public int ProblemTypeId
        {
            get { return problemTypeId; }
            set { problemTypeId = value; }
        }

        /// <summary>
        /// 题ID
        /// </summary>
        int resid;

        /// <summary>
        /// 题ID属性
        /// </summary>
        public int Resid
        {
            get { return resid; }
            set { resid = value; }
        }

        /// <summary>
        /// 当前题索引
        /// </summary>
        int current;

        /// <summary>
        /// 当前题索引属性
        /// </summary>
        public int Current
        {
            get { return current; }
            set { current = value; }
        }

        /// <summary>
        /// URL
        /// </summary>
        string Url;
        string LocalDir;

        public ChooseTitle()
        {
            // Url is the server path that question links are built on, and LocalDir is the
            // matching folder under the application directory; SetProblem swaps the first for the
            // second, so the links open local files.
            Url = "http://" + ServerInfo.IP + "/study/" + Common.CurrentCourse.Sign + "/";
            LocalDir = System.AppDomain.CurrentDomain.BaseDirectory + "study\\" + Common.CurrentCourse.Sign + "\\";
            InitializeComponent();

            // BaseForm's FormClosing has no case for Close, so the form closes normally; Cancel is
            // the result reported unless a question link or the submit button sets another.
            this.isCloseFrm = StateOfFormClose.Close;
            this.DialogResult = DialogResult.Cancel;
        }


        private void ChooseTitle_Load(object sender, EventArgs e)
        {

            Hook.Instance().SetHook();

            // Loads an empty page for SetProblem to overwrite with Document.Write; script errors
            // from the written page are not shown.
            webBrowser1.Navigate("about:blank");
            this.webBrowser1.ScriptErrorsSuppressed = true;

            int x = 10, y = 20;
            int i = 0;
            this.pLeft.Controls.Clear();
            foreach (JFT_ProblemType pt in Common.ProblemTypeS)
            {
                // Each type gets a small bordered bullet and, 15 pixels to its right, a clickable
                // name label. Rows are 30 pixels apart, so the first name sits at y 20 and the
                // second at y 50.
                Label lab = new Label();
                lab.Text = "●";
                lab.AutoSize = false;
                lab.Size = new Size(10, 10);
                lab.BorderStyle = BorderStyle.FixedSingle;
                lab.Location = new Point(x, y + 7);

                this.pLeft.Controls.Add(lab);

                lab = new Label();
                // The name is the type's position in Common.ProblemTypeS (0, 1, 2, ...), which
                // Lab_Click stores as ProblemTypeId and Load uses to find the first label; Tag
                // carries the type itself.
                lab.Name = (i++).ToString();
                lab.Text = pt.Name;
                lab.AutoSize = false;
                lab.BackColor = System.Drawing.Color.Transparent;
                lab.Cursor = System.Windows.Forms.Cursors.Hand;
                lab.ForeColor = Color.OrangeRed;
                lab.TextAlign = ContentAlignment.MiddleLeft;
                lab.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point);

                lab.Size = new Size(402, 24);
                lab.Padding = new Padding(5, 0, 0, 0);
                lab.Location = new Point(x + 15, y);
                lab.Tag = pt;
                // Highlight on hover, cleared on leave.
                lab.MouseMove += (o, ee) =>
                {
                    (o as Label).BackColor = Color.SteelBlue;
                };
                lab.Click += new EventHandler(Lab_Click);
                lab.MouseLeave += (o, ee) =>
                {
                    (o as Label).BackColor = Color.Transparent;
                };
                y += 30;

                this.pLeft.Controls.Add(lab);
            }
            // Needs at least one problem type, since the label named "0" must exist. Selecting it
            // fills the browser as soon as the form opens.
            Label label00 = (this.pLeft.Controls.Find("0", false)[0] as Label);
            Lab_Click(label00, null);
        }

        /// <summary>
        /// 标签点击事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件</param>
        void Lab_Click(object sender, EventArgs e)
        {
            Label lab = sender as Label;
            JFT_ProblemType model = lab.Tag as JFT_ProblemType;
            // ProblemTypeId receives the list position from the label name, not model.Id;
            // SetProblem filters questions by model.Id.
            this.ProblemTypeId = Convert.ToInt32(lab.Name);
            this.SetProblem(model);
        }

        /// <summary>
        /// 加载题目Web页
        /// </summary>
        /// <param name="model">试题模型</param>
        void SetProblem(JFT_ProblemType model)
        {
            // 设置Html
            string directoryName = System.AppDomain.CurrentDomain.BaseDirectory + "study\\" + Common.CurrentCourse.Sign + "\\img";
            // Embedded only for flagged questions. It hands the local img folder to
            // window.external.OpenImg, with each backslash escaped for the script's string.
            string script = "<script>function openWin(url) {window.external.OpenImg(\"" + directoryName.Replace("\\", "\\\\") + "\")};</script>";

            #region html页面标记
            // The page frame is joined as written and never passed to string.Format, so its CSS
            // braces and {n} markers reach the page unchanged.
            string html =
//HTML标记
 @"<html>
<head>
    <title></title>
    <meta http-equiv=""Content-Type"" content=""text/html; charset=GB2312"">
    <style type=""text/css"">
    <!--
    html,body,div,span,applet,object,iframe,h1,h2,h3,h4,h5,h6,p,blockquote,pre,a,abbr,acronym,address,big,cite,code,del,dfn,em,font,img,ins,kbd,q,s,samp,small,strike,strong,sub,sup,tt,var,b,u,i,center,dl,dt,dd,ol,ul,li,fieldset,form,label,legend,table,caption,tbody,tfoot,thead,tr,th,td {
        margin: 0pt;
        padding: 0pt;
        border: 0pt none;
        outline: 0pt none;
        font-style: inherit;
        font-size: 100%;
        font-family: inherit;
        font-weight: inherit;
        vertical-align: baseline;
    }
    body {
        font-size: 12px;
        background-repeat: repeat-x;
        color: rgb(85,85,85);
        font-family: ""微软雅黑"";
        margin: 5px;

        }" +
@".topbar{
        background:url(../images/positionbg3.jpg) repeat-x;
        height:38px;
        line-height:32px;
        color:#575757;
    }
    span.typeText{
        font-size:14px;
        color:#333;
    }
    span.typeText input{
        position:relative;
        bottom:1px;
    }
    div.exerciseNumber{
        float:right;
        padding:5px;
    }
    div.BigexerciseNumber{
        float:right;
        padding-top:3px;
        font-size:15px;
        padding-right:10px;
    }
    div.submitButton{
        float:left;
	    margin-left:15px;
	    position:relative;
	    top:-2px;
    }
    div.forspan{
	    float:left;
	    position:relative;
	    top:5px;
    }
    div.clearheight{height:28px; clear:both;}
    div.clearBigheight{height:34px; clear:both;}
    ol.lastol{
	    margin-left:5px;
        padding-left:15px;
    }
    ol.lastol li{
	    list-style-image:url(../images/Subject_01.gif);
	    height:38px;
	    line-height:38px;
	    clear:both;
    }
    ol.lastol li span{
	    float:left;
	    line-height:38px;
    }
    #an{
	    border:1px solid #F5F5F5;
	    background-color:#BFEFFF;
    }
    span.big{
        float:right;
        font-size:25px;
    }
    span.typeRed{
        color:#993300;
    }
    img.exericseleft{
	    float:left;
    }
    input.jiaoshi{
        float:left;
        position:relative;
        top:5px;
    }
    -->
    </style>
    </head>" +
//HTML标记
@"<body>
    <form name=""form1"">
    <div style=""display:none"">
        <input type=""hidden"" id=""hidUserAnswer"" name=""hidUserAnswer"" />
        <input onclick=""return btnAnswer_onclick()"" type=""hidden"" id=""btnAnswer"" name=""btnAnswer"" />
        <input type=""hidden"" id=""hidSubmitAnswer"" name=""hidSubmitAnswer"" />
        <input id=""btnSubmit"" type=""hidden"" onclick=""return btnSubmit_onclick()"" value=""确 定"" name=""btnSubmit"" />
        <input id=""btnFlag"" type=""hidden"" value=""标 记"" name=""btnFlag"" />
        <input name=""hid_ResID"" type=""hidden"" id=""hid_ResID"" />
        <input name=""ExamType"" type=""hidden"" id=""ExamType"" />
        <input type=""hidden"" id=""hid_blank"" name=""hid_blank"" />
        <input type=""hidden"" id=""hidFlag"" name=""hidFlag"" />
        <input name=""hidNewQst"" type=""hidden"" id=""hidNewQst"" value=""0"" />
        <input name=""hidResid"" type=""hidden"" id=""hidResid"" />
        <input type=""hidden"" />
    </div>" +
//输出
@"<div class=""topbar"">
        试题{1}
    </div>
    <div align=""left"" style=""padding-left:5px"">                                               
        <span class=""typeText""><span class=""that"">{2}</span></span> {3} {4}
        <span style=""padding-left:15px"">{0}</span>
        <img class=""exericseleft"" src=""../images/play1.jpg"" width=""12"" height=""16"" />
        <div class=""exerciseNumber"">
            <img src=""../images/pencil_large.png"" width=""24"" height=""24"" />
            <a href=""javascript:void(0)"" style=""font-size:15px "" class=""typeRed"" onclick=""openWin('{4}')"">{5}</a>
        </div>
    </div>
    <div class=""clearheight""></div>";
            #endregion

            //获取已选择试题
            List<TiMuInfo> TiMuList = Common.UserAnswer.FindAll(o => o.ProblemTypeId == model.Id && (o.ParentID <= 0));
            // The list above keeps only top-level questions (ParentID zero or less) of the chosen
            // type. i numbers them from 1 and becomes each link's current attribute.
            int i = 1;
            foreach (TiMuInfo tm in TiMuList)
            {
                // Format items: {0} number, {1} title, {2} an opening span with the answered or
                // unanswered mark, closed by the literal </span>, {3} the flag script, {4} the
                // href, {5} the ResID, which WebButton_Click reads back from the resid attribute.
                string body = @"    <div class=""clearheight""></div><div align=""center"" style=""padding-bottom:20px;"">
        <a name=""submitButton"" href=""{4}"" resid=""{5}"" current=""{0}"" hrefstr=""../Res/{5}/default.htm"">{0}. {1} {2}</span>{3}</a>
                </div>";

                // The title comes from the first Common.ExamDt row whose ResID matches, so each
                // listed ResID needs a row there.
                System.Data.DataRow[] rows = Common.ExamDt.Select("ResID='" + tm.ResID + "'");
                // A question counts as answered when its Answers string is non-empty. Example: the
                // second question with ResID 57 gets Url +
                // "2/Exe/index.html?Time=0&O=2&C=57&R=57&S=1" as href, which the Replace below
                // turns into a path under LocalDir.
                body = string.Format(body,
                                     i,
                                     rows[0]["Title"].ToString(),
                                     //已选中
                                     tm.Answers.Length > 0 ? "<span>已" : "<span>未",
                                     // 标记
                                     tm.isTag ? script : "",
                                     // Url
                    Url    + i + "/Exe/index.html?Time=0&O=2&C=" + tm.ResID + "&R=" + tm.ResID + "&S=1",
                                     tm.ResID);
                html += body.Replace(Url, LocalDir);
                i++;
            }

            // Closes the form and page tags opened in the frame.
            html += @"  </form>
    </body></html>";
            this.webBrowser1.Document.Write(html);
            this.webBrowser1.Refresh();

        }

        /// <summary>
        /// 返回按钮
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // DialogResult stays Cancel, as set in the constructor.
            this.Close();
        }

        /// <summary>
        /// 交卷按钮
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Only a Yes answer ends the form with DialogResult Yes; No leaves it open.
            if (MessageBox.Show(this, "是否交卷？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==DialogResult.Yes)
            {
                this.Close();
                this.DialogResult = DialogResult.Yes;
            }
            
        }

        /// <summary>
        /// 网页加载完成后
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for frames; only the event for the browser's own page
            // goes on to wire the links.
            if (e.Url.ToString() != this.webBrowser1.Url.ToString())
            {
                return;
            }

            foreach (HtmlElement WebElement in this.webBrowser1.Document.GetElementsByTagName("A"))
            {
                // Only anchors whose name contains submitButton, the question links from
                // SetProblem, get the handler.
                if (WebElement.Name.Contains("submitButton"))
                {
                    WebElement.Click += new HtmlElementEventHandler(WebButton_Click);
                }
            }
        }

        /// <summary>
        /// 单击网页按钮
        /// </summary>
        /// <param name="sender">事件源(网页按钮)</param>
        /// <param name="e">事件</param>
        private void WebButton_Click(object sender, HtmlElementEventArgs e)
        {
            HtmlElement elem = sender as HtmlElement;
            // Both attributes come from the link template in SetProblem and must parse as
            // integers; the caller reads Resid and Current after the OK result.
            string resid = elem.GetAttribute("resid");
            this.Resid = Convert.ToInt32(resid);

            string current = elem.GetAttribute("current");
            this.Current = Convert.ToInt32(current);

            // DialogResult is set before Close, so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void ChooseTitle_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the hook that ChooseTitle_Load installed.
            Hook.Instance().UnHook();
        }

        #region 代码生成的东西
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Panel pFill;
        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button btnReturn;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseTitle));
            this.pBottom = new System.Windows.Forms.Panel();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pLeft = new System.Windows.Forms.Panel();
            this.pFill = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.pTop = new System.Windows.Forms.Panel();
            this.btnReturn = new System.Windows.Forms.Button();
            this.pBottom.SuspendLayout();
            this.pFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottom
            // 
            this.pBottom.BackColor = System.Drawing.Color.Linen;
            this.pBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBottom.Controls.Add(this.btnSubmit);
            this.pBottom.Controls.Add(this.btnReturn);
            this.pBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBottom.Location = new System.Drawing.Point(191, 519);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new System.Drawing.Size(813, 69);
            this.pBottom.TabIndex = 3;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubmit.BackColor = System.Drawing.Color.Goldenrod;
            this.btnSubmit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Location = new System.Drawing.Point(679, 16);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(99, 37);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "交 卷";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // pLeft
            // 
            this.pLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLeft.Location = new System.Drawing.Point(0, 52);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(191, 536);
            this.pLeft.TabIndex = 2;
            // 
            // pFill
            // 
            this.pFill.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pFill.Controls.Add(this.webBrowser1);
            this.pFill.Location = new System.Drawing.Point(191, 52);
            this.pFill.Name = "pFill";
            this.pFill.Size = new System.Drawing.Size(813, 461);
            this.pFill.TabIndex = 1;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(813, 461);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // pTop
            // 
            this.pTop.BackColor = System.Drawing.Color.Transparent;
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(1004, 52);
            this.pTop.TabIndex = 0;
            // 
            // btnReturn
            // 
            this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturn.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.White;
            this.btnReturn.Image = global::QuizExam.Properties.Resources.fanhuijiantou;
            this.btnReturn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReturn.Location = new System.Drawing.Point(525, 16);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnReturn.Size = new System.Drawing.Size(128, 37);
            this.btnReturn.TabIndex = 5;
            this.btnReturn.Text = "返回答题";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnReturn.UseVisualStyleBackColor = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // ChooseTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QuizExam.Properties.Resources.AnswerImage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1004, 588);
            this.Controls.Add(this.pBottom);
            this.Controls.Add(this.pLeft);
            this.Controls.Add(this.pFill);
            this.Controls.Add(this.pTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseTitle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选题";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChooseTitle_FormClosed);
            this.Load += new System.EventHandler(this.ChooseTitle_Load);
            this.pBottom.ResumeLayout(false);
            this.pFill.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
