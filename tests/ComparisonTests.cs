/*
 * Runs clsStructureComparison over extract files written by TestBase and checks what it builds:
 * table keys, column and table difference codes, stored definitions and datatype text. It also
 * covers the important and unimportant filters and a run through the frmCancelStructure progress
 * dialog to success, error and cancel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dbAnalyst.Tests
{
    public class ComparisonTests : TestBase
    {
        private clsStructureComparison Compare(params string[] files)
        {
            clsStructureComparison comparison = new clsStructureComparison();
            comparison.Files.AddRange(files);
            // A no-op handler is attached because no progress dialog listens on this path.
            comparison.UpdateUIStatistics += delegate { };
            comparison.Execute();
            return comparison;
        }

        private static string Flags(clsColumn c)
        {
            // Codes join in the fixed order t, n, d, o, #, so n# means nullability and position
            // both differ.
            return c.MatchAnyMismatchDatatype + c.MatchAnyMismatchNullable + c.MatchAnyMismatchDefault + c.MatchAnyOrphan + c.MatchAnyMisalign;
        }

        [Fact]
        public void EachDifferenceSetsItsFlag()
        {
            clsStructureComparison comparison = Compare(TwoDatabases());
            Assert.Equal(CompareStatusEnum.Succeeded, comparison.Status);
            // Keys are lower-cased and prefixed by table type, so the second file's DBO.CUSTOMER
            // joins the first file's dbo.Customer.
            Assert.Equal(new[] { "T.dbo.customer", "T.dbo.orders", "T.dbo.same", "V.dbo.vcustomer" }, comparison.Tables.Keys);
            clsTable customer = comparison.Tables["T.dbo.customer"];
            // Positions follow each table's line order: Code is 3rd and 2nd and Name 2nd and 3rd,
            // so both get #. Email exists only in the second file, which makes it an orphan.
            Assert.Equal(new[] { "Balance:td", "Code:#", "Email:o", "Id:", "Name:n#" }, customer.Columns.Values.Select(c => c.Name + ":" + Flags(c)));
            // The table-level codes gather those of its columns; the first part is empty because
            // Customer is in both files.
            Assert.Equal("|t|n|d|o|#", string.Join("|", customer.AnyOrphanTable, customer.MatchAnyMismatchDatatype, customer.MatchAnyMismatchNullable, customer.MatchAnyMismatchDefault, customer.MatchAnyOrphan, customer.MatchAnyMisalign));
            clsTable orders = comparison.Tables["T.dbo.orders"];
            Assert.Equal(new[] { true, false }, orders.IsPresent);
            // p marks a table missing from some file, while o stays empty because Orders' column
            // is present wherever the table is.
            Assert.Equal("p", orders.AnyOrphanTable + orders.MatchAnyOrphan);
            // The definition joins datatype, nullability and default with --; the empty first slot
            // marks the file without the column.
            Assert.Equal(new[] { string.Empty, "varchar(100)--NULL--" }, customer.Columns["email"].Definition);
            Assert.Equal(new[] { "<none>", "<none>" }, customer.Columns["email"].Default.Skip(1).Concat(customer.Columns["code"].Default.Take(1)));
        }

        [Fact]
        public void DatatypeDefinitionFollowsTheTypeFamily()
        {
            // Extract fills every row with precision 10, scale 2 and datetime precision 6, and
            // length 20 here, so the expected text shows which of these each type family appends.
            clsStructureComparison comparison = Compare(Extract("types.txt",
                "TABLE s t a VARCHAR 20 NULL YES",
                "TABLE s t b integer 20 NULL YES",
                "TABLE s t c NUMBER 20 NULL YES",
                "TABLE s t d float8 20 NULL YES",
                "TABLE s t e timestamp_ntz 20 NULL YES",
                "TABLE s t f geography 20 NULL YES"));
            Assert.Equal(new[] { "VARCHAR(20)", "integer", "NUMBER(10,2)", "float8", "timestamp_ntz(6)", "geography" },
                comparison.Tables["T.s.t"].Columns.Values.Select(c => c.Datatype[0]));
        }

        [Fact]
        public void ImportantAndUnimportantFollowTheBoxes()
        {
            clsStructureComparison comparison = Compare(TwoDatabases());
            clsTable orders = comparison.Tables["T.dbo.orders"];
            clsTable same = comparison.Tables["T.dbo.same"];
            clsColumn email = comparison.Tables["T.dbo.customer"].Columns["email"];
            // Table-level methods take a sixth, leading flag. Orders differs only by being absent
            // from a file, so only that flag makes it important.
            Assert.True(orders.IsImportantDifference(true, false, false, false, false, false));
            Assert.False(orders.IsImportantDifference(false, true, true, true, true, true));
            Assert.True(orders.IsUnimportantDifference(false, true, true, true, true, true));
            Assert.True(email.IsImportantDifference(false, false, false, true, false));
            Assert.False(email.IsImportantDifference(true, true, true, false, true));
            Assert.True(email.IsUnimportantDifference(true, true, true, false, true));
            Assert.False(email.IsUnimportantDifference(false, false, false, true, false));
            Assert.False(same.IsImportantDifference(true, true, true, true, true, true) || same.IsUnimportantDifference(true, true, true, true, true, true));
        }

        [Fact]
        public void ProgressDialogRunsTheComparisonToItsEnd()
        {
            string[] files = TwoDatabases();
            string bad = Extract("bad.txt", "TABLE dbo T Id int NULL NULL NO");
            System.IO.File.AppendAllText(bad, "too\tfew\n");

            clsStructureComparison done = new clsStructureComparison();
            done.Files.AddRange(files);
            using (frmCancelStructure frm = new frmCancelStructure(done))
            {
                frm.ShowDialog();
                Assert.Equal("2 of 2 files read, 4 tables and views found", frm.Controls["lblProgress"].Text);
            }
            Assert.Equal(CompareStatusEnum.Succeeded, done.Status);

            clsStructureComparison failed = new clsStructureComparison();
            failed.Files.AddRange(new[] { files[0], bad, files[1] });
            using (frmCancelStructure frm = new frmCancelStructure(failed)) { frm.ShowDialog(); }
            Assert.True(failed.IsError);
            Assert.Equal("Invalid record (expected 14 fields): line 3", failed.ErrorMessage);

            clsStructureComparison canceled = new clsStructureComparison();
            canceled.Files.AddRange(files);
            // Clicking Cancel at the first progress update stops the run before the second file
            // adds anything, so no table is marked present in it.
            canceled.UpdateUIStatistics += delegate { ((Button)Application.OpenForms.OfType<frmCancelStructure>().Single().Controls["btnCancel"]).PerformClick(); };
            using (frmCancelStructure frm = new frmCancelStructure(canceled)) { frm.ShowDialog(); }
            Assert.True(canceled.IsCanceled);
            Assert.Equal(new[] { true }, canceled.Tables.Values.Select(t => t.IsPresent[1]).Distinct().Select(p => !p));
        }
    }
}
