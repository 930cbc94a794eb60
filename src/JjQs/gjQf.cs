using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JjQs
{
    /// <summary>
    /// A drop-down list of text values, each shown by its own text (the language filter of the
    /// online downloader VVj.IVI, the performance counter lists of KtG.FormPerfMon). SelectedValue
    /// is the value of the selected entry, null when none is selected.
    /// </summary>
    public class gjQf : ComboBox
    {
        /// <summary>An entry: its value and the text shown for it.</summary>
        public class Item
        {
            public readonly string Value;
            public readonly string Text;

            public Item(string value, string text)
            {
                Value = value ?? "";
                Text = text ?? "";
            }

            public override string ToString()
            {
                return Text;
            }
        }

        public gjQf()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>The timer events this list follows (kept for the app timer).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TIeT.AIeX BFTimerChangeEvents { get; set; }

        /// <summary>True to use a monospaced font instead of the default font.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BFUseMonospacedFont { get; set; }

        /// <summary>True to stop the control using the modern font.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BFDontUseNiceFont { get; set; }

        /// <summary>The number of entries.</summary>
        public int ajLb => Items.Count;

        /// <summary>The value of the selected entry; null when none is selected.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string SelectedValue => (base.SelectedItem as Item)?.Value;

        public void ClearItems()
        {
            Items.Clear();
        }

        public void AddItem(string value, string text)
        {
            Items.Add(new Item(value, text));
        }

        /// <summary>The first entry holding the value (case ignored when ignoreCase); null when none does.</summary>
        public Item GetItemByValue(string value, bool ignoreCase)
        {
            foreach (object entry in Items)
            {
                if (entry is Item item && string.Equals(item.Value, value ?? "", ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Selects the first entry holding the value; nothing is selected when no entry holds it.</summary>
        public void SelectItemByValue(string value, bool ignoreCase)
        {
            SelectedItem = GetItemByValue(value, ignoreCase);
        }

        /// <summary>Selects the first entry; nothing when the list is empty.</summary>
        public void SelectFirstItem()
        {
            SelectedIndex = Items.Count > 0 ? 0 : -1;
        }
    }
}
