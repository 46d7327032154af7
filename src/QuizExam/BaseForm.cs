/*
 * Borderless base window with double-buffered painting, dragging by the top 140 client pixels with
 * the left button, and close handling driven by isCloseFrm, which derived forms set. MouseDown
 * records the grab point in mouseOff and sets leftFlag, MouseMove moves the window while the flag
 * is set, and MouseUp clears it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrataTro;

namespace QuizExam
{
    public class BaseForm : Form
    {
        //用于判断，BaseForm关闭时要做什么
        public StateOfFormClose isCloseFrm;
        private Point mouseOff;//鼠标移动位置变量  
        private bool leftFlag;//标签是否为左键 
        public BaseForm()
        {
            InitializeComponent();

            //双缓冲设置
            this.SetStyle(ControlStyles.UserPaint, true);
            // Together with UserPaint and DoubleBuffer, painting goes through an off-screen
            // buffer, which avoids flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        #region 支持窗体拖动

        protected void BaseForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Presses below y = 140 start no drag, so only the top band works as a title bar.
            if (e.Y > 140)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Storing the negated client point lets MouseMove keep the grabbed spot under the
                // cursor: press at (30, 20), cursor later at screen (500, 300), window moves to
                // (470, 280).
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值  
                leftFlag = true;                  //标签为左键变量为真 
            }
        }
        protected void BaseForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                Point mouseSet = Control.MousePosition;
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置 
                Location = mouseSet;
            }
        }
        protected void BaseForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag)
            {
                leftFlag = false;//释放鼠标后标签变为假 
            }
        }

        #endregion


        private void BaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exit shows Common.MainFrm and lets the close go on; Hide cancels the close and hides
            // the form, so the same instance can be shown again; Cancel keeps it open; other
            // values close normally.
            switch (isCloseFrm)
            {
                case StateOfFormClose.Exit:
                    Common.MainFrm.Show();
                    break;
                case StateOfFormClose.Hide:
                    e.Cancel = true;
                    this.Hide();
                    break;
                case StateOfFormClose.Cancel:
                    e.Cancel = true;
                    break;
                default:
                    break;
            }
        }

        #region 代码生成的东西
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseForm_FormClosing);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BaseForm_MouseUp);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
