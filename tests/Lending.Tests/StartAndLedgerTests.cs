/*
 * Checks that opening a database path creates the file with its tables and keeps stored rows
 * across reopens. It also checks that the ledger lists cash-out, service-charge-plus-interest and
 * partial-payment rows with running balances, filtered by date range and by whether the client
 * exists. The Ledger helper drives Form2 through its date pickers and ledger button, then reads
 * the grid of the ledger form that the click opened. Each test gets its database from TestDb in a
 * fresh temporary folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lending1;
using Lending2;
using Xunit;

namespace Lending.Tests
{
    public class StartAndLedgerTests
    {
        [Fact]
        public void Start_CreatesTheDatabaseWithItsTablesWhenTheFileIsMissing()
        {
            string path = TestDb.NewPath();
            // NewPath creates the folder but not the file, so the file's absence shows that
            // OpenDatabase is what creates it.
            Assert.False(File.Exists(path));

            Datasource1 ds = Form2.OpenDatabase(path);

            Assert.True(File.Exists(path));
            // sqlite_sequence is left out because SQLite adds it on its own for AUTOINCREMENT
            // tables.
            Assert.Equal(13L, ds.ExecScalar("SELECT count(*) FROM sqlite_master WHERE type='table' AND name <> 'sqlite_sequence';"));
            ds.CloseDatabase();
            // a second start opens the same file and keeps what it holds
            ds = Form2.OpenDatabase(path);
            new Customer(ds).Create(DateTime.Today, new string[9], 0);
            ds.CloseDatabase();
            // A count of one after closing and reopening shows the second open kept the stored row
            // rather than rebuilding an empty database.
            Assert.Equal(1, new Customer(Form2.OpenDatabase(path)).CustCountx());
        }

        private static string[][] Ledger(Datasource1 ds, DateTime from, DateTime to)
        {
            using (Form2 start = new Form2(ds))
            {
                start.Show();
                TestDb.Find<DateTimePicker>(start, "dtpFrom").Value = from;
                TestDb.Find<DateTimePicker>(start, "dtpTo").Value = to;
                // The click opens a FormLedger, which OpenForm finds as the newest one in
                // Application.OpenForms.
                TestDb.Find<Button>(start, "btnLedger").PerformClick();
                using (FormLedger ledger = TestDb.OpenForm<FormLedger>())
                {
                    DataGridView grid = TestDb.Find<DataGridView>(ledger, "grdLedger");
                    string[][] rows = new string[grid.Rows.Count][];
                    for (int r = 0; r < rows.Length; r++)
                    {
                        rows[r] = new string[5];
                        // Only the first five columns are read, and Convert.ToString turns a null
                        // cell into an empty string.
                        for (int c = 0; c < 5; c++) rows[r][c] = Convert.ToString(grid[c, r].Value);
                    }
                    return rows;
                }
            }
        }

        [Fact]
        public void Ledger_ListsCashOutScInterestAndPartialWithAmountsAndBalances()
        {
            Datasource1 ds = TestDb.Create();
            int cust = TestDb.NewCustomer(ds, "Cruz");
            // totalDue = 5000 + 50.75 + 200 = 5250.75
            int item = TestDb.NewLoan(ds, cust, 5000, 50.75, 4, 30, new DateTime(2026, 3, 2));
            TestDb.Pay(ds, item, new DateTime(2026, 3, 10), 3, 1000.25);

            string[][] rows = Ledger(ds, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31));

            Assert.Equal(3, rows.Length);
            Assert.Equal(new[] { "Cash-out", new DateTime(2026, 3, 2).ToShortDateString(), "Cruz, Ana", "5, 000.00", "5, 000.00" }, rows[0]);
            // The SC / Interest amount is 50.75 + 5000 × 4 / 100 = 250.75, which raises the
            // running balance from 5,000.00 to 5,250.75.
            Assert.Equal(new[] { "SC / Interest", new DateTime(2026, 3, 2).ToShortDateString(), "Cruz, Ana", "250.75", "5, 250.75" }, rows[1]);
            // The partial lowers the balance: 5,250.75 − 1,000.25 = 4,250.50.
            Assert.Equal(new[] { "Partial", new DateTime(2026, 3, 10).ToShortDateString(), "Cruz, Ana", "1, 000.25", "4, 250.50" }, rows[2]);
        }

        [Fact]
        public void Ledger_LeavesOutPaymentsOutsideTheRangeOrWithNoClient()
        {
            Datasource1 ds = TestDb.Create();
            int item = TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Cruz"), 1000, 10, 5, 30, new DateTime(2026, 3, 2));
            // a cash-out on a loan whose customer 99 does not exist, before Cruz's partial
            TestDb.NewLoan(ds, 99, 500, 5, 5, 30, new DateTime(2026, 3, 20));
            TestDb.Pay(ds, item, new DateTime(2026, 4, 1), 3, 100);

            // Starting on Mar 3 drops the Mar 2 cash-out, ending on Mar 31 drops the Apr 1
            // partial, and the Mar 20 cash-out has no client, so no rows remain.
            string[][] rows = Ledger(ds, new DateTime(2026, 3, 3), new DateTime(2026, 3, 31));

            Assert.Empty(rows);
            // Moving the end to Apr 1 brings in the partial, so the end date counts as inside the
            // range.
            rows = Ledger(ds, new DateTime(2026, 3, 3), new DateTime(2026, 4, 1));
            Assert.Single(rows);
            Assert.Equal("Partial", rows[0][0]);
        }
    }
}
