/*
 * Static helpers for the user interface and for outside programs. Each caption-less message box
 * overload forwards to its caption overload with AppMain.AppTitle, and every box is owned by the
 * main form. Processes can be started either through the Windows shell or directly.
 * CompareTextFiles checks the configured compare program and launches it through StartProcess.
 * ConformString hands SQL text to clsSQLStatement for its one-clause-per-line layout, and
 * xConformString does a simpler line-based version of the same job.
 */
namespace dbAnalyst
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Data.OleDb;
    using System.IO;
    using System.Diagnostics;

    class AppUtility
    {


        /// <summary>
        /// Yes is the default button, so pressing Enter answers Yes.
        /// </summary>
        public static DialogResult AppMessageBoxQuestion_YES_No(string text)
        {
            return AppMessageBoxQuestion_YES_No(text, AppMain.AppTitle);
        }
        public static DialogResult AppMessageBoxQuestion_YES_No(string text, string caption)
        {
            // The owner is clsMain.frmMain, so the box is modal to the main window; that field is
            // set only once Main has created the form.
            return MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Same as the Yes-default version, but No is the default button, so pressing Enter answers
        /// No.
        /// </summary>
        public static DialogResult AppMessageBoxQuestion_yes_NO(string text)
        {
            return AppMessageBoxQuestion_yes_NO(text, AppMain.AppTitle);
        }
        public static DialogResult AppMessageBoxQuestion_yes_NO(string text, string caption)
        {
            return MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// The info, warning and error boxes below differ only in their icon.
        /// </summary>
        public static void AppMessageBoxInfo(string text)
        {
            AppMessageBoxInfo(text, AppMain.AppTitle);
        }
        public static void AppMessageBoxInfo(string text, string caption)
        {
            MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void AppMessageBoxWarning(string text)
        {
            AppMessageBoxWarning(text, AppMain.AppTitle);
        }
        public static void AppMessageBoxWarning(string text, string caption)
        {
            MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void AppMessageBoxError(string text)
        {
            AppMessageBoxError(text, AppMain.AppTitle);
        }
        public static void AppMessageBoxError(string text, string caption)
        {
            MessageBox.Show(clsMain.frmMain, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Opens the target through the Windows shell, so a document or URL opens in the program
        /// associated with it.
        /// </summary>
        public static void ShellExecute(string FileName)
        {

            Process proc = new Process();
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.FileName = FileName;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

            proc.Start();
        }
        /// <summary>
        /// Starts an executable directly with no shell lookup, so FileName must be a program path
        /// and not a document. Dispose frees only this Process handle; the started program keeps
        /// running.
        /// </summary>
        public static void StartProcess(string ExeFileName)
        {
            Process proc = new Process();
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.FileName = ExeFileName;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            proc.StartInfo.RedirectStandardOutput = false; // nothing reads the output: a full pipe would block the started program
            proc.Start();
            proc.Dispose();
        }
        /// <summary>
        /// Same as above, with the argument string passed to the program unchanged.
        /// </summary>
        public static void StartProcess(string ExeFileName, string Arguments)
        {
            Process proc = new Process();
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.FileName = ExeFileName;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            proc.StartInfo.Arguments = Arguments;
            proc.StartInfo.RedirectStandardOutput = false; // nothing reads the output: a full pipe would block the started program
            proc.Start();
            proc.Dispose();
        }

        public static void CompareTextFiles(string leftFileName, string rightFileName)
        {
            // When the configured compare program is not found, the user is told and the options
            // dialog opens so a path can be set.
            if (!System.IO.File.Exists(AppSettings.Application_CompareUtility))
            {
                dbAnalyst.AppUtility.AppMessageBoxInfo("External text compare utility has not been defined.\n\n Please identify an external text compare utility such as Beyond Compare.");
                AppMain.AppForm.usrShowToolsOptionsDialog();
            }

            // Checked again because the dialog may leave the setting unchanged; without a valid
            // path nothing is started.
            if (!System.IO.File.Exists(AppSettings.Application_CompareUtility))
                return;

            // Each path is wrapped in double quotes, so a file name containing spaces still
            // arrives as one argument.
            dbAnalyst.AppUtility.StartProcess(AppSettings.Application_CompareUtility, string.Format("\"{0}\" \"{1}\"", leftFileName, rightFileName));
        }

        /// <summary>
        /// An unclosed quote or bracket in s makes the clsSQLStatement constructor throw, and that
        /// exception reaches the caller.
        /// </summary>
        public static string ConformString(string s)
        {
            clsSQLStatement ss = new clsSQLStatement(s);

            return ss.ConformedSQL;
        }

        /// <summary>
        /// Removes -- comments line by line, trims and lowercases each line, and joins the lines
        /// with spaces. It then drops square brackets and puts commas and clause keywords on their
        /// own lines. Trace: "SELECT a , b FROM t" becomes "select\na\n,b\nfrom\nt " with one
        /// trailing space.
        /// </summary>
        public static string xConformString(string s)
        {
            StringBuilder sb = new StringBuilder();
            using (System.IO.StringReader reader = new StringReader(s))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Text from the first -- on each line onward is treated as a comment and
                    // dropped.
                    int ci = line.IndexOf("--");
                    if (ci >= 0)
                    {
                        line = line.Substring(0, ci);
                    }
                    line = line.Trim();
                    if (line.Length > 0)
                    {
                        sb.Append(line.ToLower());
                        sb.Append(' ');
                    }
                }
            }
            sb = sb.Replace('\t', ' ').Replace("[", string.Empty).Replace("]", string.Empty);
            // One Replace pass only halves a run of spaces (four become two), so it repeats until
            // no double space is left.
            while (sb.ToString().Contains("  "))
                sb = sb.Replace("  ", " ");
            // Commas are first stripped of the spaces around them and then moved to the start of a
            // new line, which gives the leading-comma style.
            sb = sb.Replace(" ,", ",");
            sb = sb.Replace(", ", ",");
            sb = sb.Replace(",", "\n,");
            // Each keyword is split from the text after it and from the text before it. "group by"
            // and "order by" match only with exactly one space between the words, and the space
            // collapse above makes sure of that.
            sb = sb.Replace("select ", "select\n");
            sb = sb.Replace(" select", "\nselect");
            sb = sb.Replace("from ", "from\n");
            sb = sb.Replace(" from", "\nfrom");
            sb = sb.Replace("where ", "where\n");
            sb = sb.Replace(" where", "\nwhere");
            sb = sb.Replace("having ", "having\n");
            sb = sb.Replace(" having", "\nhaving");
            sb = sb.Replace("group by ", "group by\n");
            sb = sb.Replace(" group by", "\ngroup by");
            sb = sb.Replace("order by ", "order by\n");
            sb = sb.Replace(" order by", "\norder by");

            return sb.ToString();
        }
    }
}
