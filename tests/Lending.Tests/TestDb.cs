using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lending1;
using Lending2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lending.Tests
{
    /// <summary>
    /// Fresh databases in temporary folders, made from the shipped schema file the way the start
    /// makes them, and the rows the tests store through Lending1's own calls.
    /// </summary>
    static class TestDb
    {
        public static string NewPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lending-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "lending.db");
        }

        public static Datasource1 Create()
        {
            return Form2.OpenDatabase(NewPath());
        }

        public static int NewCustomer(Datasource1 ds, string lastname, string address1 = "")
        {
            new Customer(ds).Create(new DateTime(1980, 5, 1),
                new[] { "Ana", "M", lastname, "555", address1, "", "", "", "" }, 0);
            return Convert.ToInt32(ds.ExecScalar("SELECT max(id) FROM Customer;"));
        }

        /// <summary>
        /// A Pending loan through Item.Create, then, when loanDate is given, its cash-out: the loan
        /// date, status Active and a trxType 0 payment of the loan amount. Returns the item id.
        /// </summary>
        public static int NewLoan(Datasource1 ds, int custId, double loan, double sc, double rate,
            int period, DateTime? loanDate = null, int userId = 0)
        {
            double interest = loan * rate / 100;
            string[] data = { "Ring", "Gold", loan.ToString(), sc.ToString(), rate.ToString(),
                interest.ToString(), (loan + sc + interest).ToString(), period.ToString(), "", "" };
            DataTable t = new DataTable();
            t.Columns.Add();
            foreach (string s in data) t.Rows.Add(s);
            Item item = new Item(ds);
            item.Create(custId, period, t, true, userId);
            int itemId = item.GetItemId(item.GetLastId());
            if (loanDate.HasValue)
            {
                item.UpdateLoan(item.GetLoanId(itemId), loanDate.Value);
                item.UpdateItemStatus(itemId, "Active");
                Pay(ds, itemId, loanDate.Value, 0, loan, userId);
            }
            return itemId;
        }

        public static void Pay(Datasource1 ds, int itemId, DateTime d, int trxType, double amount, int userId = 0)
        {
            new Item(ds).CreatePayment(new[] { itemId.ToString(), d.ToString(), trxType.ToString(),
                amount.ToString(), "", userId.ToString() });
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<Exception> errors = new List<Exception>();

        /// <summary>
        /// Arms a timer that answers the newest modal dialog of type T that the following Click opens:
        /// it runs answer on it, then closes it if the answer left it open.
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible);
                if (f == null) return;
                timer.Stop();
                try { answer(f); } catch (Exception ex) { errors.Add(ex); }
                if (f.Visible) f.Close();
            };
            timers.Add(timer);
            timer.Start();
        }

        /// <summary>
        /// Clicks the named button; the dialogs it opens are answered by the armed timers.
        /// </summary>
        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            timers.ForEach(t => t.Dispose());
            timers.Clear();
            Exception[] e = errors.ToArray();
            errors.Clear();
            if (e.Length > 0) throw new AggregateException(e);
        }
    }
}
