/*
 * Shows the USB tool that is currently attached and manages its cycle history and worksite
 * records. A USBToolWatcher reports plug and unplug events, which are queued onto the UI thread to
 * run ConnectTool or DisconnectTool. ConnectTool reads the tool identity, fills the labels and
 * starts an asynchronous memory read whose end leads to ShowHistory. The device, memory and doc
 * fields are the shared state, and memory is null whenever no tool is attached. The button
 * handlers that touch the tool check this through ToolReady first, and every user message goes
 * through Translate.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace CrimpConnect
{
    /// <summary>
    /// The device screen: the tool plugged in, its cycle history, and the worksite records
    /// </summary>
    public partial class DeviceForm : Form
    {
        /// <summary>
        /// OnSynchronize reads this when it builds the connector; it is public and can be replaced
        /// from outside, otherwise it is a fresh SqlNetOptions.
        /// </summary>
        public SqlNetOptions netOptions = new SqlNetOptions();
        private ThemeReader theme;
        private USBToolWatcher watcher;
        private USBToolDevice device;
        /// <summary>
        /// Null after DisconnectTool and before the first successful connect; ToolReady and
        /// ShowHistory both treat null as no tool.
        /// </summary>
        private UserDataMemory memory;
        /// <summary>
        /// A new DeviceDocument replaces this on every connect and every disconnect, so after
        /// unplugging the labels show that document's default values, and new records and
        /// certificates take whatever is here.
        /// </summary>
        private DeviceDocument doc = new DeviceDocument();
        /// <summary>
        /// Set on each connect and true only for the names DCE300, DCE200 and DCE350; it stays true
        /// until the first tool identity is read.
        /// </summary>
        private bool showforce = true;

        public DeviceForm(ThemeReader _theme)
        {
            this.InitializeComponent();
            this.theme = _theme;
            this.watcher = new USBToolWatcher();
            // Both handlers run on the watcher's thread and only queue the real work onto the UI
            // thread.
            this.watcher.EventToolConnected += new USBToolWatcher.EventToolConnectedDelegate(this.OnToolConnected);
            this.watcher.EventToolDisconnected += new USBToolWatcher.EventToolDisconnectedDelegate(this.OnToolDisconnected);
        }

        /// <summary>
        /// The message in the language of the settings
        /// </summary>
        internal static string Translate(string en, string fr, string de, string it, string es)
        {
            // The stored language is matched by substring in the order fr, de, it, es, and the
            // first match wins; for example, "fr-CH" gives the French text, and any value matching
            // none of the four gives English.
            if (Properties.Settings.Default.language.Contains("fr"))
            {
                return fr;
            }
            if (Properties.Settings.Default.language.Contains("de"))
            {
                return de;
            }
            if (Properties.Settings.Default.language.Contains("it"))
            {
                return it;
            }
            if (Properties.Settings.Default.language.Contains("es"))
            {
                return es;
            }
            return en;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The theme is applied first, then ConnectTool reads whatever tool is attached when
            // the form opens.
            this.theme.ApplyTo(this);
            this.ConnectTool();
        }

        // raised by USBToolWatcher on a thread of its own
        private void OnToolConnected(object sender, USBToolWatcher.USBWatcherEventArgs e)
        {
            Logger.log("DeviceForm: tool connected " + e.Device);
            // BeginInvoke runs ConnectTool on the UI thread without blocking the watcher, because
            // ConnectTool writes label text.
            this.BeginInvoke(new MethodInvoker(this.ConnectTool));
        }

        private void OnToolDisconnected(object sender, USBToolWatcher.USBWatcherEventArgs e)
        {
            Logger.log("DeviceForm: tool disconnected " + e.Device);
            this.BeginInvoke(new MethodInvoker(this.DisconnectTool));
        }

        private void ConnectTool()
        {
            // Each connect builds a new USBToolDevice; an earlier one is dropped, not reused.
            this.device = new USBToolDevice(0x03EB, 0x0003);
            string[] identity = null;
            if (this.device.isDeviceAttached)
            {
                // identité : "nom;version;numéro de série;nombre de cycles"
                byte[] answer = MemoryReadClass.Command(this.device, new byte[] { 0x01 });
                // A null answer leaves identity null. Otherwise trailing zero bytes are trimmed so
                // the last field parses cleanly before splitting on ';'.
                if (answer != null)
                {
                    identity = Encoding.ASCII.GetString(answer).TrimEnd('\0').Split(';');
                }
            }
            // A detached tool, a missing answer, or fewer than four fields is handled as a
            // disconnect that clears the view; for example, "name;ver;serial" has only three
            // fields.
            if (identity == null || identity.Length < 4)
            {
                this.DisconnectTool();
                return;
            }
            this.doc = new DeviceDocument();
            this.doc.mName = identity[0];
            this.doc.mVersion = identity[1];
            this.doc.mID = identity[2];
            // int.Parse requires the fourth field to be a plain integer; fields beyond the fourth
            // are ignored.
            this.doc.mSettingsDoc.Crimps_number = int.Parse(identity[3]);
            this.showforce = this.doc.mName.Equals("DCE300") || this.doc.mName.Equals("DCE200") || this.doc.mName.Equals("DCE350");
            this.toolName.Text = this.doc.mName;
            this.toolVersion.Text = this.doc.mVersion;
            this.toolSerial.Text = this.doc.mID;
            this.toolCycles.Text = this.doc.mSettingsDoc.Crimps_number.ToString();
            // Each connection gets its own UserDataMemory and end handlers; Read starts loading
            // the history, and ShowHistory runs once OnReadEnd fires.
            this.memory = new UserDataMemory(this.device);
            this.memory.OnReadEnd += new UserDataMemory.ReadEnd(this.OnReadEnd);
            this.memory.OnEraseEnd += new UserDataMemory.EraseEnd(this.OnEraseEnd);
            this.memory.Read();
        }

        private void DisconnectTool()
        {
            // Handlers on the old memory stay attached, but ShowHistory returns early while memory
            // is null, so a read that ends after unplugging changes nothing.
            this.device = null;
            this.memory = null;
            this.doc = new DeviceDocument();
            this.toolName.Text = this.doc.mName;
            this.toolVersion.Text = this.doc.mVersion;
            this.toolSerial.Text = this.doc.mID;
            this.toolCycles.Text = "-";
            this.toolWorksites.Text = "-";
            // The worksite records in historyRecordControl1 are left as they are.
            this.userPageControl1.ClearView();
        }

        // raised on the reading thread
        private void OnReadEnd()
        {
            // ShowHistory writes to controls, so it is queued onto the UI thread.
            this.BeginInvoke(new MethodInvoker(this.ShowHistory));
        }

        private void ShowHistory()
        {
            if (this.memory == null)
            {
                return;
            }
            HistoryCollection history = this.memory.UserData;
            int lastCalibration = 0;
            // Finds the index of the last entry whose warning is 0xAA, passed on as
            // lastCalibration; it is 0 when none matches or the history is null or empty. For
            // example, warnings 0, 0xAA, 0, 0xAA, 0 give 3.
            for (int i = 0; history != null && i < history.Count; i++)
            {
                if (history[i].warning == 0xAA)
                {
                    lastCalibration = i;
                }
            }
            this.userPageControl1.UpdateHistory(history, lastCalibration, this.showforce);
            // The worksite count is read from the tool again each time the history is shown.
            this.toolWorksites.Text = this.memory.ReadWorksiteCount().ToString();
        }

        private bool ToolReady()
        {
            // A connected tool whose UserData is still null is refused with the same message.
            if (this.memory == null || this.memory.UserData == null)
            {
                MessageBox.Show(Translate("No tool connected.", "Aucun outil connecté.", "Kein Werkzeug angeschlossen.", "Nessuno strumento collegato.", "Ninguna herramienta conectada."), "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private HistoryRecordClass SelectedRecord()
        {
            HistoryRecordClass record = this.historyRecordControl1.GetSelectedRecord();
            // The user is warned here and null is returned; callers only test for null.
            if (record == null)
            {
                MessageBox.Show(Translate("Please select a record.", "Veuillez sélectionner un enregistrement.", "Bitte wählen Sie einen Eintrag.", "Si prega di selezionare una registrazione.", "Por favor, seleccione un registro."), "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return record;
        }

        private void OnImport(object sender, EventArgs e)
        {
            if (!this.ToolReady())
            {
                return;
            }
            // The dialog gets the loaded history and showforce; on OK its choices, together with
            // the current doc, build the new record.
            HistoryImportForm dlg = new HistoryImportForm(this.theme, this.memory.UserData, this.showforce);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                HistoryRecordClass record = new HistoryRecordClass(dlg.selectedhistory, this.doc, dlg.selected, dlg.selecteduser, dlg.GetTime(), dlg.remarks);
                this.historyRecordControl1.AddRecordList(record);
                // After the record is added, the tool's worksite count is updated and then read
                // back for the label.
                this.memory.SetWorksiteCount();
                this.toolWorksites.Text = this.memory.ReadWorksiteCount().ToString();
                Logger.log("DeviceForm: worksite record added for " + record.worksite.title);
            }
        }

        private void OnCertificate(object sender, EventArgs e)
        {
            HistoryRecordClass record = this.SelectedRecord();
            if (record != null)
            {
                CertificateGenerator.CreateCertificate(this.doc, record);
            }
        }

        private void OnExport(object sender, EventArgs e)
        {
            HistoryRecordClass record = this.SelectedRecord();
            if (record != null)
            {
                CertificateGenerator.ExportHistoryToExcel(record);
            }
        }

        private void OnDeleteRecord(object sender, EventArgs e)
        {
            // Only a selection is required, with no tool check; the entry removed is the control's
            // SelectedIndex, and tool memory is not touched.
            if (this.SelectedRecord() == null)
            {
                return;
            }
            string query = Translate("Delete the selected record?", "Supprimer l'enregistrement sélectionné ?", "Ausgewählten Eintrag löschen?", "Eliminare la registrazione selezionata?", "¿Eliminar el registro seleccionado?");
            if (MessageBox.Show(query, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.historyRecordControl1.RemoveRecordList(this.historyRecordControl1.SelectedIndex);
            }
        }

        private void OnErase(object sender, EventArgs e)
        {
            if (!this.ToolReady())
            {
                return;
            }
            string query = Translate("Erase the tool memory?", "Effacer la mémoire de l'outil ?", "Werkzeugspeicher löschen?", "Cancellare la memoria dello strumento?", "¿Borrar la memoria de la herramienta?");
            if (MessageBox.Show(query, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The outcome arrives later through OnEraseEnd.
                this.memory.Erase();
            }
        }

        private void OnEraseEnd()
        {
            if (this.memory.EraseResult)
            {
                MessageBox.Show(Translate("Tool memory erased.", "Mémoire de l'outil effacée.", "Werkzeugspeicher gelöscht.", "Memoria dello strumento cancellata.", "Memoria de la herramienta borrada."), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Translate("Error while erasing the tool memory.", "Erreur pendant l'effacement de la mémoire de l'outil.", "Fehler beim Löschen des Werkzeugspeichers.", "Errore durante la cancellazione della memoria.", "Error al borrar la memoria de la herramienta."), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The memory is read again whatever the outcome, so the displayed history follows the
            // tool's memory.
            this.memory.Read();
        }

        private void OnSynchronize(object sender, EventArgs e)
        {
            // No tool check is made; the connector is chosen from netOptions by the same rules as
            // ConnectionChecker and runs synchronously on the UI thread.
            ConnectionChecker.CreateConnector(this.netOptions).SynchronizeDatabase();
        }
    }
}
