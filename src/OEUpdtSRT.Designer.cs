using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace OEUPDTSRT_IXDEFEN
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class OEUpdtSRT : System.Windows.Forms.Form
    {
        private int AddMode;
        private string mQuery;
        private string mErrMessage;

        #region Windows Form Designer generated code
        internal virtual System.Windows.Forms.ToolStripStatusLabel txtMessage { get; set; }
        internal virtual System.Windows.Forms.TabControl TabControl1 { get; set; }
        internal virtual System.Windows.Forms.TabPage TabPage1 { get; set; }
        internal virtual System.Windows.Forms.TextBox cartcode { get; set; }
        internal virtual System.Windows.Forms.TextBox cartamnt { get; set; }
        internal virtual System.Windows.Forms.DateTimePicker vochdate { get; set; }
        internal virtual System.Windows.Forms.TextBox vochtype { get; set; }
        internal virtual System.Windows.Forms.TextBox vochno { get; set; }
        internal virtual System.Windows.Forms.TextBox corrcode { get; set; }
        internal virtual System.Windows.Forms.DataGridView DataGridView1 { get; set; }
        internal virtual System.Windows.Forms.TextBox refno { get; set; }
        internal virtual System.Windows.Forms.Button cmdPrvw { get; set; }
        internal virtual System.Windows.Forms.Button cmdPrnt { get; set; }
        internal virtual System.Windows.Forms.TextBox totlamnt { get; set; }

        private void InitializeComponent()
        {
            txtMessage = new System.Windows.Forms.ToolStripStatusLabel(" ");
            TabControl1 = new System.Windows.Forms.TabControl();
            TabPage1 = new System.Windows.Forms.TabPage("Detail");
            vochtype = new System.Windows.Forms.TextBox();
            vochno = new System.Windows.Forms.TextBox();
            vochdate = new System.Windows.Forms.DateTimePicker { Format = System.Windows.Forms.DateTimePickerFormat.Short };
            refno = new System.Windows.Forms.TextBox();
            corrcode = new System.Windows.Forms.TextBox();
            cartcode = new System.Windows.Forms.TextBox();
            cartamnt = new System.Windows.Forms.TextBox();
            DataGridView1 = new System.Windows.Forms.DataGridView { Dock = System.Windows.Forms.DockStyle.Fill };
            cmdPrvw = new System.Windows.Forms.Button { Text = "Preview", Location = new System.Drawing.Point(12, 440) };
            cmdPrnt = new System.Windows.Forms.Button { Text = "Print", Location = new System.Drawing.Point(92, 440) };
            totlamnt = new System.Windows.Forms.TextBox { ReadOnly = true, Location = new System.Drawing.Point(790, 440), TextAlign = System.Windows.Forms.HorizontalAlignment.Right };

            string[] captions = { "Voucher Type", "Voucher No", "Date", "Ref No", "Party", "Salesperson", "Cartage", "Net Total" };
            System.Windows.Forms.Control[] boxes = { vochtype, vochno, vochdate, refno, corrcode, cartcode, cartamnt, totlamnt };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (i < 7)
                    boxes[i].SetBounds(120 + i % 2 * 340, 12 + i / 2 * 28, 200, 20);
                Controls.Add(new System.Windows.Forms.Label { Text = captions[i], AutoSize = true, Location = new System.Drawing.Point(boxes[i].Left - 100, boxes[i].Top + 3) });
                Controls.Add(boxes[i]);
            }

            string[] heads = { "No", "Location", "", "Item", "", "Description", "Pack", "Qty", "Rate", "Amount", "Disc %", "Discount", "Tax %", "Tax", "Net" };
            for (int i = 0; i < heads.Length; i++)
            {
                System.Windows.Forms.DataGridViewColumn col = i == 2 || i == 4
                    ? new System.Windows.Forms.DataGridViewButtonColumn { Text = "...", UseColumnTextForButtonValue = true, Width = 24 }
                    : (System.Windows.Forms.DataGridViewColumn)new System.Windows.Forms.DataGridViewTextBoxColumn { Width = i == 5 ? 150 : 50 };
                col.HeaderText = heads[i];
                col.ReadOnly = Array.IndexOf(new[] { 5, 6, 9, 11, 13, 14 }, i) >= 0;
                DataGridView1.Columns.Add(col);
            }
            DataGridView1.CellClick += DataGridView1_CellClick;
            DataGridView1.KeyDown += DataGridView1_KeyDown;
            DataGridView1.CellEndEdit += DataGridView1_CellEndEdit;
            DataGridView1.UserDeletedRow += DataGridView1_UserDeletedRow;
            DataGridView1.RowsRemoved += (s, e) => RefrTotal();     // Mono's Delete key raises no UserDeletedRow
            cmdPrvw.Click += cmdPrvw_Click;
            cmdPrnt.Click += cmdPrnt_Click;

            TabPage1.Controls.Add(DataGridView1);
            TabControl1.TabPages.Add(TabPage1);
            TabControl1.SetBounds(12, 124, 876, 306);
            System.Windows.Forms.StatusStrip StatusStrip1 = new System.Windows.Forms.StatusStrip();
            StatusStrip1.Items.Add(txtMessage);
            Controls.AddRange(new System.Windows.Forms.Control[] { TabControl1, cmdPrvw, cmdPrnt, StatusStrip1 });
            Name = "OEUpdtSRT";
            Text = "Sales Return";
            ClientSize = new System.Drawing.Size(900, 500);
        }
        #endregion

        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void DataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (AddMode >= 1)
            {
                System.Data.DataTable dt, dt1;
                var _with7 = DataGridView1;

                if (_with7.Rows.Count >= 1)
                {
                    if (_with7.CurrentCell.ColumnIndex == 2)
                    {
                        DataGridView1[1, _with7.CurrentCell.RowIndex].Value = HelpModule.HelpShow("locacode", this.Name, "", "locacode", "");

                        mQuery = "Select * from icloca ";
                        mQuery += "where (iscancel is null or iscancel<=0) ";
                        mQuery = mQuery + "and brancode=" + DLLModule.sBranCode + " and locacode='" + SqlText(DataGridView1.CurrentRow.Cells[1].Value) + "' ";

                        dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);

                        mErrMessage = " ";
                        if (dt.Rows.Count <= 0)
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[1].Value))) > 0)
                            {
                                mErrMessage = "Invalid Code, please enter a valid one!";
                                _with7.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(dt.Rows[0]["locacode"]))
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[1].Value))) > 0 & e.RowIndex != _with7.Rows.Count - 1)
                            {
                                mErrMessage = "Invalid Code, please enter a valid one!";
                                _with7.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                    }

                    else if (_with7.CurrentCell.ColumnIndex == 4)
                    {
                        DataGridView1[3, _with7.CurrentCell.RowIndex].Value = HelpModule.HelpShow("itemcode", this.Name, "", "itemcode", "");

                        mQuery = "Select * from icitems ";
                        mQuery += "where (iscancel is null or iscancel<=0) ";
                        mQuery = mQuery + "and itemcode='" + SqlText(DataGridView1.CurrentRow.Cells[3].Value) + "' ";

                        dt1 = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);

                        mErrMessage = " ";
                        if (dt1.Rows.Count <= 0)
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[3].Value))) > 0)
                            {
                                mErrMessage = "Invalid Code, please enter a valid one!";
                                _with7.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(dt1.Rows[0]["itemcode"]))
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[3].Value))) > 0 & e.RowIndex != _with7.Rows.Count - 1)
                            {
                                mErrMessage = "Invalid Code, please enter a valid one!";
                                _with7.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else
                        {
                            DataGridView1.CurrentRow.Cells[5].Value = (Information.IsDBNull(dt1.Rows[0]["itemdesc"]) ? "" : dt1.Rows[0]["itemdesc"]);
                            DataGridView1.CurrentRow.Cells[6].Value = (Information.IsDBNull(dt1.Rows[0]["packsize"]) ? 0 : dt1.Rows[0]["packsize"]);
                        }
                    }
                }
            }
        }

        private void DataGridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (AddMode >= 1)
            {
                switch (e.KeyCode)
                {

                    case System.Windows.Forms.Keys.F2:
                        {
                            if (DataGridView1.Rows.Count >= 1)
                            {
                                if (DataGridView1.CurrentCell.ColumnIndex == 1)
                                    DataGridView1[1, DataGridView1.CurrentCell.RowIndex].Value = HelpModule.HelpShow("locacode", this.Name, "", "locacode", "");
                                else if (DataGridView1.CurrentCell.ColumnIndex == 3)
                                    DataGridView1[3, DataGridView1.CurrentCell.RowIndex].Value = HelpModule.HelpShow("itemcode", this.Name, "", "itemcode", "");
                                DataGridView1.Focus();
                            }

                            break;
                        }
                }
            }
        }

        private void DataGridView1_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Data.DataTable dt, dt1;

            if (AddMode >= 1)
            {
                if (DataGridView1.ReadOnly == false & DataGridView1.RowCount > 0)
                {
                    txtMessage.Text = " ";
                    if (e.ColumnIndex == 1)
                    {
                        if (Operators.ConditionalCompareObjectEqual(DataGridView1.CurrentRow.Cells[1].Value, "?", false))
                            DataGridView1[1, DataGridView1.CurrentCell.RowIndex].Value = HelpModule.HelpShow("locacode", this.Name, "", "locacode", "");
                        mQuery = "Select * from icloca ";
                        mQuery += "where (iscancel is null or iscancel<=0) ";
                        mQuery += "and (inactive is null or inactive<=0) ";
                        mQuery = mQuery + "and brancode=" + DLLModule.sBranCode + " and locacode='" + SqlText(DataGridView1.CurrentRow.Cells[1].Value) + "' ";

                        dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);

                        txtMessage.Text = " ";
                        if (dt.Rows.Count <= 0)
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[1].Value))) > 0)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(dt.Rows[0]["locacode"]))
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[1].Value))) > 0 & e.RowIndex != DataGridView1.Rows.Count - 1)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                    }
                    else if (e.ColumnIndex == 3)
                    {
                        if (Operators.ConditionalCompareObjectEqual(DataGridView1.CurrentRow.Cells[3].Value, "?", false))
                            DataGridView1[3, DataGridView1.CurrentCell.RowIndex].Value = HelpModule.HelpShow("itemcode", this.Name, "", "itemcode", "");
                        mQuery = "Select a.* ";
                        mQuery += "from icitems a ";
                        mQuery += "where (a.iscancel is null or a.iscancel<=0) ";
                        mQuery += "and (a.inactive is null or a.inactive<=0) ";
                        mQuery = mQuery + "and a.itemcode='" + SqlText(DataGridView1.CurrentRow.Cells[3].Value) + "' ";

                        dt1 = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);

                        txtMessage.Text = " ";
                        DataGridView1.CurrentRow.Cells[5].Value = " ";
                        DataGridView1.CurrentRow.Cells[6].Value = 0;
                        if (dt1.Rows.Count <= 0)
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[3].Value))) > 0)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(dt1.Rows[0]["itemcode"]))
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells[3].Value))) > 0 & e.RowIndex != DataGridView1.Rows.Count - 1)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else
                        {
                            DataGridView1.CurrentRow.Cells[5].Value = (Information.IsDBNull(dt1.Rows[0]["ItemDesc"]) ? "" : dt1.Rows[0]["ItemDesc"]);
                            DataGridView1.CurrentRow.Cells[6].Value = (Information.IsDBNull(dt1.Rows[0]["packsize"]) ? 0 : dt1.Rows[0]["packsize"]);
                        }
                    }
                    else if (e.ColumnIndex == 7 || e.ColumnIndex == 8)
                    {
                        DataGridView1.CurrentRow.Cells[9].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells[7].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells[8].Value), 2);
                        DataGridView1.CurrentRow.Cells[11].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells[10].Value), 100), 0);
                        DataGridView1.CurrentRow.Cells[13].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells[11].Value)) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells[12].Value), 100), 2);
                        DataGridView1.CurrentRow.Cells[14].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells[11].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells[13].Value), 2);

                    }

                    else if (e.ColumnIndex == 10)
                    {
                        DataGridView1.CurrentRow.Cells[11].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells[10].Value), 100), 0);
                        DataGridView1.CurrentRow.Cells[13].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells[11].Value)) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells[12].Value), 100), 2);
                        DataGridView1.CurrentRow.Cells[14].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells[11].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells[13].Value), 2);

                    }

                    else if (e.ColumnIndex == 12)
                    {
                        DataGridView1.CurrentRow.Cells[13].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells[11].Value)) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells[12].Value), 100), 2);
                        DataGridView1.CurrentRow.Cells[14].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells[9].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells[11].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells[13].Value), 2);
                    }
                }

                RefrTotal();
            }
        }

        private void DataGridView1_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            RefrTotal();
        }


        private void cmdPrnt_Click(object sender, System.EventArgs e)
        {
            RefrPrnt(2);
        }

        private void cmdPrvw_Click(object sender, System.EventArgs e)
        {
            RefrPrnt(1);
        }
        private void RefrPrnt(int destout)
        {
            TabControl1.SelectedTab = TabPage1;

            this.Cursor = System.Windows.Forms.Cursors.AppStarting;

            System.Data.DataTable dt1;
            string mQuery;

            mQuery = "select '" + SqlText(DLLModule.sCompName) + "' as distname,";
            mQuery = mQuery + "'" + SqlText(DLLModule.sCompaddr) + "' as distaddr,'" + SqlText(DLLModule.sComptelno) + "' as disttel,";
            mQuery = mQuery + "'' as url,'" + SqlText(DLLModule.sCompemailid) + "' as emailid,";
            mQuery = mQuery + "'" + SqlText(DLLModule.sCompgstno) + "' as sregno,'" + SqlText(DLLModule.sCompntnno) + "' as ntnno,";
            mQuery += "a.vochtype,a.vochno,a.vochdate,a.refno,a.refdate,";
            mQuery += "c.acctdesc as PrtyName,";
            mQuery += "c.address as PrtyAddr,c.telno as PrtyTel,c.strno as PrtyGST,";
            mQuery += "a.corrcode as PrtyCode,c.acctdesc as PrtyDesc,";
            mQuery += "a.footer1,a.footer2,a.footer3,a.footer4,a.footer5,a.cartamnt,";
            mQuery = mQuery + "b.tranno,b.locacode,b.itemcode,d.itemdesc,d.packsize,d.pkngunit,";
            mQuery += "b.qty,b.rate,b.amount,b.discpct,b.discamnt,b.staxpct,b.staxamnt,b.netamnt,";
            mQuery += "a.cartcode as spercode,e.acctdesc as spername,isnull(a.cartamnt,0) as cartamnt ";

            mQuery += "from ((((glmast a ";
            mQuery += "left join ictran b on b.brancode=a.brancode and b.vochtype=a.vochtype and b.vochno=a.vochno) ";
            mQuery += "left join glaccts c on c.brancode=a.brancode and c.acctcode=a.corrcode) ";
            mQuery += "left join icitems d on d.itemcode=b.itemcode) ";
            mQuery += "left join glaccts e on e.brancode=a.brancode and e.acctcode=a.cartcode) ";
            mQuery += "where isnull(a.iscancel,0)<=0 and isnull(b.iscancel,0)<=0 ";
            mQuery = mQuery + "and a.brancode=" + DLLModule.sBranCode + " and a.vochtype='" + SqlText(vochtype.Text) + "' ";
            mQuery = mQuery + "and a.vochno='" + SqlText(vochno.Text) + "' ";

            dt1 = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            if (dt1.Rows.Count <= 0)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                Interaction.MsgBox("Data not exist for selected criteria", Microsoft.VisualBasic.MsgBoxStyle.OkOnly);
                return;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
            PrintVoucher(dt1, destout);
        }
    }
}
