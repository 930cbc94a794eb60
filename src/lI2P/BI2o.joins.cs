using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gj7P;
using WEYJ;

namespace lI2P
{
    public partial class BI2o<TValue>
    {
        /// <summary>
        /// The message above a filter box, the list of the given entries under it (checkboxes when
        /// several may be picked; an entry already picked starts checked or selected), and a row of
        /// the given buttons right-aligned below, each button's Tag holding its kIS5. The first
        /// button that closes with OK is the accept button that a double click presses. Typing in
        /// the filter box refilters the list; the up and down arrows move the selection.
        /// </summary>
        internal BI2o(zIfU.BFData bfData, string message, List<JISV.JISa<TValue>.kEkI> items, List<uIS3.kIS5> buttons, bool multiSelect, bool clickSelectsItem) : base(bfData, "BFFormMessageConfirmList", false)
        {
            this.items = items ?? new List<JISV.JISa<TValue>.kEkI>();
            this.clickSelectsItem = clickSelectsItem;
            this.listViewItems = new List<ej7o<JISV.JISa<TValue>.kEkI>.AnT0>();
            InitializeComponent();
            this.Controls.Add(new Label { Location = new Point(8, 8), Size = new Size(496, 20), Text = message ?? "", AutoEllipsis = true });
            txtFilter = new UEY7 { Location = new Point(8, 30), Size = new Size(496, 20), TabIndex = 1 };
            txtFilter.TextChanged += (sender, e) => txtFilterCallback();
            txtFilter.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Up) { TxtFilter_KeyPressedUpArrow(); e.Handled = true; }
                else if (e.KeyCode == Keys.Down) { TxtFilter_KeyPressedDownArrow(); e.Handled = true; }
            };
            this.Controls.Add(txtFilter);
            lvItems.MultiSelect = multiSelect;
            lvItems.CheckBoxes = multiSelect;
            lvItems.Size = new Size(496, 200);
            using (var update = lvItems.xjJ2(BFListViewClearModeEnum.ClearItemsAndGroups, BFListViewResizeColumnsModeEnum.FirstTimeOnly))
            {
                foreach (JISV.JISa<TValue>.kEkI item in this.items)
                {
                    var row = new ej7o<JISV.JISa<TValue>.kEkI>.AnT0(item.PEkE, (tImq.FIma)null, item);
                    listViewItems.Add(row);
                    update.Add(row);
                }
            }
            foreach (var row in lvItems.bjhE)
            {
                if (row.SnTk == null || !row.SnTk.NEkc) continue;
                if (multiSelect) row.Checked = true;
                else row.Selected = true;
            }
            this.ClientSize = new Size(514, lvItems.Bottom + 8 + 24 + 8);
            int right = this.ClientSize.Width - 8;
            for (int i = (buttons?.Count ?? 0) - 1; i >= 0; i--)
            {
                ujYt.djYV button = new ujYt.djYV { Text = buttons[i].Text, Tag = buttons[i], Size = new Size(buttons[i].Width, 24), TabIndex = 2 + i };
                button.Location = new Point(right - button.Width, lvItems.Bottom + 8);
                button.Click += this.Button_Click;
                this.Controls.Add(button);
                right = button.Left - 8;
            }
            for (int i = 0; i < (buttons?.Count ?? 0); i++)
            {
                if (buttons[i].BISZ != DialogResult.OK) continue;
                foreach (Control control in this.Controls)
                {
                    if (control.Tag == buttons[i]) { base.AcceptButton = (IButtonControl)control; break; }
                }
                break;
            }
        }
    }
}
