using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ojLN;

namespace VIUX
{
    public partial class QIU6<TValue>
    {
        /// <summary>
        /// The message above a drop-down list of the given entries, the entry holding
        /// valueDefaultSelect selected, and OK and Cancel buttons on the right of the row below; each
        /// button's Tag holds its kIS5, which Button_Click reads. Closing any other way leaves the
        /// result Cancel.
        /// </summary>
        private QIU6(zIfU.BFData bfData, ValtaRel.ThemedForm owner, string message, List<BjL9<TValue>.snYZ> listItems, TValue valueDefaultSelect) : base(bfData, "BFFormMessageChoiceList", false)
        {
            InitializeComponent();
            this.Controls.Add(new Label { Location = new Point(8, 8), Size = new Size(498, 20), Text = message ?? "", AutoEllipsis = true });
            lstChoices = new BjL9<TValue> { Location = new Point(8, 32), Size = new Size(498, 24), TabIndex = 0 };
            foreach (BjL9<TValue>.snYZ item in listItems)
            {
                lstChoices.Items.Add(item);
            }
            lstChoices.SelectValue(valueDefaultSelect);
            this.Controls.Add(lstChoices);
            List<uIS3.kIS5> buttons = new List<uIS3.kIS5> { new uIS3.kIS5(bfData.bIs1().uIdB(), DialogResult.OK, null, 80), new uIS3.kIS5(bfData.bIs1().WIdO(), DialogResult.Cancel, null, 80) };
            int right = this.ClientSize.Width - 8;
            for (int i = buttons.Count - 1; i >= 0; i--)
            {
                ujYt.djYV button = new ujYt.djYV { Text = buttons[i].Text, Tag = buttons[i], Size = new Size(buttons[i].Width, 24), TabIndex = 1 + i };
                button.Location = new Point(right - button.Width, 64);
                button.Click += this.Button_Click;
                this.Controls.Add(button);
                right = button.Left - 8;
            }
        }
    }
}
