/*
 * Checks the sales-return form's lookups, code validation, amount arithmetic, line deletion,
 * preview and printing by sending real X keyboard and mouse events. xUnit builds a new instance
 * for each test, so every test gets a fresh form, shown in the constructor and closed by Dispose.
 * A modal window blocks the code that opens it, so Answer queues a timer before that action, and
 * the timer acts on the window from inside its message loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OEUPDTSRT_IXDEFEN;
using Xunit;

// Drives the sales-return form as a user does (keys and clicks through xdotool on the X display),
// against the demo rows of db/schema.sql.
public class FormTests : IDisposable
{
    const string Invalid = "Invalid Code, please enter a valid one!";
    readonly OEUpdtSRT f = new OEUpdtSRT();

    public FormTests()
    {
        f.Show();
        Type(0, 0, "1");     // the line no. first: Mono checks no value typed into the grid's new row
    }

    public void Dispose() => f.Close();

    // Types text into a cell and leaves it, so that CellEndEdit fires.
    void Type(int row, int col, string text)
    {
        // BeginEdit must come before the text is set, since EditingControl exists only while a
        // cell is in edit mode.
        f.DataGridView1.CurrentCell = f.DataGridView1[col, row];
        f.DataGridView1.BeginEdit(true);
        f.DataGridView1.EditingControl.Text = text;
        f.DataGridView1.EndEdit();
    }

    object Cell(int col) => f.DataGridView1[col, 0].Value;

    // Runs xdotool, then lets the form work until done.
    static void Xdo(string args, Func<bool> done)
    {
        // Pending events run first so that focus and layout are settled before xdotool sends
        // input; the wait gives up after 50 polls of 100 ms, leaving the failure to the caller's
        // assertion.
        Application.DoEvents();
        Process.Start("xdotool", args).WaitForExit();
        for (int i = 0; i < 50 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(100);
        }
    }

    // Answers the next window that opens over the form.
    static void Answer(Action<Form> act)
    {
        // A WinForms timer ticks on the UI thread, including while ShowDialog runs its own loop,
        // so it can reach a dialog that is blocking the test.
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(w => !(w is OEUpdtSRT) && w.Visible);
            if (top == null) return;
            t.Stop();
            act(top);
        };
        t.Start();
    }

    // Picks the row with this code in the lookup list and presses Enter.
    static void Pick(string code) => Answer(w =>
    {
        DataGridView g = (DataGridView)w.Controls[0];
        // Single fails the test if the code is missing from the list or appears in it twice.
        g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[0].Value, code)).Cells[0];
        g.Focus();
        // Enter reaches the list's PreviewKeyDown handler, which returns the current row's code
        // and closes the list; done is true at once, so no polling follows.
        Xdo("key Return", () => true);
    });

    [Fact]
    public void LocationLookupButtonPutsThePickedCodeInColumn1()
    {
        Pick("L02");
        System.Drawing.Rectangle r = f.DataGridView1.GetCellDisplayRectangle(2, 0, false);
        // xdotool takes screen coordinates, so the middle of row 0's column 2 cell is mapped from
        // the grid to the screen.
        System.Drawing.Point p = f.DataGridView1.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        Xdo("mousemove " + p.X + " " + p.Y + " click 1", () => Equals(Cell(1), "L02"));
        Assert.Equal("L02", Cell(1));
    }

    [Fact]
    public void F2InColumn1OpensTheLocationLookup()
    {
        Pick("L01");
        f.DataGridView1.CurrentCell = f.DataGridView1[1, 0];
        // Activating the form gives it X keyboard focus, so the F2 key reaches the grid.
        f.Activate();
        Xdo("key F2", () => Equals(Cell(1), "L01"));
        Assert.Equal("L01", Cell(1));
    }

    [Fact]
    public void ItemLookupFillsCodeDescriptionAndPackSize()
    {
        Pick("I002");
        Type(0, 3, "?");
        Assert.Equal(new object[] { "I002", "Shampoo 200ml", 24m }, new[] { Cell(3), Cell(5), Cell(6) });
    }

    [Theory]
    [InlineData("L01", " ")]
    [InlineData("", " ")]
    [InlineData("ZZZ", Invalid)]
    [InlineData("L03", Invalid)]    // inactive
    [InlineData("L09", Invalid)]    // another branch's
    public void LocationCodeIsChecked(string code, string message)
    {
        Type(0, 1, code);
        Assert.Equal(message, f.txtMessage.Text);
    }

    [Fact]
    public void ItemCodeFillsOrClearsTheLine()
    {
        Type(0, 3, "I001");
        Assert.Equal(new object[] { "Soap 100g", 12m, " " }, new[] { Cell(5), Cell(6), f.txtMessage.Text });
        Type(0, 3, "I004");     // inactive
        Assert.Equal(new object[] { " ", 0, Invalid }, new[] { Cell(5), Cell(6), f.txtMessage.Text });
    }

    [Fact]
    public void AmountsFollowQtyRateDiscountAndTax()
    {
        Type(0, 7, "10");
        Type(0, 8, "120");
        Type(0, 10, "5");
        Type(0, 12, "17");
        // Worked numbers: 10 × 120 = 1200; a 5% discount is 60; 17% tax on 1140 is 193.8; the net
        // is 1140 + 193.8 = 1333.8.
        Assert.Equal(new object[] { 1200.0, 60.0, 193.8, 1333.8 }, new[] { Cell(9), Cell(11), Cell(13), Cell(14) });
        Assert.Equal("1,333.80", f.totlamnt.Text);
        Type(0, 7, "20");       // qty changed after the rate
        Assert.Equal(new object[] { 2400.0, 120.0, 387.6, 2667.6 }, new[] { Cell(9), Cell(11), Cell(13), Cell(14) });
        Assert.Equal("2,667.60", f.totlamnt.Text);
    }

    [Fact]
    public void DeletingALineLowersTheTotal()
    {
        Type(0, 7, "1");
        Type(0, 8, "100");
        Type(1, 0, "2");
        Type(1, 7, "2");
        Type(1, 8, "50");
        // 1 × 100 + 2 × 50 = 200, and deleting row 1 leaves 100.
        Assert.Equal("200.00", f.totlamnt.Text);
        f.DataGridView1.CurrentCell = f.DataGridView1[0, 1];
        f.DataGridView1.Rows[1].Selected = true;
        f.Activate();
        Xdo("key Delete", () => f.totlamnt.Text != "200.00");
        Assert.Equal("100.00", f.totlamnt.Text);
    }

    int Pages(string vochno, Button button, Action<Form> answer)
    {
        int pages = 0;
        f.vochtype.Text = "SRT";
        f.vochno.Text = vochno;
        // Each test has its own form, so only this test's pages are counted; a modal preview makes
        // PerformClick return only after the answer closes it.
        f.PrintDocument1.PrintPage += (s, e) => pages++;
        if (answer != null) Answer(answer);
        button.PerformClick();
        return pages;
    }

    [Fact]
    public void PreviewShowsTheSavedVoucher()
    {
        Form shown = null;
        Assert.True(Pages("0001", f.cmdPrvw, w => { shown = w; w.Close(); }) > 0);
        Assert.IsType<PrintPreviewDialog>(shown);
    }

    [Fact]
    public void UnknownVoucherSaysSoAndMakesNoDocument()
    {
        Form shown = null;
        Assert.Equal(0, Pages("9999", f.cmdPrvw, w => { shown = w; w.Close(); }));
        Assert.Contains("MessageBox", shown.GetType().Name);
    }

    [Fact]
    public void PrintWritesTheVoucherToThePdfPrinter()
    {
        string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        // Files already in the folder are recorded, so that only the newly written PDF is read.
        string[] before = Directory.CreateDirectory(dir).GetFiles("*.pdf").Select(i => i.FullName).ToArray();
        Assert.Equal(1, Pages("0001", f.cmdPrnt, null));
        string text = "";
        // Polls up to 60 times at 500 ms, about 30 seconds, for the spooled PDF, reading its text
        // with pdftotext, which writes to standard output when given "-".
        for (int i = 0; i < 60 && !text.Contains("2,796.30"); i++)
        {
            Thread.Sleep(500);
            foreach (string pdf in Directory.GetFiles(dir, "*.pdf").Except(before))
                text = Process.Start(new ProcessStartInfo("pdftotext", pdf + " -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
        }
        Assert.Contains("Soap 100g", text);
        Assert.Contains("Shampoo 200ml", text);
        Assert.Contains("2,796.30", text);
    }
}
