/*
 * Replaces control texts in place with their Trans.Tr translations. TranslateControls walks the
 * control tree recursively. It changes the Text of labels, buttons, group boxes, tab pages and
 * check boxes, the column headers of DataGridView and ListView, and top-level ToolStrip items.
 * Dropdown sub-items of ToolStrip items are not visited.
 */
using System.Windows.Forms;

namespace NetworkSettingsGR
{
    public class Translate
    {
        public Translate()
        {
        }

        public void TranslateControls(Control f)
        {
            foreach (Control ctl in f.Controls)
            {
                if (ctl is Label || ctl is Button || ctl is GroupBox || ctl is TabPage || ctl is CheckBox)
                    ctl.Text = Trans.Tr(ctl.Text);
                else if (ctl is DataGridView)
                {
                    foreach (DataGridViewColumn dgc in (ctl as DataGridView).Columns)
                        dgc.HeaderText = Trans.Tr(dgc.HeaderText);
                }
                else if (ctl is ListView)
                {
                    foreach (ColumnHeader dgc in (ctl as ListView).Columns)
                        dgc.Text = Trans.Tr(dgc.Text);
                }
                else if (ctl is ToolStrip)
                {
                    foreach (ToolStripItem t in (ctl as ToolStrip).Items)
                        t.Text = Trans.Tr(t.Text);
                }
                // Recursion covers every control with children, including group boxes and tab
                // pages whose own text was just translated.
                if (ctl.HasChildren)
                    TranslateControls(ctl);
            }
        }
    }
}
