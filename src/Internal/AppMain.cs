/*
 * Holds the application title text and a shared reference to the main form.
 */
namespace dbAnalyst
{
    class AppMain
    {

        public const string AppTitle = "dbAnalyst(Text) 1.0";
        public static frmMain AppForm;
    }
}
