/*
 * Drives frmMain through the App helper as a user would: startup, the About and Options dialogs,
 * file selection, analysis, the list filters, choosing a table and exit. Checks rest on the dialog
 * texts App records, grid rows with their colours, and settings reread from disk.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dbAnalyst.Tests
{
    public class MainFormTests : TestBase
    {
        [Fact]
        public void StartShowsInstructionsSavedFileListAndAbout()
        {
            // Stored before the form exists, so startup must load it into the file list.
            AppSettings.Application_LastFiles = "saved.txt";
            using (App app = new App())
            {
                // The About box opens by itself at startup, and App's default answer closes it.
                Assert.Equal(new[] { "frmAbout" }, app.Dialogs);
                Assert.Equal("dbAnalyst(Text) 1.0", app.Form.Text);
                Assert.Contains("EXTRACT FILE FORMAT", app.Find<RichTextBox>("rtbInstructions").Text);
                Assert.Equal("saved.txt", app.Find<RichTextBox>("rtbFiles").Text);
                Assert.Equal("tpgSelectDbs", app.Find<TabControl>("tabMain").SelectedTab.Name);
            }
        }

        [Fact]
        public void HelpAboutShowsTitleAndClosesWithOK()
        {
            using (App app = new App())
            {
                string title = null;
                // This answer reads the title before clicking OK, so the second About entry comes
                // from the menu.
                app.Answer = f => { title = Find<Label>(f, "lblTitle").Text; Find<Button>(f, "btnOK").PerformClick(); };
                app.Menu("tsmiHelp", "tsmiHelpAbout");
                Assert.Equal(AppMain.AppTitle, title);
                Assert.Equal(new[] { "frmAbout", "frmAbout" }, app.Dialogs);
            }
        }

        [Fact]
        public void ToolsOptionsKeepsTheCompareUtilityOnOKOnly()
        {
            using (App app = new App())
            {
                app.Answer = f => { Find<TextBox>(f, "txtCompareUtility").Text = "/usr/bin/meld"; Find<Button>(f, "btnOK").PerformClick(); };
                app.Menu("tsmiTools", "tsmiToolsOptions");
                app.Answer = f => { Find<TextBox>(f, "txtCompareUtility").Text = "/usr/bin/other"; Find<Button>(f, "btnCancel").PerformClick(); };
                app.Menu("tsmiTools", "tsmiToolsOptions");
            }
            // Reloading from disk shows that OK wrote the first path to the settings file and
            // Cancel left it alone.
            AppSettings.Initialize();
            Assert.Equal("/usr/bin/meld", AppSettings.Application_CompareUtility);
        }

        [Fact]
        public void SelectFilesAppendsThePathsAndRemembersTheFolder()
        {
            string[] files = TwoDatabases();
            string other = System.IO.Directory.CreateDirectory(Path.Combine(Folder, "other")).FullName;
            // The dialog opens at this folder, so the typed bare names resolve inside it.
            AppSettings.Application_LastFileSelectionFolder = Folder;
            using (App app = new App())
            {
                // the dialog takes file names as the user types them; a bare name is taken from the folder it opened at
                string typed = "\"prod.txt\" \"test.txt\"";
                app.Answer = f => {
                    // The editable combo box takes the typed names and Open accepts them.
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = typed;
                    f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                };
                app.Click("btnSelectFiles");
                Assert.Equal(Folder, AppSettings.Application_LastFileSelectionFolder);
                typed = Extract("other/third.txt");
                app.Click("btnSelectFiles");
                // A full path into another folder moves the remembered folder there.
                Assert.Equal(other, AppSettings.Application_LastFileSelectionFolder);
                // Each selection is appended with a line break after every path, which leaves a
                // trailing empty line.
                Assert.Equal(new[] { files[0], files[1], typed, "" }, app.Find<RichTextBox>("rtbFiles").Lines);
            }
        }

        [Fact]
        public void StartAnalysisListsEachTableWithItsFlags()
        {
            string[] files = TwoDatabases();
            using (App app = new App())
            {
                // Blank lines and lines starting with // or -- are skipped, so only two files are
                // compared.
                app.Analyse(files[0], "", "// " + files[1], "-- a comment", files[1]);
                Assert.Equal("tpgColumns", app.Find<TabControl>("tabMain").SelectedTab.Name);
                // After type and name come the missing-table code p, the five column codes and
                // presence in each file. Red and Blue mark Customer's and Orders' differences, and
                // 0, the name of an unset colour, marks Same.
                Assert.Equal(new[] {
                    "Table|dbo.Customer||t|n|d|o|#|present|present Red",
                    "Table|dbo.Orders|p||||||present| Blue",
                    "Table|dbo.Same|||||||present|present 0" }, app.Rows("_dgvStructureResultsTables", 1));
            }
        }

        [Fact]
        public void StartAnalysisReportsBadInput()
        {
            string[] files = TwoDatabases();
            string bad = Extract("bad.txt", "TABLE dbo T Id int NULL NULL NO");
            File.AppendAllText(bad, "short\trecord\n");
            using (App app = new App())
            {
                // A list of only comment lines counts as no files; the three runs give the last
                // three dialog texts.
                app.Analyse("// nothing");
                app.Analyse(files[0], Path.Combine(Folder, "missing.txt"));
                app.Analyse(files[0], bad);
                Assert.Equal(new[] { "frmAbout", "At least one database file must be selected", "INVALID FILE: " + Path.Combine(Folder, "missing.txt"), "Invalid record (expected 14 fields): line 3" }, app.Dialogs);
            }
        }

        [Fact]
        public void FiltersReloadTheList()
        {
            using (App app = new App())
            {
                app.Analyse(TwoDatabases());
                app.Find<CheckBox>("chkColumnsIncludeViews").Checked = true;
                app.Find<CheckBox>("chkColumnsIncludeTables").Checked = false;
                Assert.Equal(new[] { "View|dbo.vCustomer" }, app.Rows("_dgvStructureResultsTables", 1).Select(r => r.Substring(0, r.IndexOf("||"))));
                app.Find<CheckBox>("chkColumnsIncludeTables").Checked = true;
                // With column differences only, Orders drops out because its difference is the
                // missing table, not a column.
                app.Find<CheckBox>("chkImportantDiffColumn").Checked = true;
                Assert.Equal(new[] { "dbo.Customer" }, app.Rows("_dgvStructureResultsTables", 2).Select(r => r.Split('|')[0]));
                // Counting the missing table as important turns Orders red while the list shows
                // every table again.
                app.Find<CheckBox>("chkImptDiffTableOrphan").Checked = true;
                app.Find<CheckBox>("chkImportantDiffColumn").Checked = false;
                Assert.Equal(new[] { "dbo.Customer Red", "dbo.Orders Red", "dbo.Same 0", "dbo.vCustomer 0" }, app.Rows("_dgvStructureResultsTables", 2).Select(r => r.Split('|')[0] + r.Substring(r.LastIndexOf(' '))));

                // The pattern matches names regardless of case, keeping dbo.Customer and dbo.Same.
                app.Find<TextBox>("txtFilterColumn").Text = "^DBO\\.(c|s)";
                app.Click("btnFilterColumn");
                Assert.Equal(new[] { "dbo.Customer", "dbo.Same" }, app.Rows("_dgvStructureResultsTables", 2).Select(r => r.Split('|')[0]));
                app.Find<TextBox>("txtFilterColumn").Text = "(";
                app.Click("btnFilterColumn");
                // An invalid pattern is refused with a dialog, and the list keeps its last
                // contents.
                Assert.StartsWith("Invalid Reqular Expression Pattern: (\n\n", app.Dialogs.Last());
                Assert.Equal(2, app.Rows("_dgvStructureResultsTables", 2).Count);
                // Changing any box reloads the list without a pattern filter but tries the typed
                // pattern again, hence a second dialog.
                app.Find<CheckBox>("chkImptDiffColumnDataType").Checked = false; // a box reloads with the refused pattern still typed
                Assert.Equal(4, app.Rows("_dgvStructureResultsTables", 2).Count);
                Assert.Equal(2, app.Dialogs.Count(d => d.StartsWith("Invalid Reqular Expression Pattern: (\n\n")));
                app.Click("btnFilterColumnClear");
                Assert.Equal(4, app.Rows("_dgvStructureResultsTables", 2).Count);
            }
        }

        [Fact]
        public void SelectingATableListsItsColumns()
        {
            using (App app = new App())
            {
                app.Analyse(TwoDatabases());
                DataGridView tables = Field<DataGridView>(app.Form, "_dgvStructureResultsTables");
                // Choosing a cell loads the columns a little later, so the loop is pumped before
                // checking.
                tables.CurrentCell = tables.Rows[0].Cells[2];
                Pump(600);
                Assert.Equal("TABLE: dbo.Customer", app.Find<Label>("lblColumnsDetailHeader").Text);
                // Each row shows the name and the five codes, then, per file, the position in
                // brackets and the definition, empty where the file lacks the column.
                Assert.Equal(new[] {
                    "Balance|t||d|||[#4] decimal(10,2)--NULL--0|[#4] float--NULL--1 Red",
                    "Code|||||#|[#3] char(5)--NULL--|[#2] char(5)--NULL-- Red",
                    "Email||||o|||[#5] varchar(100)--NULL-- Red",
                    "Id||||||[#1] int--NOT NULL--|[#1] int--NOT NULL-- 0",
                    "Name||n|||#|[#2] varchar(50)--NULL--|[#3] varchar(50)--NOT NULL-- Red" }, app.Rows("_dgvStructureResultsTableColumns", 0));
                app.Find<CheckBox>("chkImptDiffColumnColOrder").Checked = false;
                tables.CurrentCell = tables.Rows[0].Cells[2];
                Pump(600);
                app.Find<CheckBox>("chkImportantDiffColumn2").Checked = true;
                // Without order as important, Code's only difference no longer counts, so the
                // filtered list keeps Balance, Email and Name.
                Assert.Equal(new[] { "Balance Red", "Email Red", "Name Red" }, app.Rows("_dgvStructureResultsTableColumns", 0).Select(r => r.Split('|')[0] + r.Substring(r.LastIndexOf(' '))));
            }
        }

        [Fact]
        public void FileExitClosesAndSavesTheFileList()
        {
            using (App app = new App())
            {
                app.Find<RichTextBox>("rtbFiles").Text = "a.txt\nb.txt\n";
                app.Menu("tsmiFile", "tsmiFileExit");
                Assert.True(app.Form.IsDisposed || !app.Form.Visible);
            }
            AppSettings.Initialize();
            // The saved list drops the trailing line break of the text box.
            Assert.Equal("a.txt\nb.txt", AppSettings.Application_LastFiles);
        }
    }
}
