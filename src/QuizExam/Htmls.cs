/*
 * Renders one quiz question from a DataRow into a standalone HTML fragment with embedded styles.
 * The fragment shows the numbered stem, the lettered options with the user's picks marked, and
 * optional reference and analysis blocks. Create assembles the page and calls SplitChoice for the
 * option list, while GroupTitelChioce gives a plain lettered listing with no selection marks.
 * Option letters come from the shared SerChar table by position. Create then rewrites course
 * resource links to paths under the application's local Course folder for the current course.
 */
namespace QuizExam
{
    using System;
    using System.Data;

    public class Htmls
    {
        /// <summary>
        /// Option labels by zero-based position, so choice 0 is A and choice 25 is Z. A row with
        /// more than 26 choices indexes past the end and throws IndexOutOfRangeException. Create
        /// turns that into an empty result, but GroupTitelChioce lets it propagate.
        /// </summary>
        private char[] SerChar = new char[] { 
            'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 
            'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'
         };

        /// <summary>
        /// Builds the full fragment for question number No, and passes Answer, the user's chosen
        /// letters, on to SplitChoice. The row must carry ProblemName, Choice, CalssifyCode, ID,
        /// Reference and AnswerContent columns. Any exception along the way, such as a missing
        /// column, a null Answer or too many choices, yields an empty string instead of partial
        /// HTML.
        /// </summary>
        public string Create(DataRow dr, int No, string Answer)
        {
            try
            {
                // Inline stylesheet prepended to every fragment. It defines the classes the markup
                // below relies on: ggcyes, ggcno, ggcAyes and ggcside for options, RightIconN for
                // the reference block and DopAnalysis for the analysis block. The selected-option
                // style in SplitChoice shifts background-position to -172px -65px.
                string style = "\r\n<link rel=\"stylesheet\" href=\"/UI/Css/GJZYStyle_Win.css\" />\r\n<script src=\"/UI/Script/JQuery/jquery-1.8.2.js\" type=\"text/javascript\" ></script>\r\n    <style type=\"text/css\">\r\n/*clear*/\r\n#DWexamTop {background:url(/image/DWSpringTransitionceCG/examTopBg.png) repeat-x;height:52px;text-align:center;overflow:hidden;position:relative;}\r\n        a{font-family:'微软雅黑';color:#E9954E;font-size:12px;line-height:18px; }\r\n        img { border:0;}\r\n        #DWexamTopLeft {float:left;}\r\n        #DWexamTopLeft ul {zoom:1;}\r\n        #DWexamTopLeft ul:before,#DWexamTopLeft ul:after {content:\'\';display:block;}\r\n        #DWexamTopLeft ul:after {clear:both;}\r\n        #DWexamTopLeft ul {zoom:1;}\r\n        #DWexamTopLeft ul:after {content:\'\';display:block;clear:both;}\r\n        #DWexamTopLeft li {display:block;float:left;margin-left:10px;}\r\n        #DWexamTopLeft li a {display:block;float:left;}\r\n        #DWexamTopLeft li img {display:block;float:left;margin-top:10px;}\r\n        #DWexamTopLeft li .left_p {display:block;float:left;margin-left:5px;background-position:-152px -185px;width:8px;height:31px;}\r\n        #DWexamTopLeft li .right_p {display:block;float:left;background-position:-152px -227px;width:8px;height:31px;}\r\n        #DWexamTopLeft li .gray_job {display:block;float:left;padding:0 7px;background:url(../image/baogao/gray_job.png) no-repeat;height:31px;overflow:hidden;text-align:center;border-right:1px #ddd solid;}\r\n        #DWexamTopLeft li span {display:block;float:left;font-size:12px;color:#484848;padding-top:10px;font-weight:bold;font-family:Arial,Verdana,\'宋体\';}\r\n\r\n/*mid*/\r\n#DWexamCenter {margin:0 auto;overflow:hidden;height:100%;}\r\n        #examCenterRight {background: #e9954e;border:1px solid #e9954e;float:right;overflow:hidden;position:relative;width:74px;z-index:2;}\r\n        #examCenterRight .topic img {vertical-align:middle;}\r\n        #examCenterRight .topic span {color:#fff;display:block;font-size:12px;font-family:\'微软雅黑\';text-align:center;}\r\n        #examCenterRight .back {background-position:0 -769px;margin-top:30px;}\r\n        #examCenterRight .allCcard {background-position:-162px -649px;margin-top:15px;}\r\n        #examCenterRight .click {background-position:0 -369px;margin-top:15px;}\r\n        #exam-content-wrap {float:left;-webkit-border-radius:8px;-moz-border-radius:8px;border-radius:8px;position:relative;}\r\n        #examStart {color:#ffffff;float:left;font-size:12px;font-weight:bold;height:1px;font-family:Verdana,Arial,Helvetica,sans-serif;}\r\n       \r\n#examTopic {background:#fff;overflow:hidden;padding:10px;position:relative;}\r\n        #examTopic .topic {color:#fff;font-size:12px;}\r\n        #examTopic .topic span {color:#2295d7;display:block;font-size:12px;font-family:\'" + "Arial Black" + " \';margin-bottom:8px;}\r\n        #examTopic .pic {position:absolute;}\r\n         #examTopic dl {margin-bottom:10px;}\r\n        #examTopic dt {display:block;margin-bottom:10px;width:100%;color:#636363;}\r\n        .examTopic-title {color:#2295d7;font-size:12px;margin-top:8px;}\r\n            \r\n        .exam-text {color:#fff;display:block;font-size:12px;border:1px #a1e0f3 solid;font-family:\'宋体\';zoom:1;position:relative;max-width:410px;}\r\n        .exam-text h1 {text-align:center;margin:15px;}\r\n        .exam-text h2 {height:30px;line-height:30.1px;background:url(../Htmls/Images/center80x.gif) repeat-x;border:1px #cddbec solid;font-size:16px;padding-left:15px;letter-spacing: 2px;color: #2c6697;}\r\n        .exam-text h3 {color:#006699;display:block;font-size:14px;line-height:23px;margin-top:25px;}\r\n        .exam-text .contant p {clear:both;color:#333333;display:block;font-size:12px;margin-top:5px;margin-left: 23px;}\r\n        .exam-text .contant span {color:#fff;display:inline;font-size:12px;display:block;float:left;height:16px;width:16px;line-height:16px;text-align:center;margin:4px 7px 4px 0;}\r\n        .exam-text .contant div {color:#006699;display:block;float:left;font-size:12px;font-weight:bold;width:566px;}\r\n\r\n        .exam-text .contant img {cursor:pointer;}\r\n        .exam-text .audioRead img {margin:10px 5px 10px 0;float:left;}\r\n        .exam-text .text {clear:both;display:block;position:relative;z-index:1}\r\n        .exam-text .text p {line-height:30px;}\r\n        .exam-text .BZtext {padding:0 10px;display:block;position:relative;z-index:1;}\r\n        .exam-text .BZtext img {margin:15px 15px 0;}\r\n        .exam-text .line{clear:both;}\r\n\r\n/*问答题*/\r\n.wd-body {padding-top:30px;}\r\n        .wd-body dt {color:#333;font-size:12px;font-weight:bold;line-height:1;padding-left:15px;margin-top:0;padding-left:80px;}\r\n        .wd-body dd {font-weight:400;padding-left:120px;}\r\n        .wd-body dl {margin:0;position:relative;}\r\n        .wd-body dl img {position:relative;top:1px;}\r\n\r\n        .RightIconY,.RightIconN,.upImg {display:block;float:left;height:21px;margin-right:5px;width:21px;background:url(../Htmls/Images/rd2xy.png) no-repeat;}\r\n        .RightIconY {background-position:0 -285px;}\r\n        .RightIconN {background-position:0 -447px;}\r\n        .upImg {background-position:0 0px;margin:10px 5px 0 10px;padding-bottom:5px;height:100%;background-repeat:repeat-y;position:absolute;width:15px;}\r\n        .wd-text {border:1px #a1e0f3 solid;border-radius:6px 6px 6px 6px;width:500px;height:100px;display:inline-block;}\r\n        .wd-img {display:inline-block;margin-left:30px;padding-top:60px;height:90px;position:absolute;}\r\n        .wd-img img {border-radius:4px 4px 4px 4px;display:block;margin-bottom:10px;width:80px;height:90px;}\r\n        .wd-img img:hover {cursor:pointer;}\r\n        .wd-img button {border-radius:6px 6px 6px 6px;border:1px #a1e0f3 solid;}\r\n        .wd-img button:hover {cursor:pointer;}\r\n/*选择题*/\r\n.el-node {height:100%;}\r\n        dl {margin-bottom:10px;}\r\n        dt {display:block;margin-bottom:10px;width:100%;color:#636363;}\r\n        .yinyong3x {cursor:pointer;float:left;font-size:12px;height:15px;line-height:16px;margin-left:3px;margin-top:3px;overflow:hidden;padding-right:15px;}\r\n        .ggcyes {cursor:pointer;float:left;height:15px;line-height:0/227px;margin:5px 0 0 0;width:15px;}\r\n        .ggcside {clear:both;color:#333333;font-size:12px;line-height:25px;padding:0 0 0 25px;}\r\n        .ggcno {cursor:pointer;float:left;margin:5px 0 0 0;display:block;width:15px;height:15px;}\r\n        .ggcADiv {cursor:pointer;float:left;}\r\n        .ggcAyes {background:#ddd;border-radius:7px;line-height:15px;margin-top:6px;}\r\n        .ggcAno {border:1px #c8c8c8 solid;border-radius:7px;line-height:15px;margin-top:6px;}\r\n        .ggcAyes .ggcADiv,.ggcAno .ggcADiv {height:15px;margin-top:3px;width:15px;}\r\n        .ggcAside {color:#333333;font-size:12px;font-weight:bold;height:25px;line-height:26px;padding-left:15px;padding-bottom:15px;}\r\n        .ggcFyes {background-position:-172px -65px;border-radius:7px;float:left;height:15px;line-height:15px;margin-left:5px;margin-top:20px;padding:5px 25px;color:#555555;font-size:13px;font-weight:600;cursor:pointer;background-color:#ecab66;color:#fff;float:right;margin-right:90px;}\r\n        .ggcFno {background-position:-172px -65px;border:1px #c8c8c8 solid;border-radius:7px;float:left;height:100%;}\r\n        .ggcF {line-height:25px;overflow:hidden;}\r\n        /*ok*/\r\n        .exam-text {font-family:\'微软雅黑\';}\r\n        .exam-text .audioRead img {visibility:visible !important;opacity:100;}\r\n        #MyHtml {width:920px;}\r\n        .DopAnalysis {/*margin: 29px 0 0 0;*/}\r\n        /*.DopAnalysis {display: none;}*/\r\n        .ShowAnalysis {float: left;border: 1px #ffffff solid;border-radius: 8px;background-color: #ffffff;height:100%;width:190px;padding-left:10px;padding-top: 15px;}\r\n        .DopAnalysis p {margin:0px;font-size: 14px;color:#333;word-wrap:break-word;WORD-BREAK: break-all;}\r\n        .DopAnalysis dt {font-weight: bold;}\r\n        .DopAnalysis dd {padding: 10px 0px;}\r\n    </style>";
                // Opens the DWexamCenter, exam-content-wrap and examTopic containers that frame
                // the question, and each part below is appended in reading order.
                string Html = "" + style + "<div id=\"DWexamCenter\">\r\n<div id=\"exam-content-wrap\" style=\"width:100%;\r\n\">\r\n<div id=\"examTopic\" style=\"\r\nheight:100%;\r\n\">\r\n";
                // The header renders No inside the question label, followed by the stem text from
                // ProblemName, which is inserted as raw HTML without encoding.
                Html = Html + "    <div class=\"topic\">\r\n        第" + No.ToString() + "题<span> </span></div>\r\n        <div class=\"text\">\r\n            <img alt=\"\" src=\"\" class=\"pic\">\r\n            " + dr["ProblemName"].ToString() + "</div>";
                // Option markup comes from SplitChoice, and an exception raised there, such as
                // from a null Answer, ends in the catch below.
                Html = Html + "\r\n        </div>\r\n        <div class=\"contant\">\r\n            " + this.SplitChoice(dr, Answer) + "</div>";
                // Reference and AnswerContent are each emitted only when non-empty, and a DBNull
                // value converts to an empty string, so it is skipped too.
                Html = Html + "\r\n        " + (string.IsNullOrEmpty(dr["Reference"].ToString()) ? "" : ("<div class=\"RightIconN\">" + dr["Reference"] + "</div>"));
                Html = Html + "\r\n        " + (string.IsNullOrEmpty(dr["AnswerContent"].ToString()) ? "" : ("<div class=\"DopAnalysis\">" + dr["AnswerContent"] + "</div>\r\n"));
                Html = Html + "</div></div>";
                // Rewrites resource links to local file paths. The first pass matches
                // ServerInfo.IP directly followed by the course sign and a slash. The second
                // matches the site-relative form, so with Sign "abc" the text "/Course/abc/"
                // becomes BaseDirectory plus Course\abc\. Both passes run after all parts are
                // joined, so links inside the stem, choices, reference and analysis are covered.
                Html = Html.Replace(ServerInfo.IP + Common.CurrentCourse.Sign + "/", System.AppDomain.CurrentDomain.BaseDirectory + @"Course\" + Common.CurrentCourse.Sign + @"\");
                return Html.Replace("/Course/" + Common.CurrentCourse.Sign + "/", System.AppDomain.CurrentDomain.BaseDirectory + @"Course\" + Common.CurrentCourse.Sign + @"\");
            }
            catch (Exception)
            {
                // Any exception maps to an empty string, so an empty return means rendering
                // failed.
                return "";
            }
        }

        /// <summary>
        /// Returns the option list markup for one row. Choice holds options separated by "|-", and
        /// empty pieces are dropped, so "x|-|-y" yields two options labeled A and B. An option is
        /// marked selected when UserAnswer contains its letter anywhere, so "AC" marks A and C.
        /// </summary>
        public string SplitChoice(DataRow dr, string UserAnswer)
        {
            string[] choices = dr["Choice"].ToString().Split(new string[] { "|-" }, StringSplitOptions.RemoveEmptyEntries);
            string html = "";
            for (int i = 0; i < choices.Length; i++)
            {
                // CalssifyCode picks the marker class: O and T both use ggcyes, M uses ggcno, and
                // G uses ggcADiv ggcAyes. Any other code matches no branch, and the method returns
                // an empty string. The option text goes in as argument {2}, so braces inside it do
                // not disturb string.Format.
                if (dr["CalssifyCode"].ToString() == "O")
                {
                    html = html + string.Format("<dl><dt class=\"ggcyes\" " + (UserAnswer.Contains(this.SerChar[i].ToString()) ? "style=\"background-position:-172px -65px\"" : "") + "></dt><dd class=\"ggcside\"><span>{0}.</span> {2}</dd></dl>", this.SerChar[i], dr["ID"], choices[i]);
                }
                if (dr["CalssifyCode"].ToString() == "M")
                {
                    html = html + string.Format("<dl><dt class=\"ggcno\" " + (UserAnswer.Contains(this.SerChar[i].ToString()) ? "style=\"background-position:-172px -65px\"" : "") + "></dt><dd class=\"ggcside\"><span>{0}.</span> {2}</dd></dl>", this.SerChar[i], dr["ID"], choices[i]);
                }
                if (dr["CalssifyCode"].ToString() == "G")
                {
                    html = html + string.Format("<dl><dt class=\"ggcADiv ggcAyes\" " + (UserAnswer.Contains(this.SerChar[i].ToString()) ? "style=\"background-position:-172px -65px\"" : "") + "></dt><dd class=\"ggcside\"><span>{0}.</span> {2}</dd></dl>", this.SerChar[i], dr["ID"], choices[i]);
                }
                if (dr["CalssifyCode"].ToString() == "T")
                {
                    html = html + string.Format("<dl><dt class=\"ggcyes\" " + (UserAnswer.Contains(this.SerChar[i].ToString()) ? "style=\"background-position:-172px -65px\"" : "") + "></dt><dd class=\"ggcside\"><span>{0}.</span> {2}</dd></dl>", this.SerChar[i], dr["ID"], choices[i]);
                }
            }
            return html;
        }

        /// <summary>
        /// Lists a row's stem and lettered choices in exam-text markup with no selection state. It
        /// has no try/catch, so a missing column or more than 26 choices throws to the caller.
        /// Choices are split on "|-" the same way as in SplitChoice.
        /// </summary>
        public string GroupTitelChioce(DataRow dr)
        {
            string html = "<div class=\"exam-text\">\r\n                    <div class=\"contant\">\r\n                        <div class=\"text\">\r\n                            <span>" + dr["ProblemName"].ToString() + "</div>";
            string[] choices = dr["Choice"].ToString().Split(new string[] { "|-" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < choices.Length; i++)
            {
                // Choice text is appended as raw HTML, and position i gives the label letter.
                html = html + "<p><span>" + this.SerChar[i].ToString() + ".</span>" + choices[i] + "</p>";
            }
            return html;
        }
    }
}
