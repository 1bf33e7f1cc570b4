using System;
using System.Windows.Forms;
namespace OEUPDTSRT_IXDEFEN
{
    public static class HelpModule
    {
        // A modal list of codes and descriptions for helpName ("locacode" or "itemcode"), leaving out
        // cancelled and inactive ones. Returns the picked row's value of column field (Enter or a
        // double-click), "" on Esc or close. The calls pass "" for filter and seek, which it does not use.
        public static string HelpShow(string helpName, string formName, string filter, string field, string seek)
        {
            string mQuery = helpName == "locacode"
                ? "select locacode, locadesc from icloca where brancode=@p0 and "
                : "select itemcode, itemdesc from icitems where ";
            mQuery += "(iscancel is null or iscancel<=0) and (inactive is null or inactive<=0) order by 1";
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            grid.DataSource = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery, Convert.ToInt32(DLLModule.sBranCode));
            using (Form frm = new Form { Text = helpName, Name = formName + "_" + helpName, ClientSize = new System.Drawing.Size(400, 300), StartPosition = FormStartPosition.CenterParent })
            {
                string picked = "";
                void Pick()
                {
                    if (grid.CurrentRow != null) picked = Convert.ToString(grid.CurrentRow.Cells[field].Value);
                    frm.Close();
                }
                frm.Controls.Add(grid);
                grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Pick(); };
                grid.PreviewKeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter) Pick();
                    else if (e.KeyCode == Keys.Escape) frm.Close();
                };
                frm.ShowDialog();
                return picked;
            }
        }
    }
}
