/*
 * Drives the customer screen end to end against a test database: each test seeds rows through
 * TestDb, queues a handler for each dialog a button will open, clicks the button, then checks both
 * the tables and the grids the screen shows. Answer is called before the Click that opens its
 * dialog in every test, and a handler may queue another Answer for a box raised by its own button.
 * Choose loads a customer first in every test that uses a loan button. xUnit builds a new instance
 * for each test, so the database and the screen are not shared between tests.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lending1;
using ui;
using Xunit;

namespace Lending.Tests
{
    /// <summary>
    /// Each button of the customer screen, used through its dialogs as a user would.
    /// </summary>
    public class CustomerScreenTests : IDisposable
    {
        /// <summary>
        /// Created per test instance, so every test starts on a database of its own.
        /// </summary>
        private readonly Datasource1 ds = TestDb.Create();
        private readonly FormCustomer screen;

        public CustomerScreenTests()
        {
            screen = new FormCustomer(ds);
            // Shown so the screen's controls are visible, since PerformClick on a button that
            // cannot be selected raises no Click.
            screen.Show();
        }

        public void Dispose()
        {
            screen.Dispose();
        }

        /// <summary>
        /// The chosen customer's loan grid; the tests read column 1 as transaction date, 3 as total
        /// due, 5 as balance, 6 as status and 7 as item id.
        /// </summary>
        private DataGridView Loans
        {
            get { return TestDb.Find<DataGridView>(screen, "grdTransaction"); }
        }

        private static void Type(Control form, string name, string text)
        {
            TestDb.Find<TextBox>(form, name).Text = text;
        }

        // picks the customer through FormCustomers, as the Customer button does
        private void Choose(string lastname)
        {
            TestDb.Answer<FormCustomers>(f =>
            {
                DataGridView grid = TestDb.Find<DataGridView>(f, "grdCustomer");
                foreach (DataGridViewRow row in grid.Rows)
                    if (Convert.ToString(row.Cells[1].Value) == lastname) grid.CurrentCell = row.Cells[1];
                TestDb.Find<Button>(f, "btnSelect").PerformClick();
            });
            TestDb.Click(screen, "btnCustomer");
        }

        private object Scalar(string sql)
        {
            return ds.ExecScalar(sql);
        }

        [Fact]
        public void NewCustomer_IsSavedThenListedChosenAndEdited_AndOverdueLoansTurnExpired()
        {
            TestDb.Answer<FormCustomerNew>(f =>
            {
                Type(f, "txtFirstname", "Ben");
                Type(f, "txtLastname", "Reyes");
                Type(f, "txtAddress1", "12 Main St");
                TestDb.Find<Button>(f, "btnSave").PerformClick();
            });
            TestDb.Click(screen, "btnCustomerNew");
            // The new customer's id is read back from the Customer table by last name so a loan
            // can be seeded for it.
            int cust = Convert.ToInt32(Scalar("SELECT id FROM Customer WHERE lastname='Reyes';"));
            // Dated 60 days back with a 30-day period, so the loan is already past due before the
            // customer is chosen.
            TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, DateTime.Today.AddDays(-60));
            // A second customer, so the picker has to choose by name and the final count is 2.
            TestDb.NewCustomer(ds, "Other");

            Choose("Reyes");

            Assert.Equal("Reyes, Ben", TestDb.Find<Label>(screen, "lblCustomer").Text);
            Assert.Equal("12 Main St", TestDb.Find<DataGridView>(screen, "grdDetail1")[1, 2].Value);
            // Choosing the customer is enough to show the overdue loan as Expired; no other step
            // in this test sets it.
            Assert.Equal("Expired", Loans[6, 0].Value);

            TestDb.Answer<FormCustomerNew>(f =>
            {
                // The edit dialog opens filled with the stored first name; only the phone is
                // changed.
                Assert.Equal("Ben", TestDb.Find<TextBox>(f, "txtFirstname").Text);
                Type(f, "txtPhone", "555-0101");
                TestDb.Find<Button>(f, "btnSave").PerformClick();
            });
            TestDb.Click(screen, "btnEdit");
            Assert.Equal("555-0101", TestDb.Find<DataGridView>(screen, "grdDetail1")[1, 1].Value);
            // Editing updates the row in place: still two customers, not three.
            Assert.Equal(2, new Customer(ds).CustCountx());
        }

        [Fact]
        public void Loans_AreListedNewestTransactionDateFirst()
        {
            int cust = TestDb.NewCustomer(ds, "Reyes");
            // Created first but dated later, yet it heads the list, so the order follows the
            // transaction date and not insertion.
            int march = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, new DateTime(2026, 3, 5));
            TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, new DateTime(2026, 1, 20));
            Choose("Reyes");
            Assert.Equal(march, Convert.ToInt32(Loans[7, 0].Value));
            // Compared through FormattedValue, as the grid shows the date in the "dd - MMM  yyyy"
            // pattern.
            Assert.Equal(new DateTime(2026, 3, 5).ToString("dd - MMM  yyyy"), Loans[1, 0].FormattedValue);
        }

        [Fact]
        public void CustomerList_ClosedWithoutAChoice_LeavesTheScreenEmpty()
        {
            TestDb.NewCustomer(ds, "Reyes");
            // An empty handler closes the picker with no selection, so the label stays empty.
            TestDb.Answer<FormCustomers>(f => { });
            TestDb.Click(screen, "btnCustomer");
            Assert.Equal("", TestDb.Find<Label>(screen, "lblCustomer").Text);
        }

        [Fact]
        public void NewCustomer_PastTwentyCustomers_IsRefused()
        {
            // 21 customers are stored before the save is tried.
            for (int i = 0; i < 21; i++) TestDb.NewCustomer(ds, "C" + i);
            string message = null;
            TestDb.Answer<FormCustomerNew>(f =>
            {
                Type(f, "txtFirstname", "Ben");
                // Queued inside the handler before Save, so the message box raised by Save is
                // caught and its caption lands in message.
                TestDb.Answer<Form>(box => message = box.Text);
                TestDb.Find<Button>(f, "btnSave").PerformClick();
            });
            TestDb.Click(screen, "btnCustomerNew");
            Assert.Equal("Customer Limit", message);
            // Still 21: the refused save writes no row.
            Assert.Equal(21, new Customer(ds).CustCountx());
        }

        [Fact]
        public void NewLoan_FromTheLoanDialog_IsSavedAsAPendingRow()
        {
            TestDb.NewCustomer(ds, "Reyes");
            Choose("Reyes");
            TestDb.Answer<FormLoanItem>(f =>
            {
                Type(f, "txtName", "Watch");
                Type(f, "txtDescription", "Steel");
                Type(f, "txtLoan", "2000");
                Type(f, "txtServiceCharge", "20.50");
                Type(f, "txtRate", "3");
                Type(f, "txtPeriod", "30");
                // Interest is 3 percent of 2000 = 60.00, and total due is 2000 + 20.50 + 60 =
                // 2080.50, shown with a comma and space between thousands.
                Assert.Equal("60.00", TestDb.Find<TextBox>(f, "txtInterest").Text);
                Assert.Equal("2, 080.50", TestDb.Find<TextBox>(f, "txtTotalDue").Text);
                TestDb.Find<Button>(f, "btnOK").PerformClick();
            });
            TestDb.Click(screen, "btnNewLoan");

            DataTable t = ds.GetData("SELECT name, description, loan, serviceCharge, intRate, interest, totalDue, status, Loan.period, Loan.loanDate FROM Item, Loan WHERE Loan.id = Item.loanId;");
            // Stored values come back as text with trailing zeros dropped ("20.5", "60"), and
            // loanDate stays null: a new loan is Pending until it is cashed out.
            Assert.Equal(new object[] { "Watch", "Steel", "2000", "20.5", "3", "60", "2080.5", "Pending", "30", DBNull.Value }, t.Rows[0].ItemArray);
            Assert.Equal("Pending", Loans[6, 0].Value);
            Assert.Equal("2, 080.50", Loans[3, 0].Value);
        }

        [Fact]
        public void LoanDialog_LeavesDataNullForAnEmptyLoanAmount()
        {
            using (FormLoanItem f = new FormLoanItem())
            {
                f.Show();
                Type(f, "txtName", "Watch");
                Type(f, "txtPeriod", "30");
                TestDb.Find<Button>(f, "btnOK").PerformClick();
                // With no loan amount, OK leaves data null and keeps the dialog open.
                Assert.Null(f.data);
                Assert.True(f.Visible);
            }
        }

        [Fact]
        public void CashOut_SetsLoanDateActiveAndAPaymentOfTheLoanAmount()
        {
            // No loan date is given, so this loan starts Pending, like one made through the
            // dialog.
            int item = TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Reyes"), 1500, 15, 4, 30);
            Choose("Reyes");
            DateTime day = new DateTime(2026, 6, 1);
            TestDb.Answer<FormPaymentCashOut>(f =>
            {
                Assert.Equal("1, 500.00", TestDb.Find<TextBox>(f, "txtLoan").Text);
                TestDb.Find<DateTimePicker>(f, "dtpDate").Value = day;
                TestDb.Find<Button>(f, "btnOK").PerformClick();
            });
            TestDb.Click(screen, "btnCashOut");

            Assert.Equal(day, Convert.ToDateTime(Scalar("SELECT loanDate FROM Loan;")));
            Assert.Equal("Active", Scalar("SELECT status FROM Item;"));
            // Cash-out writes a payment of type 0 for the full loan amount, here 1500.
            Assert.Equal(new object[] { item.ToString(), "0", "1500" }, ds.GetData("SELECT itemId, trxType, amount FROM Payment;").Rows[0].ItemArray);
            Assert.Equal("Active", Loans[6, 0].Value);
        }

        [Fact]
        public void CheckOut_PaysTheWholeDueAndMarksCheckedOut()
        {
            TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Reyes"), 1000, 10, 5, 30, DateTime.Today);
            Choose("Reyes");
            // OK with the amount left untouched pays the whole due.
            TestDb.Answer<FormPayment1>(f => TestDb.Find<Button>(f, "btnOK").PerformClick());
            TestDb.Click(screen, "btnCheckOut");

            Assert.Equal("Checked - Out", Scalar("SELECT status FROM Item;"));
            // Type 1 for 1060 = 1000 + 10 service charge + 5 percent of 1000; the trxType > 0
            // filter leaves out rows of type 0, the type cash-out writes.
            Assert.Equal(new object[] { "1", "1060" }, ds.GetData("SELECT trxType, amount FROM Payment WHERE trxType > 0;").Rows[0].ItemArray);
            Assert.Equal("0.00", Loans[5, 0].Value);
            Assert.Equal("1, 060.00", TestDb.Find<DataGridView>(screen, "grdDetail1")[1, 8].Value);
        }

        [Fact]
        public void Partial_RecordsTheAmountAndLowersTheDue_NonNumericRecordsNothing()
        {
            TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Reyes"), 1000, 10, 5, 30, DateTime.Today);
            Choose("Reyes");
            TestDb.Answer<FormPayment1>(f =>
            {
                // A non-numeric amount records no payment; count(*) comes back as a long, hence
                // 0L.
                Type(f, "txtAmount", "abc");
                TestDb.Find<Button>(f, "btnOK").PerformClick();
            });
            TestDb.Click(screen, "btnPartial");
            Assert.Equal(0L, Scalar("SELECT count(*) FROM Payment WHERE trxType > 0;"));

            TestDb.Answer<FormPayment1>(f =>
            {
                Type(f, "txtAmount", "300.25");
                TestDb.Find<Button>(f, "btnOK").PerformClick();
            });
            TestDb.Click(screen, "btnPartial");

            Assert.Equal(new object[] { "3", "300.25" }, ds.GetData("SELECT trxType, amount FROM Payment WHERE trxType > 0;").Rows[0].ItemArray);
            Assert.Equal("Active", Scalar("SELECT status FROM Item;"));
            // Balance 1060 - 300.25 = 759.75, and the status stays Active.
            Assert.Equal("759.75", Loans[5, 0].Value);
        }

        [Fact]
        public void Extension_GrowsThePeriodAndMarksExtended()
        {
            TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Reyes"), 1000, 10, 5, 30, DateTime.Today);
            Choose("Reyes");
            TestDb.Answer<FormExtend>(f =>
            {
                // 15 days on a 30-day period give 45; the payment dialog then opens for the
                // extension, whose payment is recorded as type 2.
                TestDb.Find<NumericUpDown>(f, "nudDays").Value = 15;
                TestDb.Find<Button>(f, "btnOK").PerformClick();
            });
            TestDb.Answer<FormPayment1>(f =>
            {
                Type(f, "txtAmount", "50");
                TestDb.Find<Button>(f, "btnOK").PerformClick();
            });
            TestDb.Click(screen, "btnExtend");

            Assert.Equal("45", Convert.ToString(Scalar("SELECT period FROM Loan;")));
            Assert.Equal("Extended", Scalar("SELECT status FROM Item;"));
            Assert.Equal("2", Convert.ToString(Scalar("SELECT trxType FROM Payment WHERE amount = 50;")));
            Assert.Equal("Extended", Loans[6, 0].Value);
        }

        [Fact]
        public void Ticket_PrintsOnePage()
        {
            TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Reyes", "12 Main St"), 1000, 10, 5, 30, DateTime.Today);
            Choose("Reyes");
            int pages = 0;
            TestDb.Answer<FormPrintPage>(f =>
            {
                // The handler prints the previewed document into its own PreviewPrintController,
                // so pages are counted and nothing reaches a printer.
                PrintDocument doc = TestDb.Find<PrintPreviewControl>(f, "ppcDocument").Document;
                PreviewPrintController preview = new PreviewPrintController();
                doc.PrintController = preview;
                doc.Print();
                pages = preview.GetPreviewPageInfo().Length;
            });
            TestDb.Click(screen, "btnTicket");
            Assert.Equal(1, pages);
        }

        [Fact]
        public void ItemDetails_ShowBeginBalancePaymentsAndEndBalance()
        {
            int item = TestDb.NewLoan(ds, TestDb.NewCustomer(ds, "Reyes"), 1000, 10, 5, 30, DateTime.Today);
            TestDb.Pay(ds, item, DateTime.Today, 3, 200);
            TestDb.Pay(ds, item, DateTime.Today, 3, 100.5);
            Choose("Reyes");
            string[] shown = null;
            int rows = 0;
            TestDb.Answer<FormItemDetails>(f =>
            {
                shown = new[] { TestDb.Find<TextBox>(f, "txtDues").Text, TestDb.Find<TextBox>(f, "txtPayment").Text, TestDb.Find<TextBox>(f, "txtDue").Text };
                rows = TestDb.Find<DataGridView>(f, "grdTransaction").Rows.Count;
            });
            TestDb.Click(screen, "btnDetails");
            // Due 1060, payments 200 + 100.5 = 300.50, balance 1060 - 300.50 = 759.50.
            Assert.Equal(new[] { "1, 060.00", "300.50", "759.50" }, shown);
            Assert.Equal(2, rows);
        }
    }
}
