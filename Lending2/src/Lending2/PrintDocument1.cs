/*
 * Draws one of five printed layouts, page by page, from a DataTable and an array of header texts.
 * PrntData stores the inputs, hooks prntDoc's PrintPage event and works out the page count. The
 * caller then prints or previews the returned PrintDocument. On each PrintPage call the handler
 * advances the shared pgNum, then picks one Draw method by the landscape flag or, failing that, by
 * data.Length. Every Draw method reads pgNum and pgCount to choose its slice of rows and to write
 * the "Page P of N" footer. The employee, transaction and landscape layouts treat table row 0 as
 * column captions and page only the rows after it; the statement pages every row, and the ticket
 * ignores the table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
namespace Lending2
{
    /// <summary>
    /// Paginates a PrintDocument over a DataTable. The length of the data array selects the layout:
    /// 12 gives the payment statement, 3 the employee listing, 4 the transaction listing and 18
    /// the loan ticket, one portrait page. The landscape flag overrides all of these with the
    /// nine-column report.
    /// </summary>
    public class PrintDocument1
    {
        /// <summary>
        /// The one PrintDocument handed back by PrntData; the PrintPage handler is attached to it
        /// there.
        /// </summary>
        private PrintDocument prntDoc = new PrintDocument();
        /// <summary>
        /// Header texts for the layout. In portrait mode its length, not its contents, picks the
        /// Draw method, and each Draw method reads fixed indexes, so the array must reach the
        /// highest index that layout reads.
        /// </summary>
        private string[] data;
        private DataTable tblData;
        /// <summary>
        /// Supplies Comma and Uncomma, which only the statement uses to format and re-parse money
        /// amounts.
        /// </summary>
        private Lending1.Utility u = new Lending1.Utility();
        internal string emp = string.Empty;
        private bool isLandscape = false;
        /// <summary>
        /// Added to the beginning balance on the statement; it stays 0 unless set before printing.
        /// </summary>
        internal double fees = 0;
        /// <summary>
        /// Subtracted from the statement's ending balance, and shown next to the beginning balance
        /// only when it is greater than 0.
        /// </summary>
        internal double discRebate = 0;
        /// <summary>
        /// Total pages, set by PrntData and never below 1.
        /// </summary>
        private int pgCount;
        /// <summary>
        /// One-based number of the next page to print. While a page is drawn it is already one past
        /// that page, so every Draw method uses pgNum - 1.
        /// </summary>
        private int pgNum;
        /// <summary>
        /// Sum of column 1 over all statement rows, computed once in PrntData; every page uses it
        /// for the ending balance, and the last page also prints it as the total.
        /// </summary>
        private double amountPaid = 0;
        /// <summary>
        /// Stores the inputs and returns prntDoc with pgCount ready; nothing is drawn until the
        /// returned document is printed or previewed.
        /// </summary>
        public PrintDocument PrntData(string[] data, DataTable t, bool isLandscape)
        {
            this.data = data;
            tblData = t;
            this.isLandscape = isLandscape;
            prntDoc.PrintPage += prntDoc_PrintPage;
            pgNum = 1;
            // Landscape pages hold 35 data rows after caption row 0, so the count is the ceiling
            // of (rows - 1) / 35: 71 rows give 70 data rows and 2 pages, 72 rows give 3.
            if (this.isLandscape)
            {
                pgCount = (tblData.Rows.Count - 1) / 35;
                if ((tblData.Rows.Count - 1) % 35 > 0)
                    pgCount += 1;
            }
            else
            {
                // The statement is the only layout with no caption row, so it pages every row and
                // also totals the payments here.
                if (data.Length == 12)
                {
                    // 36 rows give 36 / 35 = 1 page, plus 1 for the remainder, so 2 pages.
                    pgCount = tblData.Rows.Count / 35;
                    if (tblData.Rows.Count % 35 > 0)
                        pgCount += 1;
                    for (int i = 0; i < tblData.Rows.Count; i++)
                        amountPaid += Convert.ToDouble(tblData.Rows[i][1]);
                }
                else
                {
                    // Every other portrait layout, the ticket included, counts 40 data rows per
                    // page after the caption row: 81 rows give 80 data rows and 2 pages.
                    pgCount = (tblData.Rows.Count - 1) / 40;
                    if ((tblData.Rows.Count - 1) % 40 > 0)
                        pgCount += 1;
                }
            }

            // A table with only a caption row, or with no rows at all, gives 0 here. C# truncation
            // makes (0 - 1) / 40 equal 0 and (0 - 1) % 40 equal -1, so no page is added. Forcing 1
            // keeps one page printed.
            if (pgCount == 0)
                pgCount = 1;
            return prntDoc;
        }

        /// <summary>
        /// Called by the printing system once per page; it keeps asking for pages while
        /// HasMorePages is true.
        /// </summary>
        private void prntDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // After the last page pgNum is left past pgCount. Resetting it here lets the same
            // document print again from page 1, for example after a preview.
            if (pgNum > pgCount)
                pgNum = 1;
            // With pgCount 3, pages 1 and 2 set HasMorePages and page 3 ends the job.
            if (pgNum < pgCount)
            {
                e.HasMorePages = true;
            }
            else
                e.HasMorePages = false;
            // The increment comes before drawing, so the Draw methods see the current page as
            // pgNum - 1. Moving it after the switch would shift every row slice and every footer
            // by one page.
            pgNum += 1;
            if (isLandscape)
                DrawLandscapeReport(e.Graphics);
            else
            {
                // Any other length draws nothing, which leaves a blank page.
                switch (data.Length)
                {
                    case 12:
                        {
                            DrawStatement(e.Graphics);
                            break;
                        }

                    case 3:
                        {
                            DrawEmployees(e.Graphics);
                            break;
                        }

                    case 4:
                        {
                            DrawTransactions(e.Graphics);
                            break;
                        }

                    case 18:
                        {
                            DrawTicket(e.Graphics);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Draws the payment statement. Header texts come from data[0] to data[11], leaving out
        /// data[4], data[6] and data[7]. Below them is a three-column grid of this page's rows: a
        /// running number, the payment date from column 0 and the amount from column 1. The ending
        /// balance appears on every page, the total payment only on the last.
        /// </summary>
        private void DrawStatement(Graphics g)
        {
            int y;
            Brush bb = Brushes.Black;
            var sf = new StringFormat();
            Rectangle[] r = new Rectangle[4];
            sf.Alignment = StringAlignment.Center;
            r[0] = new Rectangle(5, 35, 840, 27);
            r[1] = new Rectangle(5, 62, 840, 20);
            g.DrawString(data[8], new Font("Tahoma", 14, FontStyle.Bold), bb, r[0], sf);
            g.DrawString(data[9], new Font("Tahoma", 11, FontStyle.Italic), bb, r[1], sf);
            sf.Alignment = StringAlignment.Near;
            r[2] = new Rectangle(70, 108, 840, 20);
            r[3] = new Rectangle(70, 128, 840, 20);
            g.DrawString("Customer: " + data[10], new Font("Tahoma", 10), bb, r[2], sf);
            g.DrawString(data[11], new Font("Tahoma", 10), bb, r[3], sf);
            // Slot 4 is set now but only written into after the rows, with the ending balance.
            // Slot 6 is placed at the end, below the last row.
            Rectangle[] r2 = new Rectangle[12];
            r2[0] = new Rectangle(70, 160, 705, 20);
            r2[1] = new Rectangle(475, 160, 350, 20);
            r2[2] = new Rectangle(70, 182, 400, 20);
            r2[3] = new Rectangle(475, 182, 200, 20);
            r2[4] = new Rectangle(70, 207, 400, 20);
            r2[5] = new Rectangle(475, 207, 200, 20);
            r2[7] = new Rectangle(70, 227, 100, 20);
            r2[8] = new Rectangle(170, 227, 305, 20);
            r2[9] = new Rectangle(475, 227, 205, 20);
            g.DrawString("Ticket Number: " + data[0], new Font("Tahoma", 10), bb, r2[0], sf);
            g.DrawString("Collateral: " + data[1], new Font("Tahoma", 10), bb, r2[1], sf);
            // Beginning balance = u.Uncomma(data[2]) as a double, plus fees. It goes through
            // u.Comma for display and is re-parsed with Uncomma for the ending balance, so the two
            // helpers must round-trip the text.
            string begBalance = Convert.ToString(Convert.ToDouble(u.Uncomma(data[2])) + fees);
            begBalance = u.Comma(begBalance);
            if (discRebate > 0)
                g.DrawString("Beginning Balance: " + begBalance + ", Discount/Rebate: " + u.Comma(discRebate), new Font("Tahoma", 10), bb, r2[2], sf);
            else
                g.DrawString("Beginning Balance: " + begBalance, new Font("Tahoma", 10), bb, r2[2], sf);
            g.DrawString("Transaction Date: " + data[3], new Font("Tahoma", 10), bb, r2[3], sf);
            g.DrawString("Due Date: " + data[5], new Font("Tahoma", 10), bb, r2[5], sf);
            sf.Alignment = StringAlignment.Far;
            var p = new Pen(Brushes.LightGray);
            sf.Alignment = StringAlignment.Center;
            g.DrawRectangle(p, r2[7]);
            g.FillRectangle(Brushes.LightSkyBlue, r2[7]);
            g.DrawString("No.", new Font("Tahoma", 10), bb, r2[7], sf);
            g.DrawRectangle(p, r2[8]);
            g.FillRectangle(Brushes.LightSkyBlue, r2[8]);
            g.DrawString("Payment Date", new Font("Tahoma", 10), bb, r2[8], sf);
            g.DrawRectangle(p, r2[9]);
            g.FillRectangle(Brushes.LightSkyBlue, r2[9]);
            g.DrawString("Amount", new Font("Tahoma", 10), bb, r2[9], sf);
            int x = 70;
            // 35 rows of 20 units starting at y = 247 end at 947, above the footer at 1040.
            y = 247;
            Rectangle[] sr = new Rectangle[3];
            var f = new Font("Tahoma", 9);
            int i, j;
            double sum;
            // With P = pgNum - 1 as the page being drawn, rows (P - 1) * 35 through P * 35 - 1
            // print. With 80 rows and pgCount 3, page 3 gets i = 70 and j = 105; j is cut to 80
            // below, so rows 70 to 79 print.
            i = (pgNum - 1) * 35 - 35;
            j = 35 * (pgNum - 1);
            // On the last page j runs to the end of the table; the next check also caps j on
            // earlier pages.
            if (pgCount == pgNum - 1)
                j = tblData.Rows.Count;
            if (j > tblData.Rows.Count)
                j = tblData.Rows.Count;
            while (i < j)
            {
                // The cells span x = 70 to 680 (number 100 wide, date 305, amount 205) and line up
                // with header cells r2[7] to r2[9].
                sr[0] = new Rectangle(new Point(x, y), new Size(100, 20));
                sr[1] = new Rectangle(new Point(x + 100, y), new Size(305, 20));
                sr[2] = new Rectangle(new Point(x + 405, y), new Size(205, 20));
                sf.Alignment = StringAlignment.Center;
                g.DrawRectangle(p, sr[0]);
                // The number is the table index plus one, so numbering carries on across pages:
                // page 2 starts at 36.
                g.DrawString(Convert.ToString(i + 1), f, bb, sr[0], sf);
                sf.Alignment = StringAlignment.Near;
                // On k = 0 the date goes left-aligned into the middle cell. On k = 1 the alignment
                // switches to right and the amount goes into the third cell. Column 0 must convert
                // to DateTime.
                for (int k = 0; k <= 1; k++)
                {
                    g.DrawRectangle(p, sr[1]);
                    if (k == 0)
                    {
                        g.DrawString(Convert.ToDateTime(tblData.Rows[i][0]).ToShortDateString(), f, bb, sr[1], sf);
                    }
                    else
                    {
                        sf.Alignment = StringAlignment.Far;
                        g.DrawRectangle(p, sr[2]);
                        g.DrawString(u.Comma(tblData.Rows[i][1]), f, bb, sr[2], sf);
                    }
                }

                y += 20;
                i += 1;
            }

            // Ending balance = beginning balance (fees included) - (amountPaid + discRebate). It
            // uses the total of all rows, so every page shows the same final figure: a beginning
            // of 1050, 300 paid and a 20 rebate give 730.
            sum = Convert.ToDouble(u.Uncomma(begBalance)) - (amountPaid + discRebate);
            sf.Alignment = StringAlignment.Near;
            g.DrawString("Ending Balance: " + u.Comma(sum), new Font("Tahoma", 10), bb, r2[4], sf);
            // Only the last page, where P equals pgCount, gets the total, placed 10 units below
            // the last row drawn.
            if (pgNum - 1 == pgCount)
            {
                sf.Alignment = StringAlignment.Far;
                r2[6] = new Rectangle(475, y + 10, 205, 20);
                g.FillRectangle(Brushes.LightSkyBlue, r2[6]);
                g.DrawString("Total Payment: " + u.Comma(amountPaid), new Font("Tahoma", 10), bb, r2[6], sf);
            }

            // Footer shared by the portrait layouts: the print time at bottom left and "Page P of
            // N" centred, with P taken as pgNum - 1.
            g.DrawString("Printed On: " + DateTime.Now.ToString(), new Font("Verdana", 8), Brushes.LightGray, 20, 1040f);
            var pageRect = new Rectangle(240, 1040, 370, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString("Page " + Convert.ToString(pgNum - 1) + " of " + Convert.ToString(pgCount), new Font("Verdana", 8), Brushes.Blue, pageRect, sf);
        }

        /// <summary>
        /// Draws the loan ticket from the slots FormCustomer.PrintData fills: data[0] and data[1]
        /// the company, data[2] the ticket number, data[3] the loan date, data[4] to data[12] the
        /// loan, data[13] to data[15] the customer's name and address lines, data[16] the item id
        /// and data[17] the preparer. The table is not read.
        /// </summary>
        private void DrawTicket(Graphics g)
        {
            Brush bb = Brushes.Black;
            var sf = new StringFormat();
            var f = new Font("Tahoma", 10);
            var p = new Pen(Brushes.LightGray);
            sf.Alignment = StringAlignment.Center;
            g.DrawString(data[0], new Font("Tahoma", 14, FontStyle.Bold), bb, new Rectangle(5, 35, 840, 27), sf);
            g.DrawString(data[1], new Font("Tahoma", 11, FontStyle.Italic), bb, new Rectangle(5, 62, 840, 20), sf);
            sf.Alignment = StringAlignment.Near;
            g.DrawString("Ticket Number: " + data[2], f, bb, new Rectangle(70, 108, 405, 20), sf);
            g.DrawString("Loan Date: " + data[3], f, bb, new Rectangle(475, 108, 300, 20), sf);
            // Label k pairs with data[k + 4], so the nine grid rows read data[4] to data[12], from
            // y = 140 down to y = 300.
            string[] labels = { "Collateral", "Loan", "Service Charge", "Rate", "Interest", "Period (days)", "Total Due", "Due Date", "Description" };
            int y = 140;
            for (int k = 0; k < labels.Length; k++)
            {
                var r1 = new Rectangle(70, y, 200, 20);
                var r2 = new Rectangle(270, y, 505, 20);
                g.FillRectangle(Brushes.LightSkyBlue, r1);
                g.DrawRectangle(p, r1);
                g.DrawString(labels[k], f, bb, r1, sf);
                g.DrawRectangle(p, r2);
                g.DrawString(data[k + 4], f, bb, r2, sf);
                y += 20;
            }

            // Leaves one blank 20-unit line after the grid, so the customer block starts at y =
            // 340. The item line sits one more blank line below the three address lines.
            y += 20;
            g.DrawString("Customer: " + data[13], f, bb, new Rectangle(70, y, 705, 20), sf);
            g.DrawString(data[14], f, bb, new Rectangle(70, y + 20, 705, 20), sf);
            g.DrawString(data[15], f, bb, new Rectangle(70, y + 40, 705, 20), sf);
            g.DrawString("Item Id: " + data[16], f, bb, new Rectangle(70, y + 80, 405, 20), sf);
            g.DrawString(data[17], f, bb, new Rectangle(475, y + 80, 300, 20), sf);
            // The whole ticket is drawn on every page. The page count still follows the table's
            // rows as computed in PrntData, so a single page results only when the table has at
            // most 41 rows.
            g.DrawString("Printed On: " + DateTime.Now.ToString(), new Font("Verdana", 8), Brushes.LightGray, 20, 1040f);
            var pageRect = new Rectangle(240, 1040, 370, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString("Page " + Convert.ToString(pgNum - 1) + " of " + Convert.ToString(pgCount), new Font("Verdana", 8), Brushes.Blue, pageRect, sf);
        }

        /// <summary>
        /// Draws the employee listing: three header texts from data[0] to data[2], a caption row
        /// taken from table row 0, then up to 40 data rows per page in six columns from x = 15 to
        /// 825.
        /// </summary>
        private void DrawEmployees(Graphics g)
        {
            Brush bb = Brushes.Black;
            var p = new Pen(bb);
            Rectangle[] r = new Rectangle[20];
            var sf = new StringFormat();
            r[0] = new Rectangle(5, 35, 840, 27);
            r[1] = new Rectangle(5, 62, 840, 20);
            r[2] = new Rectangle(15, 105, 400, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString(data[0], new Font("Tahoma", 14, FontStyle.Bold), bb, r[0], sf);
            g.DrawString(data[1], new Font("Tahoma", 11), bb, r[1], sf);
            sf.Alignment = StringAlignment.Near;
            g.DrawString("Employee: " + data[2], new Font("Tahoma", 11), bb, r[2], sf);
            int x = 15;
            int y = 125;
            Rectangle[] rect = new Rectangle[7];
            var f = new Font("Tahoma", 9);
            p = new Pen(Color.LightGray);
            sf.Alignment = StringAlignment.Center;
            rect[0] = new Rectangle(new Point(x, y), new Size(70, 20));
            g.DrawRectangle(p, rect[0]);
            // Row 0 supplies the captions, so the table needs at least one row and six columns
            // even when there is nothing to list.
            g.DrawString(Convert.ToString(tblData.Rows[0][0]), f, bb, rect[0], sf);
            rect[1] = new Rectangle(new Point(x + 70, y), new Size(110, 20));
            g.DrawRectangle(p, rect[1]);
            g.DrawString(Convert.ToString(tblData.Rows[0][1]), f, bb, rect[1], sf);
            rect[2] = new Rectangle(new Point(x + 180, y), new Size(130, 20));
            g.DrawRectangle(p, rect[2]);
            g.DrawString(Convert.ToString(tblData.Rows[0][2]), f, bb, rect[2], sf);
            rect[3] = new Rectangle(new Point(x + 310, y), new Size(260, 20));
            g.DrawRectangle(p, rect[3]);
            g.DrawString(Convert.ToString(tblData.Rows[0][3]), f, bb, rect[3], sf);
            rect[4] = new Rectangle(new Point(x + 570, y), new Size(130, 20));
            g.DrawRectangle(p, rect[4]);
            g.DrawString(Convert.ToString(tblData.Rows[0][4]), f, bb, rect[4], sf);
            rect[5] = new Rectangle(new Point(x + 700, y), new Size(110, 20));
            g.DrawRectangle(p, rect[5]);
            g.DrawString(Convert.ToString(tblData.Rows[0][5]), f, bb, rect[5], sf);
            y += 20;
            // Same slicing as the statement, but 40 per page and counted over data rows only. With
            // 45 rows there are 44 data rows and 2 pages; page 2 gets i = 40 and j = 80, and j is
            // cut to 44 on the last page.
            int i = (pgNum - 1) * 40 - 40;
            int j = 40 * (pgNum - 1);
            // Rows.Count - 1 is the number of data rows, because row 0 holds the captions.
            if (pgCount == pgNum - 1)
                j = tblData.Rows.Count - 1;
            if (j > tblData.Rows.Count)
                j = tblData.Rows.Count - 1;
            while (i < j)
            {
                rect[0] = new Rectangle(new Point(x, y), new Size(70, 20));
                rect[1] = new Rectangle(new Point(x + 70, y), new Size(110, 20));
                rect[2] = new Rectangle(new Point(x + 180, y), new Size(130, 20));
                rect[3] = new Rectangle(new Point(x + 310, y), new Size(260, 20));
                rect[4] = new Rectangle(new Point(x + 570, y), new Size(130, 20));
                rect[5] = new Rectangle(new Point(x + 700, y), new Size(110, 20));
                sf.Alignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Near;
                // Column 3 is left-aligned and the other five right-aligned; index i + 1 skips the
                // caption row.
                for (int k = 0; k < 6; k++)
                {
                    g.DrawRectangle(p, rect[k]);
                    if (k == 3)
                        sf.Alignment = StringAlignment.Near;
                    else
                        sf.Alignment = StringAlignment.Far;
                    g.DrawString(Convert.ToString(tblData.Rows[i + 1][k]), f, bb, rect[k], sf);
                }

                y += 20;
                i += 1;
            }

            g.DrawString("Printed On: " + DateTime.Now.ToString(), new Font("Verdana", 8), Brushes.LightGray, 20, 1040f);
            var pageRect = new Rectangle(240, 1040, 370, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString("Page " + Convert.ToString(pgNum - 1) + " of " + Convert.ToString(pgCount), new Font("Verdana", 8), Brushes.Blue, pageRect, sf);
        }

        /// <summary>
        /// Draws the transaction listing: three centred header lines from data[0] to data[2], then
        /// a grid shaped by the table's column count. Three columns make a 510-unit grid starting
        /// at x = 155; otherwise five columns make a 650-unit grid starting at x = 105.
        /// </summary>
        private void DrawTransactions(Graphics g)
        {
            Brush bb = Brushes.Black;
            var p = new Pen(bb);
            Rectangle[] r = new Rectangle[20];
            var sf = new StringFormat();
            r[0] = new Rectangle(5, 35, 840, 27);
            r[1] = new Rectangle(5, 62, 840, 20);
            r[2] = new Rectangle(5, 82, 840, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString(data[0], new Font("Tahoma", 14, FontStyle.Bold), bb, r[0], sf);
            g.DrawString(data[1], new Font("Tahoma", 11), bb, r[1], sf);
            g.DrawString(data[2], new Font("Tahoma", 11), bb, r[2], sf);
            int x = 105;
            int y = 125;
            // The five-column branch fills slots 0 to 4 of an array sized by n, so the table must
            // have exactly 3 or 5 columns.
            int n = tblData.Columns.Count;
            Rectangle[] r2 = new Rectangle[n];
            var f = new Font("Tahoma", 9);
            p = new Pen(Color.LightGray);
            if (n == 3)
            {
                x = 155;
                r2[0] = new Rectangle(new Point(x, y), new Size(270, 20));
                g.DrawRectangle(p, r2[0]);
                // The captions come out centred because sf still holds the Center alignment set
                // for the titles.
                g.DrawString(Convert.ToString(tblData.Rows[0][0]), f, bb, r2[0], sf);
                r2[1] = new Rectangle(new Point(x + 270, y), new Size(110, 20));
                g.DrawString(Convert.ToString(tblData.Rows[0][1]), f, bb, r2[1], sf);
                g.DrawRectangle(p, r2[1]);
                r2[2] = new Rectangle(new Point(x + 380, y), new Size(130, 20));
                g.DrawRectangle(p, r2[2]);
                g.DrawString(Convert.ToString(tblData.Rows[0][2]), f, bb, r2[2], sf);
            }
            else
            {
                r2[0] = new Rectangle(new Point(x, y), new Size(110, 20));
                g.DrawRectangle(p, r2[0]);
                g.DrawString(Convert.ToString(tblData.Rows[0][0]), f, bb, r2[0], sf);
                r2[1] = new Rectangle(new Point(x + 110, y), new Size(110, 20));
                g.DrawRectangle(p, r2[1]);
                g.DrawString(Convert.ToString(tblData.Rows[0][1]), f, bb, r2[1], sf);
                r2[2] = new Rectangle(new Point(x + 220, y), new Size(210, 20));
                g.DrawRectangle(p, r2[2]);
                g.DrawString(Convert.ToString(tblData.Rows[0][2]), f, bb, r2[2], sf);
                r2[3] = new Rectangle(new Point(x + 430, y), new Size(110, 20));
                g.DrawRectangle(p, r2[3]);
                g.DrawString(Convert.ToString(tblData.Rows[0][3]), f, bb, r2[3], sf);
                r2[4] = new Rectangle(new Point(x + 540, y), new Size(110, 20));
                g.DrawRectangle(p, r2[4]);
                g.DrawString(Convert.ToString(tblData.Rows[0][4]), f, bb, r2[4], sf);
            }

            // Paging matches the employee listing: 40 data rows per page after caption row 0.
            int i = (pgNum - 1) * 40 - 40;
            int j = 40 * (pgNum - 1);
            if (pgCount == pgNum - 1)
                j = tblData.Rows.Count - 1;
            if (j > tblData.Rows.Count)
                j = tblData.Rows.Count - 1;
            y += 20;
            while (i < j)
            {
                if (n == 3)
                {
                    x = 155;
                    r2[0] = new Rectangle(new Point(x, y), new Size(270, 20));
                    r2[1] = new Rectangle(new Point(x + 270, y), new Size(110, 20));
                    r2[2] = new Rectangle(new Point(x + 380, y), new Size(130, 20));
                }
                else
                {
                    r2[0] = new Rectangle(new Point(x, y), new Size(110, 20));
                    r2[1] = new Rectangle(new Point(x + 110, y), new Size(110, 20));
                    r2[2] = new Rectangle(new Point(x + 220, y), new Size(210, 20));
                    r2[3] = new Rectangle(new Point(x + 430, y), new Size(110, 20));
                    r2[4] = new Rectangle(new Point(x + 540, y), new Size(110, 20));
                }

                sf.Alignment = StringAlignment.Center;
                for (int k = 0; k < n; k++)
                {
                    g.DrawRectangle(p, r2[k]);
                    // Net alignment, since the second if/else always decides: with three columns,
                    // column 0 is left-aligned and columns 1 and 2 right-aligned; with five,
                    // columns 0 and 2 are left-aligned and 1, 3 and 4 right-aligned.
                    if (n == 3 & k == 0)
                        sf.Alignment = StringAlignment.Near;
                    else
                    {
                        if (k == 3)
                            sf.Alignment = StringAlignment.Near;
                        else
                            sf.Alignment = StringAlignment.Far;
                        if (n > 3 & (k == 0 | k == 2))
                            sf.Alignment = StringAlignment.Near;
                        else
                            sf.Alignment = StringAlignment.Far;
                    }

                    g.DrawString(Convert.ToString(tblData.Rows[i + 1][k]), f, bb, r2[k], sf);
                }

                y += 20;
                i += 1;
            }

            g.DrawString("Printed On: " + DateTime.Now.ToString(), new Font("Verdana", 8), Brushes.LightGray, 20, 1040f);
            var pageRect = new Rectangle(240, 1040, 370, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString("Page " + Convert.ToString(pgNum - 1) + " of " + Convert.ToString(pgCount), new Font("Verdana", 8), Brushes.Blue, pageRect, sf);
        }

        /// <summary>
        /// Draws the landscape report: two centred title lines from data[0] and data[1], a
        /// nine-column grid 1060 units wide starting at x = 20, caption row 0, 35 data rows per
        /// page, and then data[2] and data[3] beneath the last row.
        /// </summary>
        private void DrawLandscapeReport(Graphics g) // 9 columns (landsscape)
        {
            Brush bb = Brushes.Black;
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            Rectangle[] r = new Rectangle[2];
            r[0] = new Rectangle(70, 45, 970, 20);
            r[1] = new Rectangle(70, 68, 970, 20);
            var p = new Pen(Brushes.LightGray);
            g.DrawString(data[0], new Font("Tahoma", 10), bb, r[0], sf);
            g.DrawString(data[1], new Font("Tahoma", 10, FontStyle.Italic), bb, r[1], sf);
            int x = 20;
            int y = 100;
            Rectangle[] r2 = new Rectangle[9];
            var f = new Font("Tahoma", 9);
            sf.Alignment = StringAlignment.Center;
            r2[0] = new Rectangle(new Point(x, y), new Size(170, 20));
            g.DrawRectangle(p, r2[0]);
            g.DrawString(Convert.ToString(tblData.Rows[0][0]), f, bb, r2[0], sf);
            r2[1] = new Rectangle(new Point(x + 170, y), new Size(100, 20));
            g.DrawRectangle(p, r2[1]);
            g.DrawString(Convert.ToString(tblData.Rows[0][1]), f, bb, r2[1], sf);
            r2[2] = new Rectangle(new Point(x + 270, y), new Size(105, 20));
            g.DrawRectangle(p, r2[2]);
            g.DrawString(Convert.ToString(tblData.Rows[0][2]), f, bb, r2[2], sf);
            r2[3] = new Rectangle(new Point(x + 375, y), new Size(105, 20));
            g.DrawRectangle(p, r2[3]);
            g.DrawString(Convert.ToString(tblData.Rows[0][3]), f, bb, r2[3], sf);
            r2[4] = new Rectangle(new Point(x + 480, y), new Size(100, 20));
            g.DrawRectangle(p, r2[4]);
            g.DrawString(Convert.ToString(tblData.Rows[0][4]), f, bb, r2[4], sf);
            r2[5] = new Rectangle(new Point(x + 580, y), new Size(105, 20));
            g.DrawRectangle(p, r2[5]);
            g.DrawString(Convert.ToString(tblData.Rows[0][5]), f, bb, r2[5], sf);
            r2[6] = new Rectangle(new Point(x + 685, y), new Size(100, 20));
            g.DrawRectangle(p, r2[6]);
            g.DrawString(Convert.ToString(tblData.Rows[0][6]), f, bb, r2[6], sf);
            r2[7] = new Rectangle(new Point(x + 785, y), new Size(105, 20));
            g.DrawRectangle(p, r2[7]);
            g.DrawString(Convert.ToString(tblData.Rows[0][7]), f, bb, r2[7], sf);
            r2[8] = new Rectangle(new Point(x + 890, y), new Size(170, 20));
            g.DrawRectangle(p, r2[8]);
            g.DrawString(Convert.ToString(tblData.Rows[0][8]), f, bb, r2[8], sf);
            // With 71 rows there are 70 data rows and 2 pages. Page 1 prints data rows 1 to 35 and
            // page 2 prints rows 36 to 70, since i + 1 skips the captions.
            int i = (pgNum - 1) * 35 - 35;
            int j = 35 * (pgNum - 1);
            if (pgCount == pgNum - 1)
                j = tblData.Rows.Count - 1;
            if (j > tblData.Rows.Count)
                j = tblData.Rows.Count - 1;
            y += 20;
            while (i < j)
            {
                r2[0] = new Rectangle(new Point(x, y), new Size(170, 20));
                r2[1] = new Rectangle(new Point(x + 170, y), new Size(100, 20));
                r2[2] = new Rectangle(new Point(x + 270, y), new Size(105, 20));
                r2[3] = new Rectangle(new Point(x + 375, y), new Size(105, 20));
                r2[4] = new Rectangle(new Point(x + 480, y), new Size(100, 20));
                r2[5] = new Rectangle(new Point(x + 580, y), new Size(105, 20));
                r2[6] = new Rectangle(new Point(x + 685, y), new Size(100, 20));
                r2[7] = new Rectangle(new Point(x + 785, y), new Size(105, 20));
                r2[8] = new Rectangle(new Point(x + 890, y), new Size(170, 20));
                for (int k = 0; k <= 8; k++)
                {
                    g.DrawRectangle(p, r2[k]);
                    sf.Alignment = StringAlignment.Near;
                    // Columns 2, 3, 5 and 7 are right-aligned; the rest stay left-aligned.
                    if (k == 2 | k == 3 | k == 5 | k == 7)
                        sf.Alignment = StringAlignment.Far;
                    g.DrawString(Convert.ToString(tblData.Rows[i + 1][k]), f, bb, r2[k], sf);
                }

                y += 20;
                i += 1;
            }

            // The two notes follow the last row drawn, so their height depends on how many rows
            // the page has. sf still holds the loop's alignment: Near after any row, since column
            // 8 is left-aligned, or Center if the page drew no rows.
            r[0] = new Rectangle(new Point(20, y + 5), new Size(200, 20));
            r[1] = new Rectangle(new Point(225, y + 5), new Size(200, 20));
            f = new Font("Tahoma", 9, FontStyle.Italic);
            g.DrawString(data[2], f, bb, r[0], sf);
            g.DrawString(data[3], f, bb, r[1], sf);
            // The footer sits at y = 810 rather than 1040, to stay on the shorter landscape page.
            g.DrawString("Printed On: " + DateTime.Now.ToString(), new Font("Verdana", 8), Brushes.LightGray, 20, 810f);
            var pageRect = new Rectangle(370, 810, 370, 20);
            sf.Alignment = StringAlignment.Center;
            g.DrawString("Page " + Convert.ToString(pgNum - 1) + " of " + Convert.ToString(pgCount), new Font("Verdana", 8), Brushes.Blue, pageRect, sf);
        }
    }
}
