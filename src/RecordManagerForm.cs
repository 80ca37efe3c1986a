/*
 * Base form for list editors: a subclass calls Manage with its record list, list box and text
 * boxes, and the form keeps list items and records in the same order. Choosing an item copies the
 * record's fields into the text boxes by reflection, and typing copies the text back and refreshes
 * that item's title. The showing flag stops that write-back while ShowSelected fills the boxes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace CrimpConnect
{
    /// <summary>
    /// What WorksiteManagerForm and UserManagerForm share: the records listed, added, deleted and
    /// chosen, each field of the chosen record edited in the text box of the same name
    /// </summary>
    public class RecordManagerForm : Form
    {
        /// <summary>
        /// Index into both records and list items of the chosen record, or -1 for none; OnOK
        /// refuses to close while it is -1.
        /// </summary>
        public int SelectedIndex = -1;
        protected ThemeReader theme;
        private IList records;
        private ListBox list;
        private TextBox[] fields;
        private string noneChosen;
        private bool showing;

        /// <summary>
        /// Each text box's Name must match a public field of the record type exactly, because
        /// GetField looks the field up by that name for both reading and writing.
        /// </summary>
        protected void Manage(IList records, ListBox list, TextBox[] fields, string noneChosen)
        {
            this.records = records;
            this.list = list;
            this.fields = fields;
            this.noneChosen = noneChosen;
            foreach (object record in records)
            {
                list.Items.Add(this.Title(record));
            }
            list.SelectedIndexChanged += new EventHandler(this.OnSelect);
            foreach (TextBox field in fields)
            {
                field.TextChanged += new EventHandler(this.OnFieldChanged);
            }
            this.ShowSelected();
        }

        protected virtual string Title(object record)
        {
            return record.ToString();
        }

        protected virtual object NewRecord()
        {
            return new object();
        }

        private void ShowSelected()
        {
            this.showing = true;
            foreach (TextBox field in this.fields)
            {
                field.Enabled = this.SelectedIndex >= 0;
                // The cast means every edited field must be a string; with no selection the boxes
                // are emptied and disabled.
                field.Text = this.SelectedIndex >= 0 ? (string)this.records[this.SelectedIndex].GetType().GetField(field.Name).GetValue(this.records[this.SelectedIndex]) : "";
            }
            this.showing = false;
        }

        private void OnSelect(object sender, EventArgs e)
        {
            if (this.list.SelectedIndex != this.SelectedIndex)
            {
                this.SelectedIndex = this.list.SelectedIndex;
                this.ShowSelected();
            }
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            if (this.showing || this.SelectedIndex < 0)
            {
                return;
            }
            TextBox field = (TextBox)sender;
            object record = this.records[this.SelectedIndex];
            record.GetType().GetField(field.Name).SetValue(record, field.Text);
            // The title is recomputed so the list shows the edit at once.
            this.list.Items[this.SelectedIndex] = this.Title(record);
        }

        protected void OnAdd(object sender, EventArgs e)
        {
            this.records.Add(this.NewRecord());
            this.list.Items.Add(this.Title(this.records[this.records.Count - 1]));
            // Setting the list selection fires OnSelect, which shows the new record's fields.
            this.list.SelectedIndex = this.records.Count - 1;
        }

        protected void OnDelete(object sender, EventArgs e)
        {
            int index = this.SelectedIndex;
            if (index >= 0)
            {
                // Clearing the selection first runs OnSelect, which sets SelectedIndex to -1 and
                // empties the boxes before the entry at index leaves both lists.
                this.list.SelectedIndex = -1;
                this.records.RemoveAt(index);
                this.list.Items.RemoveAt(index);
            }
        }

        protected void OnOK(object sender, EventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                MessageBox.Show(this.noneChosen, "History", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        protected void OnLoad(object sender, EventArgs e)
        {
            this.theme.ApplyTo(this);
        }
    }
}
