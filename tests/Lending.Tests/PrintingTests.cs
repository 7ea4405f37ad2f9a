/*
 * Checks how PrintDocument1.PrntData paginates: each case fills every data slot with "1" and a
 * table whose column 0 holds today's date and other columns "10", prints into a
 * PreviewPrintController and counts the pages. The slot count and the landscape flag pick the
 * report layout.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using Lending2;
using Xunit;

namespace Lending.Tests
{
    public class PrintingTests
    {
        // statement (12 slots): 35 rows a page, no header row; listings (3 and 4 slots): 40 rows
        // a page under header row 0; landscape: 35 rows a page under header row 0
        [Theory]
        [InlineData(12, false, 2, 35, 1)]
        [InlineData(12, false, 2, 36, 2)]
        [InlineData(3, false, 6, 41, 1)]
        [InlineData(3, false, 6, 42, 2)]
        [InlineData(4, false, 5, 81, 2)]
        [InlineData(4, false, 3, 82, 3)]
        [InlineData(4, true, 9, 36, 1)]
        [InlineData(4, true, 9, 37, 2)]
        public void Reports_PaginateByTheirRowsPerPage(int slots, bool landscape, int columns, int rows, int pages)
        {
            string[] data = new string[slots];
            for (int i = 0; i < slots; i++) data[i] = "1";
            DataTable t = new DataTable();
            for (int c = 0; c < columns; c++) t.Columns.Add();
            for (int r = 0; r < rows; r++)
            {
                t.Rows.Add();
                t.Rows[r][0] = DateTime.Today.ToString();
                for (int c = 1; c < columns; c++) t.Rows[r][c] = "10";
            }

            // Statement rows are all data, so 35 fit one page and 36 need two; for listings row 0
            // is the header, so 41 rows give one page (header plus 40) and 81 give two.
            PrintDocument doc = new PrintDocument1().PrntData(data, t, landscape);
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();

            Assert.Equal(pages, preview.GetPreviewPageInfo().Length);
        }
    }
}
