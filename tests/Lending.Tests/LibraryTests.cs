/*
 * Calls Lending1 classes directly, with no form, each test on a database of its own from
 * TestDb.Create. Rows are seeded with TestDb or the classes' own create calls, and results are
 * checked either as numbers or as string columns taken through Column. Several tests add a deleted
 * or out-of-range row next to the kept ones so that totals and lists show what they leave out.
 */
using System;
using System.Data;
using System.Linq;
using Lending1;
using Xunit;

namespace Lending.Tests
{
    /// <summary>
    /// Lending1's public calls that no screen uses, each on a fresh database.
    /// </summary>
    public class LibraryTests
    {
        private readonly Datasource1 ds = TestDb.Create();
        private readonly Loan loan;
        private readonly Item item;

        public LibraryTests()
        {
            loan = new Loan(ds);
            item = new Item(ds);
        }

        /// <summary>
        /// Converts column c of each row to a string, keeping row order so assertions can check
        /// ordering.
        /// </summary>
        private static string[] Column(DataTable t, int c)
        {
            return t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[c])).ToArray();
        }

        [Fact]
        public void Users_LogInChangePasswordListDisableAndAdmin()
        {
            User user = new User(ds);
            // UserExist gives 0 for an unknown name and an id above 0 once the account is created.
            Assert.Equal(0, user.UserExist("ana"));
            user.Create("ana", "ana-first");
            user.Create("ben", "ben-first");
            int ana = user.UserExist("ana");
            int ben = user.UserExist("ben");
            Assert.True(ana > 0);

            // each account starts with the password given at its creation, and no other
            Assert.Single(user.Login(ana, "ana-first").Rows);
            Assert.Empty(user.Login(ana, "ben-first").Rows);
            Assert.Empty(user.Login(ana, "abcd").Rows);
            Assert.True(user.ChangePassword(ana, "s3cret"));
            Assert.Single(user.Login(ana, "s3cret").Rows);
            // Once changed, the old password no longer logs in.
            Assert.Empty(user.Login(ana, "ana-first").Rows);

            Assert.True(user.SetPriv(ana, true, false));
            Assert.True(user.SetPriv(ben, false, true));
            // The second SetPriv argument sets the admin flag: true for the first account, false
            // for the second.
            Assert.True(user.IsUserAdmin(ana));
            Assert.False(user.IsUserAdmin(ben));
            // Read(true) returns only the first account while Read(false) returns both; Employees
            // lists login names in column 0.
            Assert.Equal(new[] { "ana" }, Column(user.Read(true), 1));
            Assert.Equal(new[] { "ana", "ben" }, Column(user.Read(false), 1));
            Assert.Equal(new[] { "ana", "ben" }, Column(user.Employees(), 0));

            Assert.True(user.SetUserInfo(ben, new[] { "Ben", "D", "O'Neil", "1 Bay Rd", "Unit 2", "555", "b@x.example", "note" }));
            // The row is compared as strings with columns 1 and 2 skipped; the rest is the login
            // name followed by the eight given fields in order, the surname's apostrophe kept.
            Assert.Equal(new[] { "ben", "Ben", "D", "O'Neil", "1 Bay Rd", "Unit 2", "555", "b@x.example", "note" },
                user.Read(ben).Rows[0].ItemArray.Select(Convert.ToString).Where((v, i) => i != 1 && i != 2).ToArray());
        }

        [Fact]
        public void FailedStatements_AreReportedNotAnsweredWithNothing()
        {
            // With the database closed, each call below throws rather than returning an empty
            // table or zero.
            ds.CloseDatabase();
            Assert.ThrowsAny<Exception>(() => new Customer(ds).Create(DateTime.Today, new string[9], 0));
            Assert.ThrowsAny<Exception>(() => new Customer(ds).Read());
            Assert.ThrowsAny<Exception>(() => new User(ds).UserExist("ana"));
        }

        [Fact]
        public void Equity_KeepsContributionsAndWithdrawalsApart()
        {
            Equity equity = new Equity(ds);
            equity.NewTransaction(new DateTime(2026, 1, 5), 1000.5, true);
            equity.NewTransaction(new DateTime(2026, 1, 6), 200, false);
            equity.NewTransaction(new DateTime(2026, 1, 7), 300, true);

            // Contributions come newest first (300 is dated after 1000.5), and the withdrawal is
            // listed apart.
            Assert.Equal(new[] { "300", "1000.5" }, Column(equity.LoadTrxs(true), 1));
            Assert.Equal(new[] { "200" }, Column(equity.LoadTrxs(false), 1));
        }

        [Fact]
        public void Expenses_ItemsAndTheirExpensesInsideADateRange()
        {
            IncStatement inc = new IncStatement(ds);
            // ExpenseItemId gives 0 for a name that is not stored.
            Assert.Equal(0, inc.ExpenseItemId("Rent"));
            inc.NewItem("Rent");
            int rent = inc.ExpenseItemId("Rent");
            // UpdateItem renames in place; the list holds only the new name.
            inc.UpdateItem("Office rent", rent);
            Assert.Equal(new[] { "Office rent" }, Column(inc.LoadExpenseItems(), 0));

            // The amounts are powers of ten, so each subset falling inside a range sums to a
            // distinct total.
            inc.NewExpense(rent, new DateTime(2026, 2, 28, 23, 0, 0), 1);
            inc.NewExpense(rent, new DateTime(2026, 3, 1), 10);
            inc.NewExpense(rent, new DateTime(2026, 3, 15, 9, 30, 0), 100);
            inc.NewExpense(rent, new DateTime(2026, 3, 31, 23, 0, 0), 1000);
            inc.NewExpense(rent, new DateTime(2026, 4, 1), 10000);

            // 1110 = 10 + 100 + 1000: the range takes the start day from midnight and the whole
            // end day, including the late entry, while leaving out the entries the evening before
            // and the day after.
            Assert.Equal(1110, inc.ExpensesByItem(rent, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)));
            Assert.Equal(0, inc.ExpensesByItem(rent, new DateTime(2025, 1, 1), new DateTime(2025, 1, 31)));
            // The last expense is the latest-dated one, 10000, returned as text in column 1.
            Assert.Equal("10000", inc.LoadLastExpense(rent).Rows[0][1]);
        }

        [Fact]
        public void LoanReports_ByStatusTotalsPaymentsAndDueDates()
        {
            new User(ds).Create("clerk", "clerk-first");
            int clerk = new User(ds).UserExist("clerk");
            int cust = TestDb.NewCustomer(ds, "Cruz", "12 Main St");
            int other = TestDb.NewCustomer(ds, "Diaz", "9 Hill Rd");
            // totalDue 1060 and 2120
            int active = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, new DateTime(2026, 3, 2), clerk);
            int pending = TestDb.NewLoan(ds, other, 2000, 20, 5, 30);
            TestDb.Pay(ds, active, new DateTime(2026, 3, 5), 3, 100.25, clerk);
            TestDb.Pay(ds, active, new DateTime(2026, 3, 6), 2, 50);
            // A loan to be deleted, with a payment of its own, so the totals below show that
            // deleted loans are left out.
            int deleted = TestDb.NewLoan(ds, other, 500, 5, 2, 30, new DateTime(2026, 3, 2));
            TestDb.Pay(ds, deleted, new DateTime(2026, 3, 5), 3, 7);
            int activeLoan = item.GetLoanId(active);
            loan.DeleteLoan(item.GetLoanId(deleted));

            // Column 8 holds the item id.
            Assert.Equal(new[] { active.ToString() }, Column(loan.ReadLoan("Active"), 8));
            Assert.Equal(new[] { pending.ToString() }, Column(loan.ReadLoan("Pending"), 8));
            // 3180 = 1060 + 2120; the deleted loan's due, 500 + 5 + 2 percent of 500 = 515, is not
            // counted.
            Assert.Equal(3180, loan.ReadTotalDue());
            Assert.Equal(3000, loan.ReadLoanTotal());
            // 150.25 = 100.25 + 50; neither the deleted loan's 7 nor the 1000 written at cash-out
            // is counted.
            Assert.Equal(150.25, loan.ReadPaymentTotal());
            Assert.Equal(150.25, loan.ReadPaymentSum(active));

            DateTime from = new DateTime(2026, 3, 1), until = new DateTime(2026, 3, 31);
            Assert.Equal(new[] { "100.25" }, Column(loan.ReadPayment(3, from, until, 0), 1));
            // -1 takes every payment type; for the clerk only the cash-out 1000 and 100.25 remain,
            // the 50 paid without the clerk argument is dropped.
            Assert.Equal(new[] { "1000", "100.25" }, Column(loan.ReadPayment(-1, from, until, clerk), 1));
            // A start after the end gives no rows.
            Assert.Empty(loan.ReadPayment(-1, new DateTime(2026, 3, 6), new DateTime(2026, 3, 5), 0).Rows);

            // The due date is the loan date plus its 30-day period.
            Assert.Equal(new DateTime(2026, 4, 1), loan.ReadDueDate(activeLoan));
            // PreparedBy returns the login name of the clerk passed when the loan was created.
            Assert.Equal("clerk", loan.PreparedBy(activeLoan));
            // The filter matches part of the address, so only the customer whose address contains
            // "Main" is listed.
            Assert.Equal(new[] { "Cruz" }, Column(loan.CustomerLoanList("Main"), 0));
            // An empty filter gives three rows, as many as the loans created above.
            Assert.Equal(3, loan.CustomerLoanList("").Rows.Count);
        }

        [Fact]
        public void LoanTotals_OnAnEmptyDatabase_AreZero()
        {
            // Totals over no rows come back as 0 rather than failing.
            Assert.Equal(0, loan.ReadTotalDue());
            Assert.Equal(0, loan.ReadLoanTotal());
            Assert.Equal(0, loan.ReadPaymentTotal());
            Assert.Empty(loan.ReadPayment(-1, DateTime.Today, DateTime.Today, 0).Rows);
        }

        [Fact]
        public void LoanUpkeep_DeleteExtendZeroPaymentAssignmentsAndProducts()
        {
            int cust = TestDb.NewCustomer(ds, "Cruz");
            int kept = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, new DateTime(2026, 3, 2));
            int gone = TestDb.NewLoan(ds, cust, 800, 8, 5, 30, new DateTime(2026, 3, 2));
            int keptLoan = item.GetLoanId(kept), goneLoan = item.GetLoanId(gone);

            Assert.False(loan.IsLoanDeleted(goneLoan));
            Assert.True(loan.DeleteLoan(goneLoan));
            // After DeleteLoan the loan is flagged, listed by ReadDeletedLoan in column 1, and
            // left out of the customer's item list.
            Assert.True(loan.IsLoanDeleted(goneLoan));
            Assert.Equal(new[] { goneLoan.ToString() }, Column(loan.ReadDeletedLoan(), 1));
            Assert.Equal(new[] { kept.ToString() }, Column(item.ReadLoanItemInfo(cust), 5));

            Assert.True(loan.AddDays(keptLoan, 15));
            // The due date moves to loan date + 30 + 15 days, and the item status becomes
            // Extended.
            Assert.Equal(new DateTime(2026, 4, 16), loan.ReadDueDate(keptLoan));
            Assert.Equal("Extended", item.ReadLoanItemInfo(kept, true).Rows[0][2]);

            // The dated loan already has a payment row, found here by item id.
            int pmt = Convert.ToInt32(ds.ExecScalar("SELECT id FROM Payment WHERE itemId=" + kept + ";"));
            Assert.True(loan.SetPaymentToZero(pmt));
            // ExecScalar returns the amount as a double, so it is compared with 0.0.
            Assert.Equal(0.0, ds.ExecScalar("SELECT amount FROM Payment WHERE id=" + pmt + ";"));

            // With false the loan is assigned to id 4; with true the same pair is removed, which
            // LoanItemExist then reports as absent.
            Assert.True(loan.LoanAssignToUser(4, keptLoan, false));
            Assert.True(loan.LoanItemExist(4, keptLoan));
            Assert.False(loan.LoanItemExist(5, keptLoan));
            Assert.Equal(new[] { keptLoan.ToString() }, Column(loan.LoadUserAssignment(4), 0));
            Assert.True(loan.LoanAssignToUser(4, keptLoan, true));
            Assert.False(loan.LoanItemExist(4, keptLoan));

            loan.NewLoanProduct(1, "Gold");
            loan.NewLoanProduct(2, "Jeweler's loupe");
            Assert.True(loan.ProductId(1, "Gold") > 0);
            // ProductId looks up by both group and name, so a name stored under group 1 gives 0
            // under group 2.
            Assert.Equal(0, loan.ProductId(2, "Gold"));
            Assert.Equal(new[] { "Jeweler's loupe" }, Column(loan.LoadLoanProduct(2), 0));
        }

        [Fact]
        public void Items_ExpireOverdueLoansOnly()
        {
            int cust = TestDb.NewCustomer(ds, "Cruz");
            // 32 days back is past the 30-day period; 28 days back is still within it.
            int overdue = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, DateTime.Today.AddDays(-32));
            int current = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30, DateTime.Today.AddDays(-28));
            int pending = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30);

            // Only dated loans past their due date become Expired; the loan with no date stays
            // Pending.
            item.SetExpired();

            Assert.Equal("Expired", item.ReadLoanItemInfo(overdue, true).Rows[0][2]);
            Assert.Equal("Active", item.ReadLoanItemInfo(current, true).Rows[0][2]);
            Assert.Equal("Pending", item.ReadLoanItemInfo(pending, true).Rows[0][2]);
        }

        [Fact]
        public void Items_FeesAndDiscounts()
        {
            int cust = TestDb.NewCustomer(ds, "Cruz");
            int a = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30);
            int b = TestDb.NewLoan(ds, cust, 1000, 10, 5, 30);

            Assert.True(item.NewFee("Storage"));
            // A second fee with the same name is refused with false.
            Assert.False(item.NewFee("Storage"));
            int fee = Convert.ToInt32(item.LoadFees().Rows[0][1]);
            Assert.Equal("Storage", item.GetFeeName(fee));
            item.AddFee(a, fee, 25.5);
            item.AddFee(a, fee, 4.5);
            item.AddFee(b, fee, 10);
            // 25.5 + 4.5 = 30 for item a; with no item argument, b's 10 is added for 40.
            Assert.Equal(30, item.FeesTotal(a));
            Assert.Equal(40, item.FeesTotal());
            DataTable fees = item.LoadLoanFees(a);
            Assert.Equal(new[] { "25.5", "4.5" }, Column(fees, 1));
            // Removes the first fee entry by the id in column 2, the 25.5, leaving 4.5.
            item.RemoveFee(Convert.ToInt32(fees.Rows[0][2]));
            Assert.Equal(4.5, item.FeesTotal(a));

            // 0 before any discount is set.
            Assert.Equal(0, item.GetDiscRebate(a));
            item.SetDiscount(1, a, 12.5);
            item.SetDiscount(1, b, 7.5);
            Assert.Equal(12.5, item.GetDiscRebate(a));
            // With no item argument both discounts are summed, 12.5 + 7.5 = 20.
            Assert.Equal(20, item.GetDiscRebate());
        }

        [Fact]
        public void Utility_FormatsAndParsesAmounts()
        {
            Utility u = new Utility();
            // Comma rounds to two decimals and puts ", " between thousands, so 1234567.891 gives
            // "1, 234, 567.89"; it also takes a string and keeps a minus sign.
            Assert.Equal("1, 234, 567.89", u.Comma(1234567.891));
            Assert.Equal("123, 456.00", u.Comma(123456));
            Assert.Equal("-123, 456.00", u.Comma("-123456"));
            Assert.Equal("-123.50", u.Comma(-123.5));
            Assert.Equal("-1, 234.50", u.Comma(-1234.5));
            Assert.Equal("5.00", u.Comma(5));

            Assert.Equal("1234.50", u.Uncomma("1, 234.50"));
            Assert.Equal(-1234.5, u.ToDouble("-1, 234.50"));
            Assert.Equal(0, u.ToDouble("abc"));

            // A backtick becomes an apostrophe, and both CR LF and a tab become "; ".
            Assert.Equal("it's; next; end", u.UiString2("it`s\r\nnext\tend"));
        }
    }
}
