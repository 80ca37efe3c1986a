/*
 * Shows saved history records in a list view and keeps three things in the same order: the list,
 * an in-memory HistoryRecordCollection and the XML file at the historyPath setting. The
 * constructor loads the file and fills the list. AddRecordList and RemoveRecordList change the
 * collection, rewrite the whole file, then change the list row at the same index. The selected row
 * is tracked in SelectedIndex, and GetSelectedRecord rereads the file to return the record at that
 * index.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using CrimpConnect.Properties;

namespace CrimpConnect
{
    public partial class HistoryRecordControl : UserControl
    {
        public HistoryRecordCollection historyCollection;
        /// <summary>
        /// -1 means no row is selected; otherwise it is the row index, which matches the record's
        /// index in the collection and in the file.
        /// </summary>
        public int SelectedIndex = -1;
        /// <summary>
        /// Copied from settings once at construction, whereas the Get methods read the setting
        /// again on each call.
        /// </summary>
        private string hpath;
        public HistoryRecordControl()
        {
            this.InitializeComponent();
            hpath = Properties.Settings.Default.historyPath;
            try
            {
                Logger.log("HistoryRecordControl: open " + hpath + " in init");
                // A missing file makes OpenRead throw, and an unreadable file makes LoadFromXML
                // return null so the list refresh throws; both cases end in the catch below.
                FileInfo info = new FileInfo(Properties.Settings.Default.historyPath);
                FileStream s = info.OpenRead();
                this.historyCollection = HistoryRecordCollection.LoadFromXML(s);
                s.Close();
                this.UpdateRecordList();
                this.SelectLastHistory();
            }
            catch
            {
                // After any load failure this starts the history empty, so AddRecordList always
                // has a collection to add to.
                if (this.historyCollection == null)
                {
                    this.historyCollection = new HistoryRecordCollection();
                }
            }
        }
        private void UpdateRecordList()
        {
            listView1.Items.Clear();
            string[] itemRecord;
            ListViewItem listRecord;
            //update all items in listview
            foreach (HistoryRecordClass record in historyCollection)
            {
                // Rows are appended in collection order, so a row index equals the record's index
                // in historyCollection.
                itemRecord = new string[]{record.worksite.title,
                                record.toolName,
                                record.toolID,
                                record.toolVersion,
                                record.historydate,
                                record.nb_records.ToString(),
                                record.nb_conform.ToString(),
                                record.nb_notconform.ToString()};
                listRecord = new ListViewItem(itemRecord);
                listView1.Items.Add(listRecord);
            }
        }
        public void AddRecordList(HistoryRecordClass historyRecord)
        {
            try
            {
                this.historyCollection.Add(historyRecord);
                // FileMode.Create truncates the file, so the whole collection is written again,
                // not just the new record.
                FileStream s = new System.IO.FileStream(hpath, System.IO.FileMode.Create);
                this.historyCollection.SaveAsXML(s);
                s.Close();
            }
            catch
            {
            }
            // The row is added even when saving failed, which keeps list indexes aligned with
            // collection indexes.
            string[] itemRecord = new string[]{historyRecord.worksite.title,
                                historyRecord.toolName,
                                historyRecord.toolID,
                                historyRecord.toolVersion,
                                historyRecord.historydate,
                                historyRecord.nb_records.ToString(),
                                historyRecord.nb_conform.ToString(),
                                historyRecord.nb_notconform.ToString()};
            ListViewItem listRecord = new ListViewItem(itemRecord);
            listView1.Items.Add(listRecord);
        }
        public void RemoveRecordList(int index)
        {
            try
            {
                // The record is removed and the file rewritten only when the index exists in the
                // collection.
                if (index < this.historyCollection.Count)
                {
                    this.historyCollection.RemoveAt(index);
                    FileStream s = new System.IO.FileStream(hpath, System.IO.FileMode.Create);
                    this.historyCollection.SaveAsXML(s);
                    s.Close();
                }
            }
            catch
            {
            }
            // The list row is checked on its own, so it is removed even if the collection or file
            // step failed.
            if (index < this.listView1.Items.Count)
            {
                this.listView1.Items.RemoveAt(index);
            }
        }
        public HistoryRecordClass GetSelectedRecord()
        {
            if (SelectedIndex >= 0)
            {
                String hpath = Properties.Settings.Default.historyPath;
                try
                {
                    Logger.log("HistoryRecordControl: open " + hpath + " in GetSelectedRecord");
                    // OpenOrCreate makes an empty file when none exists; parsing it fails and,
                    // like any other error here, leads to the final return null.
                    FileStream s = new System.IO.FileStream(hpath, System.IO.FileMode.OpenOrCreate);
                    HistoryRecordCollection historyCollection = HistoryRecordCollection.LoadFromXML(s);
                    s.Close();
                    // The index comes from the list view but is applied to the file's contents, so
                    // this depends on the file matching the displayed order.
                    if (SelectedIndex < historyCollection.Count)
                    {
                        return historyCollection[SelectedIndex];
                    }
                    return null;
                }
                catch
                {
                }
            }
            return null;
        }
        public HistoryRecordCollection GetHistoryRecords()
        {
            String hpath = Properties.Settings.Default.historyPath;
            try
            {
                Logger.log("HistoryRecordControl: open " + hpath + " in GetSelectedRecord");
                // Returns a fresh collection read from disk, separate from historyCollection, or
                // null when reading or parsing fails.
                FileStream s = new System.IO.FileStream(hpath, System.IO.FileMode.OpenOrCreate);
                HistoryRecordCollection historyCollection = HistoryRecordCollection.LoadFromXML(s);
                s.Close();
                return historyCollection;
            }
            catch
            {
                return null;
            }
        }
        private void HistoryRecordControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView1.SelectedIndices != null)
            {
                // MultiSelect is off in the designer, so at most one index is selected and the
                // first one is used.
                if (this.listView1.SelectedIndices.Count > 0)
                {
                    SelectedIndex = this.listView1.SelectedIndices[0];
                }
                else
                {
                    SelectedIndex = -1;
                }
            }
            else
            {
                SelectedIndex = -1;
            }
        }
        public void SelectLastHistory()
        {
            // Selects, focuses and scrolls to the last row, which is the most recently appended
            // record; an empty list is left unchanged.
            if (this.listView1.Items.Count > 0)
            {
                ListViewItem lastitem = this.listView1.Items[this.listView1.Items.Count-1];
                lastitem.Selected = true;
                lastitem.Focused = true;
                this.listView1.EnsureVisible(this.listView1.Items.Count - 1);
            }
        }
    }
}
