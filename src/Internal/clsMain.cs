/*
 * Program start. Main installs a handler for exceptions on the UI thread and creates the main
 * form. It stores the form in both clsMain.frmMain and AppMain.AppForm, where the message box
 * helpers and the compare launcher read it, and then runs the message loop until the form closes.
 */
namespace dbAnalyst
{
    using System;
    using System.Windows.Forms;
    using System.Threading;

    public static class clsMain
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(HandleAppThreadException);
            System.Windows.Forms.Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
            System.Windows.Forms.Application.EnableVisualStyles();
            frmMain = new frmMain();
            AppMain.AppForm = frmMain;
            System.Windows.Forms.Application.Run(frmMain);
        }

        public static frmMain frmMain;

        /// <summary>
        /// Once the form exists, the error appears in the form-owned box with the application
        /// title. Before that, an ownerless box is used, captioned with the title followed by
        /// Error.
        /// </summary>
        private static void HandleAppThreadException(object sender, ThreadExceptionEventArgs eargs) 
        {
            if (frmMain != null)
            {
                dbAnalyst.AppUtility.AppMessageBoxError(eargs.Exception.Message);
            }
            else
            {
                MessageBox.Show(eargs.Exception.Message, string.Format("{0} Error", AppMain.AppTitle), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
