/*
 * Gives every test its own temporary folder for settings and extract files, plus helpers to write
 * extracts, pump the message loop and reach controls or private fields. App shows frmMain and
 * answers each dialog it opens from a timer. Tests run one at a time, as the assembly attribute
 * sets, since AppSettings and the form references App sets are static.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dbAnalyst.Tests
{
    // Each test keeps its settings and extract files in a folder of its own
    public abstract class TestBase : IDisposable
    {
        /// <summary>
        /// A new Guid per instance gives each test a folder of its own, as xUnit builds a fresh
        /// class instance for each test.
        /// </summary>
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "dbAnalyst.Tests", Guid.NewGuid().ToString("N"));

        protected TestBase()
        {
            Directory.CreateDirectory(Folder);
            // Pointing XDG_CONFIG_HOME at the folder puts settings.xml there on platforms where
            // the application-data folder follows that variable, so Initialize starts from an
            // empty set.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            AppSettings.Initialize();
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }

        // An extract file: each line is "type schema table column datatype length default nullable", NULL for empty
        protected string Extract(string name, params string[] lines)
        {
            string path = Path.Combine(Folder, name);
            // Each line splits on spaces into eight fields for type, schema, table, column,
            // datatype, character length, default and nullability. Catalog, position 0, precision
            // 10, scale 2 and datetime precision 6 are fixed, giving the header's 14 fields.
            File.WriteAllLines(path, new[] { "EXTRACT_TS\tTABLE_CATALOG\tTABLE_TYPE\tTABLE_SCHEMA\tTABLE_NAME\tCOLUMN_ORDINAL_POSITION\tCOLUMN_NAME\tCOLUMN_DATATYPE\tCOLUMN_CHARACTER_MAX_LENGTH\tCOLUMN_NUMERIC_PRECISION\tCOLUMN_NUMERIC_SCALE\tCOLUMN_DATETIME_PRECISION\tCOLUMN_DEFAULT\tCOLUMN_IS_NULLABLE" }
                .Concat(lines.Select(l => l.Split(' ')).Select(f => string.Join("\t", "2026-01-01", "db", f[0], f[1], f[2], "0", f[3], f[4], f[5], "10", "2", "6", f[6], f[7]))));
            return path;
        }

        // Two databases: Customer differs in every column rule, Orders is missing from the second, Same and the view agree
        protected string[] TwoDatabases()
        {
            return new[] {
                Extract("prod.txt",
                    "TABLE dbo Customer Id int NULL NULL NO",
                    "TABLE dbo Customer Name varchar 50 NULL YES",
                    "TABLE dbo Customer Code char 5 NULL YES",
                    "TABLE dbo Customer Balance decimal NULL 0 YES",
                    "TABLE dbo Orders Id int NULL NULL NO",
                    "TABLE dbo Same Id int NULL NULL NO",
                    "VIEW dbo vCustomer Id int NULL NULL NO"),
                Extract("test.txt",
                    "TABLE DBO CUSTOMER ID int NULL NULL NO",
                    "TABLE DBO CUSTOMER Code char 5 NULL YES",
                    "TABLE DBO CUSTOMER Name varchar 50 NULL NO",
                    "TABLE DBO CUSTOMER Balance float NULL 1 YES",
                    "TABLE DBO CUSTOMER Email varchar 100 NULL YES",
                    "TABLE dbo Same Id int NULL NULL NO",
                    "VIEW dbo vCustomer Id int NULL NULL NO") };
        }

        // Runs the message loop for a while, as the waiting user would
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                // DoEvents lets timers, dialog answers and delayed grid updates run on this
                // thread.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single fails unless exactly one control in the tree has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name, which reaches grids the tests cannot find by
            // control name.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }

    // The main window as clsMain.Main starts it; each dialog it opens is recorded, then answered by the test or closed
    public sealed class App : IDisposable
    {
        public readonly frmMain Form = new frmMain();
        public readonly List<string> Dialogs = new List<string>();
        public Action<Form> Answer = f => f.Close();
        private readonly Timer _timer = new Timer();

        public App()
        {
            // Setting the static form references makes code going through clsMain and AppMain
            // reach this form.
            clsMain.frmMain = Form;
            AppMain.AppForm = Form;
            _timer.Interval = 20;
            _timer.Tick += delegate {
                // Every 20 ms, each visible form other than the main window and the progress
                // dialog is recorded and answered; the list is copied first because answering can
                // close forms. A form with a msgbox_text field is recorded by that text, any other
                // by its type name.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form && !(f is frmCancelStructure) && f.Visible).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Dialogs.Add(text == null ? f.GetType().Name : (string)text.GetValue(f));
                    Answer(f);
                }
            };
            _timer.Start();
            Form.Show();
            // Waiting half a second lets the About box opened at startup be recorded before a test
            // goes on.
            TestBase.Pump(500);
        }

        public T Find<T>(string name) where T : Control { return TestBase.Find<T>(Form, name); }

        public void Click(string name) { Find<Button>(name).PerformClick(); }

        public void Menu(string menu, string item)
        {
            ((ToolStripMenuItem)Find<MenuStrip>("mnuApp").Items[menu]).DropDownItems[item].PerformClick();
        }

        public void Analyse(params string[] files)
        {
            Find<RichTextBox>("rtbFiles").Text = string.Join("\n", files);
            Click("btnStart");
        }

        // The rows of a results grid as shown: cells after the first joined by '|', then the row's colour
        public List<string> Rows(string grid, int firstCell)
        {
            return TestBase.Field<sbDataGridView>(Form, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(firstCell).Select(c => c.Value.ToString())) + " " + r.DefaultCellStyle.ForeColor.Name).ToList();
        }

        public void Dispose()
        {
            // Disposing the timer first ends the ticks before the form is disposed.
            _timer.Dispose();
            Form.Dispose();
        }
    }
}
