// Stand-in for Infragistics' UltraComboEditor, built on the Windows Forms ComboBox.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A combo box that lists the rows of a DataTable: each item shows the row's DisplayMember column and
    /// stands for its ValueMember column. <see cref="Value"/> is the chosen item's value; with the DropDown
    /// style a text that matches no item becomes the value itself.
    /// </summary>
    public class UltraComboEditor : Control, ISupportInitialize
    {
        private readonly ComboBox comboBox = new ComboBox();
        private readonly Label nullTextLabel = new Label();
        private readonly List<Item> items = new List<Item>();
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;
        private DropDownStyle dropDownStyle;
        private object value;
        private Item selectedItem;
        private bool updating;

        public UltraComboEditor()
        {
            comboBox.Dock = DockStyle.Fill;
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            comboBox.TextChanged += ComboBox_TextChanged;
            comboBox.GotFocus += (sender, e) => ShowNullText();
            comboBox.LostFocus += (sender, e) => ShowNullText();
            nullTextLabel.ForeColor = SystemColors.GrayText;
            nullTextLabel.BackColor = SystemColors.Window;
            nullTextLabel.Location = new Point(3, 3);
            nullTextLabel.Click += (sender, e) => comboBox.Focus();
            Controls.Add(nullTextLabel);
            Controls.Add(comboBox);
            nullTextLabel.BringToFront();
            Size = new Size(144, 21);
        }

        /// <summary>Raised whenever <see cref="Value"/> changes, by the user or by code.</summary>
        public event EventHandler ValueChanged;

        /// <summary>The DataTable (or DataView) whose rows are listed.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; FillItems(); }
        }

        /// <summary>Column shown for each row; a name that is not a column of the table shows the first column.</summary>
        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; FillItems(); }
        }

        /// <summary>Column that gives each row's value; a name that is not a column of the table uses the first column.</summary>
        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; FillItems(); }
        }

        /// <summary>Accepted; items bound to a data source keep its order (the program sorts its lists itself).</summary>
        public ValueListSortStyle SortStyle { get; set; }

        /// <summary>DropDownList allows only the listed items; DropDown also takes any typed text as the value.</summary>
        public DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                updating = true;
                comboBox.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                updating = false;
                ShowValue();
            }
        }

        /// <summary>Kept; the drop-down button of the Windows Forms combo box always shows.</summary>
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }

        /// <summary>Text shown, greyed, while the value is empty.</summary>
        public string NullText
        {
            get { return nullTextLabel.Text; }
            set { nullTextLabel.Text = value; ShowNullText(); }
        }

        /// <summary>The chosen item's value, the typed text (DropDown style) or null.</summary>
        public object Value
        {
            get { return value; }
            set
            {
                if (value == DBNull.Value || (value is string text && text.Length == 0))
                    value = null;
                Item item = value == null ? null : FindByValue(value);
                if (item == null && dropDownStyle == DropDownStyle.DropDownList)
                    value = null;
                SetValue(item != null ? item.Value : value, item);
            }
        }

        /// <summary>
        /// The display text of the chosen item, or the typed text. Setting it chooses the item shown with
        /// that text; with the DropDown style any other text becomes the value, and an empty text clears it.
        /// </summary>
        public override string Text
        {
            get { return comboBox.Text; }
            set { ValueFromText(value ?? string.Empty); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            ShowNullText();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            nullTextLabel.Size = new Size(Math.Max(0, Width - SystemInformation.VerticalScrollBarWidth - 6), Math.Max(0, comboBox.Height - 6));
        }

        private void FillItems()
        {
            items.Clear();
            DataView view = dataSource as DataView ?? (dataSource as DataTable)?.DefaultView;
            if (view != null && view.Table.Columns.Count > 0)
            {
                DataColumnCollection columns = view.Table.Columns;
                DataColumn displayColumn = columns.Contains(displayMember) ? columns[displayMember] : columns[0];
                DataColumn valueColumn = columns.Contains(valueMember) ? columns[valueMember] : columns[0];
                foreach (DataRowView row in view)
                {
                    object rowValue = row[valueColumn.ColumnName];
                    items.Add(new Item(Convert.ToString(row[displayColumn.ColumnName]), rowValue == DBNull.Value ? null : rowValue));
                }
            }
            if (selectedItem != null)
                selectedItem = FindByValue(selectedItem.Value);

            updating = true;
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
            comboBox.EndUpdate();
            updating = false;
            ShowValue();
        }

        private Item FindByValue(object wanted)
        {
            return items.FirstOrDefault(item => item.Value != null && (item.Value.Equals(wanted) || item.Value.ToString() == wanted.ToString()));
        }

        private void ValueFromText(string text)
        {
            Item item = selectedItem != null && selectedItem.Text == text ? selectedItem : items.FirstOrDefault(i => i.Text == text);
            if (item != null)
                SetValue(item.Value, item);
            else if (text.Length == 0 || dropDownStyle == DropDownStyle.DropDownList)
                SetValue(null, null);
            else
                SetValue(text, null);
        }

        private void SetValue(object newValue, Item item)
        {
            bool changed = !Equals(value, newValue);
            value = newValue;
            selectedItem = item;
            ShowValue();
            if (changed)
                ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the chosen item, or the value as text, without reading it back.</summary>
        private void ShowValue()
        {
            updating = true;
            if (selectedItem != null)
            {
                comboBox.SelectedItem = selectedItem;
                if (comboBox.DropDownStyle == ComboBoxStyle.DropDown && comboBox.Text != selectedItem.Text)
                    comboBox.Text = selectedItem.Text;
            }
            else
            {
                comboBox.SelectedIndex = -1;
                string text = value == null ? string.Empty : value.ToString();
                if (comboBox.DropDownStyle == ComboBoxStyle.DropDown && comboBox.Text != text)
                    comboBox.Text = text;
            }
            updating = false;
            ShowNullText();
        }

        private void ShowNullText()
        {
            nullTextLabel.Visible = value == null && comboBox.Text.Length == 0 && !comboBox.Focused && !string.IsNullOrEmpty(nullTextLabel.Text);
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating || !(comboBox.SelectedItem is Item item))
                return;
            SetValue(item.Value, item);
        }

        private void ComboBox_TextChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            if (comboBox.DropDownStyle == ComboBoxStyle.DropDown && !comboBox.DroppedDown)
            {
                // Typed text: keep the caret where the user is typing.
                int caret = comboBox.SelectionStart;
                ValueFromText(comboBox.Text);
                if (comboBox.Focused)
                    comboBox.SelectionStart = Math.Min(caret, comboBox.Text.Length);
            }
            ShowNullText();
        }

        /// <summary>One listed row: its display text and its value.</summary>
        private sealed class Item
        {
            public Item(string text, object value)
            {
                Text = text;
                Value = value;
            }

            public string Text { get; }

            public object Value { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
