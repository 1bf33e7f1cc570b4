/*
 * Keeps the sales-return form's running total and prints a voucher from a DataTable. The table's
 * first row supplies the header and footer fields, and each of its rows is one voucher line.
 * PrintVoucher stores the table and scale in fields, then starts a preview or a print. That raises
 * BeginPrint, which resets prntRow, and then PrintPage once per page, which resumes drawing lines
 * from prntRow.
 */
using System;
using System.Drawing;
using Microsoft.VisualBasic;
namespace OEUPDTSRT_IXDEFEN
{
    public partial class OEUpdtSRT
    {
        internal readonly System.Drawing.Printing.PrintDocument PrintDocument1 = new System.Drawing.Printing.PrintDocument();
        private System.Data.DataTable prntTable;
        private int prntRow;
        private float prntScale;
        /// <summary>
        /// The three arrays are parallel by index, with 14 entries each; widths are in hundredths
        /// of an inch and add up to 660, about 6.6 inches.
        /// </summary>
        private static readonly string[] prntCols = { "tranno", "locacode", "itemcode", "itemdesc", "packsize", "pkngunit", "qty", "rate", "amount", "discpct", "discamnt", "staxpct", "staxamnt", "netamnt" };
        private static readonly string[] prntHeads = { "No", "Loc", "Item", "Description", "Pack", "Unit", "Qty", "Rate", "Amount", "Disc%", "Disc", "Tax%", "Tax", "Net" };
        private static readonly int[] prntWidths = { 25, 35, 45, 140, 35, 30, 35, 45, 55, 35, 40, 35, 45, 60 };

        public OEUpdtSRT()
        {
            InitializeComponent();
            AddMode = 1;
            PrintDocument1.BeginPrint += (s, e) => prntRow = 0;
            PrintDocument1.PrintPage += PrintDocument1_PrintPage;
        }

        private void RefrTotal()
        {
            double total = 0;
            // Column 14 holds the line's net amount, and Val reads the leading number of each
            // value's text; nets of 1333.8 and 100 show as 1,433.80.
            foreach (System.Windows.Forms.DataGridViewRow row in DataGridView1.Rows)
                total += Conversion.Val(row.Cells[14].Value);
            totlamnt.Text = Strings.Format(total, "#,##0.00");
        }

        // destout 1: print preview on screen; 2: the default printer.
        private void PrintVoucher(System.Data.DataTable dt, int destout)
        {
            prntTable = dt;
            // Mono's printer graphics take a hundredth of an inch for a point: scale its page back.
            prntScale = destout == 2 && Type.GetType("Mono.Runtime") != null ? 0.72f : 1f;
            PrintDocument1.DocumentName = vochtype.Text + " " + vochno.Text;
            // Any destout other than 1 goes straight to the default printer.
            if (destout == 1)
                using (System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog { Document = PrintDocument1, Size = new Size(900, 700) })
                    dlg.ShowDialog(this);
            else
                PrintDocument1.Print();
        }

        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Row 0 supplies the header and footer fields on every page, so the table needs at
            // least one row.
            System.Data.DataRow h = prntTable.Rows[0];
            e.Graphics.ScaleTransform(prntScale, prntScale);
            using (Font font = new Font("Arial", 8))
            {
                // Line height is taken at 100 dpi to match the page's hundredth-of-an-inch units.
                float y = e.MarginBounds.Top, lh = font.GetHeight(100);
                Action<string> line = text => { e.Graphics.DrawString(text, font, Brushes.Black, e.MarginBounds.Left, y); y += lh; };
                Action<Func<int, string>> cols = text =>
                {
                    float x = e.MarginBounds.Left;
                    for (int i = 0; i < prntCols.Length; x += prntWidths[i++])
                        e.Graphics.DrawString(text(i), font, Brushes.Black, x, y);
                    y += lh;
                };
                line(h["distname"] + "   " + h["distaddr"]);
                line("Tel: " + h["disttel"] + "   Email: " + h["emailid"] + "   GST: " + h["sregno"] + "   NTN: " + h["ntnno"]);
                line("SALES RETURN  " + h["vochtype"] + "-" + h["vochno"] + "   Date: " + Strings.Format(h["vochdate"], "dd/MM/yyyy") + "   Ref: " + h["refno"] + " " + Strings.Format(h["refdate"], "dd/MM/yyyy"));
                line("Party: " + h["PrtyCode"] + " " + h["PrtyName"] + ", " + h["PrtyAddr"] + "   Tel: " + h["PrtyTel"] + "   GST: " + h["PrtyGST"]);
                line("Salesperson: " + h["spercode"] + " " + h["spername"]);
                y += lh;
                cols(i => prntHeads[i]);
                // prntRow is a field, so each page continues where the previous one stopped; a row
                // is drawn only if its full height fits above the bottom margin.
                for (; prntRow < prntTable.Rows.Count && y + lh <= e.MarginBounds.Bottom; prntRow++)
                    cols(i => Convert.ToString(prntTable.Rows[prntRow][prntCols[i]]));
                // Another page is requested while rows remain, or when fewer than eight line
                // heights are left for the blank line, total and five footers; that next page then
                // draws only the header, column heads and footer.
                e.HasMorePages = prntRow < prntTable.Rows.Count || y + 8 * lh > e.MarginBounds.Bottom;
                if (e.HasMorePages) return;
                y += lh;
                // Compute sums netamnt over the whole table, not just this page's rows.
                line("Net Total: " + Strings.Format(prntTable.Compute("sum(netamnt)", ""), "#,##0.00") + "   Cartage: " + h["cartamnt"]);
                for (int i = 1; i <= 5; i++)
                    line(Convert.ToString(h["footer" + i]));
            }
        }
    }
}
