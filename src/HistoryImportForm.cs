/*
 * Lets the user pick cycles from a history collection passed in by the caller, choose a worksite
 * and a user, and type up to eight remark lines. The constructor loads worksites and users from
 * XML files beside the executable and fills the combo boxes. It then builds one checkbox row per
 * history entry, in collection order, and bolds each entry's day on the calendar. The mouse
 * handlers on the calendar track a dragged date range, and on mouse-up they check exactly the rows
 * whose local date falls inside it. Button2Click copies the remarks, the worksite, the user and
 * the checked entries into public fields and sets DialogResult to OK, which closes the modal
 * dialog so the caller can read them.
 */
using System;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Media;

namespace CrimpConnect {
    public partial class HistoryImportForm : Form {
        /// <summary>
        /// Eight remark slots filled from the text box on confirm. Lines past the eighth are
        /// ignored, and slots past the last typed line keep their earlier value, which starts as an
        /// empty string.
        /// </summary>
        public string[] remarks = { "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Only read by GetTime.
        /// </summary>
        public DateTime datetime = DateTime.Now;
        ThemeReader theme;
        public WorksiteCollection worksites;
        /// <summary>
        /// Replaced in the constructor by the caller's collection. Row i of listView1 is built from
        /// entry i, and both Button2Click and OnDateUp rely on that index match.
        /// </summary>
        HistoryCollection history = new HistoryCollection();
        /// <summary>
        /// Rebuilt from scratch on each confirm, so it never keeps entries from an earlier attempt.
        /// </summary>
        public HistoryCollection selectedhistory = new HistoryCollection();
        public WorksiteClass selected;
        public UserDataCollection users;
        public UserDataClass selecteduser;
        /// <summary>
        /// Full paths of the worksite and user XML files, built in the constructor and reused when
        /// the manager dialogs save.
        /// </summary>
        string wpath, upath;
        bool showforce = true;
        /// <summary>
        /// True from a mouse-down on a calendar day until the next mouse-up. While it is set,
        /// OnDateMove extends the range and scrolls at the edges.
        /// </summary>
        bool isselecting;
        /// <summary>
        /// Horizontal scale factor recorded by ScaleControl. It widens the 16-pixel edge zone that
        /// triggers auto-scrolling during a drag.
        /// </summary>
        float resolutionScaleX = 1.0f;
        /// <summary>
        /// Raw ends of the dragged range. They can be in either order while dragging and are put in
        /// order in OnDateUp.
        /// </summary>
        DateTime startDate = DateTime.Now;
        DateTime endDate = DateTime.Now;
        /// <summary>
        /// evtTime and evtSpan limit auto-scrolling during a drag to at most one step per 400 ms.
        /// </summary>
        DateTime evtTime = DateTime.Now;
        TimeSpan evtSpan = (DateTime.Now - DateTime.Now);
        int datepos = 0;
        /// <summary>
        /// Date-only copy of the range being dragged. It is kept after mouse-up so the month
        /// buttons in OnDateDown can restore the selection after the view changes.
        /// </summary>
        SelectionRange selectedDates = new SelectionRange(DateTime.Now, DateTime.Now);

        /// <summary>
        /// The culture is set on the current thread before InitializeComponent, so the resources it
        /// applies use the chosen UI culture. Only an exact "fr" setting gives fr-FR; any other
        /// value, including "de", "it" or "es", gives en-US, even though later messages test those
        /// codes with Contains.
        /// </summary>
        public HistoryImportForm(ThemeReader _theme, HistoryCollection histo, bool forcevisible) {
            if (CrimpConnect.Properties.Settings.Default.language == "fr") {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
            } else {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
            InitializeComponent();
            monthCalendar1.MouseWheel += new MouseEventHandler(onMouseWheel);
            monthCalendar1.ScrollChange = 0;
            history = histo;
            theme = _theme;
            showforce = forcevisible;
            // Builds dir\Settings.xml and inserts the suffix before ".xml". For example,
            // "Settings.xml" becomes "SettingsWorksite.xml", and later "SettingsUsers.xml".
            string exe = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string dir = Path.GetDirectoryName(exe);
            string s = dir + "\\Settings.xml";
            wpath = s.Insert(s.IndexOf(".xml", 1), "Worksite");
            // OpenOrCreate creates an empty file on first run. When LoadFromXML returns null, an
            // empty collection is used instead, so worksites is never null afterwards.
            FileStream fs = new FileStream(wpath, FileMode.OpenOrCreate);
            worksites = WorksiteCollection.LoadFromXML(fs);
            fs.Close();
            if (worksites != null) {
                if (worksites.Count > 0) {
                    // Titles are added in collection order, so a combo index equals a collection
                    // index. onWorksiteSelect and Button2Click index worksites with it directly.
                    comboBox1.Items.AddRange(worksites.GetTitles());
                }
            } else {
                worksites = new WorksiteCollection();
            }
            s = dir + "\\Settings.xml";
            upath = s.Insert(s.IndexOf(".xml", 1), "Users");
            // Same load pattern as the worksite file. Names are added in collection order, so
            // comboBox2 indexes line up with users.
            fs = new FileStream(upath, FileMode.OpenOrCreate);
            users = UserDataCollection.LoadFromXML(fs);
            fs.Close();
            if (users != null) {
                if (users.Count > 0) {
                    comboBox2.Items.AddRange(users.GetUserNames());
                }
            } else {
                users = new UserDataCollection();
            }
            // The checked state of the rows is the selection that Button2Click reads and that
            // OnDateUp overwrites.
            listView1.CheckBoxes = true;
            // The designer already defines three columns, so a force column is added only if that
            // count differs. When force is hidden, the third column is removed instead.
            if (showforce) {
                if (listView1.Columns.Count != 3) {
                    columnHeader3 = new ColumnHeader();
                    columnHeader3.Text = "Force (tons)";
                    listView1.Columns.Add(columnHeader3);
                }
            }
            if (!showforce) {
                if (listView1.Columns.Count == 3) {
                    listView1.Columns.RemoveAt(2);
                }
            }
            // One row per entry, in collection order. Rows are never re-sorted or removed, which
            // keeps row i tied to history[i].
            foreach (HistoryClass h in history) {
                // The date is shown in local time with a fixed invariant month/day/year
                // hours:minutes pattern, whatever the UI language.
                ListViewItem lvi = new ListViewItem(h.datetime.ToLocalTime().ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                // A crimp_state of 0 shows a localized "yes" in green. Otherwise a warning of 170
                // shows "Calibration" in blue, and any other value shows a localized "no" in red.
                if (h.crimp_state == 0) {
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                        lvi.SubItems.Add("Oui");
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                        lvi.SubItems.Add("Ja");
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                        lvi.SubItems.Add("Si");
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                        lvi.SubItems.Add("Sí");
                    } else {
                        lvi.SubItems.Add("Yes");
                    }
                    // Without turning off UseItemStyleForSubItems, the ListView ignores a
                    // subitem's own ForeColor and draws it with the row's style.
                    lvi.UseItemStyleForSubItems = false;
                    lvi.SubItems[lvi.SubItems.Count - 1].ForeColor = Color.DarkGreen;
                } else {
                    if (h.warning == 170) {
                        if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                            lvi.SubItems.Add("Calibration");
                        } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                            lvi.SubItems.Add("Calibration");
                        } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                            lvi.SubItems.Add("Calibration");
                        } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                            lvi.SubItems.Add("Calibration");
                        } else {
                            lvi.SubItems.Add("Calibration");
                        }
                        lvi.UseItemStyleForSubItems = false;
                        lvi.SubItems[lvi.SubItems.Count - 1].ForeColor = Color.DarkBlue;
                    } else {
                        if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                            lvi.SubItems.Add("Non");
                        } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                            lvi.SubItems.Add("Nein");
                        } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                            lvi.SubItems.Add("No");
                        } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                            lvi.SubItems.Add("No");
                        } else {
                            lvi.SubItems.Add("No");
                        }
                        lvi.UseItemStyleForSubItems = false;
                        lvi.SubItems[lvi.SubItems.Count - 1].ForeColor = Color.Red;
                    }
                }
                if (showforce) {
                    // fmax is divided by 100 and formatted with the current culture. For example,
                    // 1250 becomes "12.5" in en-US or "12,5" in fr-FR.
                    lvi.SubItems.Add((h.fmax / 100.0).ToString());
                }
                listView1.Items.Add(lvi);
                // Bolds the local-time day, the same conversion that OnDateUp uses when matching
                // rows.
                monthCalendar1.AddBoldedDate(h.datetime.ToLocalTime());
            }
        }

        /// <summary>
        /// Validates the choices and fills the public result fields. DialogResult becomes OK only
        /// when both combos have a selection and at least one row is checked; in every other case a
        /// message is shown and the dialog stays open.
        /// </summary>
        void Button2Click(object sender, EventArgs e) {
            if (comboBox1.SelectedItem != null && comboBox2.SelectedItem != null) {
                for (int i = 0; i < textBox1.Lines.Length; i++) {
                    if (i < remarks.Length) {
                        if (textBox1.Lines[i] != null) {
                            remarks[i] = textBox1.Lines[i];
                        } else {
                            remarks[i] = "";
                        }
                    }
                }
                // Combo indexes are used directly as collection indexes, which relies on the
                // combos being filled in collection order.
                selected = worksites[comboBox1.SelectedIndex];
                selecteduser = users[comboBox2.SelectedIndex];
                selectedhistory = new HistoryCollection();
                // Collects checked rows by index. The rows were built in history order, so row i
                // maps to history[i].
                for (int i = 0; i < listView1.Items.Count; i++) {
                    if (listView1.Items[i].Checked) {
                        selectedhistory.Add(history[i]);
                    }
                }
                if (selectedhistory.Count > 0) {
                    this.DialogResult = DialogResult.OK;
                } else {
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                        MessageBox.Show("Pas de cycle sélectionné!\r\nVeuillez sélectionner au moins un cycle dans la liste.", "Historique", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                        MessageBox.Show("Bitte wählen Sie einen zycle.", "Historische", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                        MessageBox.Show("Si prega di selezionare un cicle.", "Storia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                        MessageBox.Show("Por favor, seleccione un sitio.", "Historia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else {
                        MessageBox.Show("No cycles selected.\r\nPlease select cycles from the calendar or list.", "History", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            } else {
                // The worksite is checked first, so a missing user is reported only once a
                // worksite is chosen.
                if (comboBox1.SelectedItem == null) {
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                        MessageBox.Show("Veuillez sélectionner un chantier.", "Historique", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                        MessageBox.Show("Bitte wählen Sie einen Baustelle.", "Historische", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                        MessageBox.Show("Si prega di selezionare un cantiere.", "Storia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                        MessageBox.Show("Por favor, seleccione un sitio.", "Historia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else {
                        MessageBox.Show("Please select a existing work site or create new one.", "History", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                } else if (comboBox2.SelectedItem == null) {
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                        MessageBox.Show("Veuillez sélectionner un utilisateur.", "Historique", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                        MessageBox.Show("Bitte wählen Sie einen User.", "Historische", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                        MessageBox.Show("Si prega di selezionare un user.", "Storia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                        MessageBox.Show("Por favor, seleccione un user.", "Historia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    } else {
                        MessageBox.Show("Please select a existing user or create new one.", "History", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        void onWorksiteSelect(object sender, EventArgs e) {
            // SelectedIndex is -1 when nothing is selected, for example after Items.Clear in
            // onWorksites, so it is not used as an index then.
            if (comboBox1.SelectedIndex >= 0) {
                selected = worksites[comboBox1.SelectedIndex];
            }
        }

        /// <summary>
        /// Opens the worksite manager on the current collection. On OK it takes the returned
        /// collection and rewrites the file. Truncate needs an existing file, which the
        /// constructor's OpenOrCreate guarantees. Write errors are swallowed, so the combo still
        /// refreshes from memory.
        /// </summary>
        void onWorksites(object sender, EventArgs e) {
            WorksiteManagerForm wmanager = new WorksiteManagerForm(worksites, theme);
            if (wmanager.ShowDialog() == DialogResult.OK) {
                worksites = wmanager.worksites;
                try {
                    FileStream fs = new FileStream(wpath, FileMode.Truncate);
                    worksites.SaveAsXML(fs);
                    fs.Close();
                } catch { }
                comboBox1.Items.Clear();
                comboBox1.Items.AddRange(worksites.GetTitles());
                // Selects the worksite the manager reported, matched by its title string.
                comboBox1.SelectedItem = worksites[wmanager.SelectedIndex].title;
            }
        }

        public string GetTime() {
            // Formats with the thread culture set in the constructor.
            return datetime.ToShortDateString();
        }


        /// <summary>
        /// KeyPress fires before the typed character is inserted. Only the last line is measured:
        /// once it holds 60 or more characters, a line break is appended and the caret moves to the
        /// end, so typing continues on a new line.
        /// </summary>
        void OnKeyPressed(object sender, KeyPressEventArgs e) {
            if (textBox1.Lines != null) {
                if (textBox1.Lines.Length > 0) {
                    if (textBox1.Lines[textBox1.Lines.Length - 1].Length >= 60) {
                        textBox1.Text += "\r\n";
                        textBox1.SelectionStart = textBox1.Text.Length + 1;
                        textBox1.ScrollToCaret();
                    }
                }
                // When there are more than eight lines, the text is rebuilt from the first eight
                // and the pending key is suppressed with Handled. The user is then told about the
                // limit, which matches the eight remark slots that Button2Click fills.
                if (textBox1.Lines.Length > 8) {
                    string[] s = textBox1.Lines;
                    textBox1.Text = "";
                    for (int i = 0; i < 7; i++) {
                        textBox1.AppendText(s[i] + "\r\n");
                    }
                    textBox1.AppendText(s[7]);
                    textBox1.SelectionStart = textBox1.Text.Length;
                    e.Handled = true;
                    textBox1.ScrollToCaret();
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr")) {
                        MessageBox.Show("Vous pouvez renseigner 8 lignes au maximum.", "Remarques", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("de")) {
                        MessageBox.Show("Sie können bis zu 8 Zeilen.", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("it")) {
                        MessageBox.Show("È possibile inserire fino a 8 linee.", "Nota", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    } else if (CrimpConnect.Properties.Settings.Default.language.Contains("es")) {
                        MessageBox.Show("Puede introducir un máximo de 8 líneas.", "Nota", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    } else {
                        MessageBox.Show("You can fill in 8 lines maximum.", "Remarks", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Applies theme colours to every top-level control and to the direct children of any
        /// GroupBox. Text boxes then get the text colours, and buttons become flat with a border
        /// the same colour as their back.
        /// </summary>
        void OnLoad(object sender, EventArgs e) {
            BackColor = theme.backMain;
            foreach (Control c in Controls) {
                c.BackColor = theme.backControl;
                c.ForeColor = theme.foreChild;
                GroupBox g = c as GroupBox;
                if (g != null) {
                    foreach (Control child in c.Controls) {
                        child.ForeColor = theme.foreChild;
                        TextBox t = child as TextBox;
                        if (t != null) {
                            t.BackColor = theme.backText;
                            t.ForeColor = theme.foreText;
                        }
                    }
                }
                TextBox textBox = c as TextBox;
                if (textBox != null) {
                    textBox.BackColor = theme.backText;
                    textBox.ForeColor = theme.foreText;
                }
                Label label = c as Label;
                if (label != null) {
                    label.ForeColor = theme.foreChild;
                }
                CheckBox check = c as CheckBox;
                if (check != null) {
                    check.ForeColor = theme.foreChild;
                }
                Button button = c as Button;
                if (button != null) {
                    button.BackColor = theme.backButton;
                    button.FlatAppearance.BorderColor = theme.backButton;
                    button.FlatAppearance.BorderSize = 0;
                    button.FlatStyle = FlatStyle.Flat;
                    button.ForeColor = theme.foreButton;
                }
            }
            monthCalendar1.BackColor = theme.backMain;
            monthCalendar1.Font = label1.Font;
            Size sz = ClientSize;
            Size msz = monthCalendar1.SingleMonthSize;
            // Fits as many whole months as the client width allows, less 32 pixels, with at least
            // one month. For example, an 800-pixel client and 180-pixel months give 768 / 180 = 4
            // months. If SingleMonthSize reports a width of 0, 3 months are used.
            int d = 3;
            if (msz.Width != 0) {
                d = Math.Max(1, (sz.Width - 32) / msz.Width);
            }
            monthCalendar1.Width = sz.Width - 32;
            monthCalendar1.SetCalendarDimensions(d, 1);
            DateTime dtmax = DateTime.Now;
            dtmax = dtmax.AddMonths(-2);
            // Selects the day two months before today. That day is therefore brought into view as
            // the calendar opens.
            monthCalendar1.SetDate(dtmax);
        }

        /// <summary>
        /// Same pattern as onWorksites, using the user file and comboBox2.
        /// </summary>
        void OnUsers(object sender, EventArgs e) {
            UserManagerForm umanager = new UserManagerForm(users, theme);
            if (umanager.ShowDialog() == DialogResult.OK) {
                users = umanager.users;
                try {
                    FileStream fs = new FileStream(upath, FileMode.Truncate);
                    users.SaveAsXML(fs);
                    fs.Close();
                } catch { }
                comboBox2.Items.Clear();
                comboBox2.Items.AddRange(users.GetUserNames());
                // Selects the item equal to "firstname lastname" of the chosen user. If no item
                // has that exact text, no item is selected.
                comboBox2.SelectedItem = users[umanager.SelectedIndex].firstname + " " + users[umanager.SelectedIndex].lastname;
            }
        }

        void OnUserSelect(object sender, EventArgs e) {
            if (comboBox2.SelectedIndex >= 0) {
                selecteduser = users[comboBox2.SelectedIndex];
            }
        }

        void OnDateSelected(object sender, DateRangeEventArgs e) {
            DateTime dtmin = startDate;
            DateTime dtmax = endDate;
            if (dtmax < dtmin) {
                DateTime dtmp = dtmin;
                dtmin = dtmax;
                dtmax = dtmp;
            }
        }

        /// <summary>
        /// Stores the horizontal factor for OnDateMove and scales only the form's own size here.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
            resolutionScaleX = factor.Width;
            Size = new Size((int)(this.Size.Width * factor.Width), (int)(this.Size.Height * factor.Height));
        }

        /// <summary>
        /// Repeats the month-count and width layout from OnLoad so the calendar follows later size
        /// changes.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e) {
            Size sz = ClientSize;
            Size msz = monthCalendar1.SingleMonthSize;
            int d = 3;
            if (msz.Width != 0) {
                d = Math.Max(1, (sz.Width - 32) / msz.Width);
            }
            monthCalendar1.Width = sz.Width - 32;
            monthCalendar1.SetCalendarDimensions(d, 1);
        }

        /// <summary>
        /// A press on a day starts a drag and records that day as both ends. A press on a month
        /// button re-applies the remembered range against the fully shown months, read by
        /// GetDisplayRange(true).
        /// </summary>
        void OnDateDown(object sender, MouseEventArgs e) {
            MonthCalendar.HitTestInfo info = monthCalendar1.HitTest(e.Location);
            if (info.HitArea == MonthCalendar.HitArea.Date) {
                isselecting = true;
                startDate = info.Time;
                endDate = info.Time;
                selectedDates.Start = info.Time.Date;
                selectedDates.End = info.Time.Date;
            } else if (info.HitArea == MonthCalendar.HitArea.PrevMonthButton) {
                SelectionRange select = monthCalendar1.GetDisplayRange(true);
                DateTime dt1 = selectedDates.Start;
                DateTime dt2 = selectedDates.End;
                // If either end lies strictly inside the shown months, the range is clipped to
                // them and selected. If it lies wholly before or after them, the calendar is moved
                // to the first shown day instead.
                if ((dt1 > select.Start.Date && dt1 < select.End.Date) || (dt2 < select.End.Date && dt2 > select.Start.Date)) {
                    if (dt1 < select.Start.Date) {
                        dt1 = select.Start;
                    }
                    if (dt2 > select.End.Date) {
                        dt2 = select.End;
                    }
                    monthCalendar1.SetSelectionRange(dt1, dt2);
                    monthCalendar1.Update();
                } else if ((dt1 > select.End.Date) || (dt2 < select.Start.Date)) {
                    monthCalendar1.SetDate(select.Start);
                }
            } else if (info.HitArea == MonthCalendar.HitArea.NextMonthButton) {
                SelectionRange select = monthCalendar1.GetDisplayRange(true);
                DateTime dt1 = selectedDates.Start;
                DateTime dt2 = selectedDates.End;
                if ((dt1 > select.Start.Date && dt1 < select.End.Date) || (dt2 < select.End.Date && dt2 > select.Start.Date)) {
                    if (dt1 < select.Start.Date) {
                        dt1 = select.Start;
                    }
                    if (dt2 > select.End.Date) {
                        dt2 = select.End;
                    }
                    monthCalendar1.SetSelectionRange(dt1, dt2);
                    monthCalendar1.Update();
                } else if ((dt1 > select.End.Date) || (dt2 < select.Start.Date)) {
                    monthCalendar1.SetDate(select.Start);
                }
            }
        }

        /// <summary>
        /// Records the pointer X on every move and acts only while a drag is active.
        /// </summary>
        void OnDateMove(object sender, MouseEventArgs e) {
            datepos = e.X;
            MonthCalendar.HitTestInfo info = monthCalendar1.HitTest(e.Location);
            if (isselecting) {
                // Outside any day cell, the calendar scrolls at most once per 400 ms. Within 16 ×
                // scale pixels of the left edge it jumps to the day before the first displayed
                // day, and near the right edge to the day after the last. For example, a scale of
                // 1.5 makes the zone 24 pixels. SetDate replaces the visible selection, but
                // selectedDates keeps the full range.
                if (info.HitArea == MonthCalendar.HitArea.Nowhere) {
                    evtSpan = (DateTime.Now - evtTime);
                    if (evtSpan.TotalMilliseconds > 400) {
                        evtTime = DateTime.Now;
                        if (datepos < (int)(16.0f * resolutionScaleX)) {
                            SelectionRange select = monthCalendar1.GetDisplayRange(false);
                            DateTime ds = select.Start;
                            ds = ds.AddDays(-1);
                            monthCalendar1.SetDate(ds);
                        } else if (datepos > (monthCalendar1.Width - (int)(16.0f * resolutionScaleX))) {
                            SelectionRange select = monthCalendar1.GetDisplayRange(false);
                            DateTime ds = select.End;
                            ds = ds.AddDays(1);
                            monthCalendar1.SetDate(ds);
                        }
                        monthCalendar1.Update();
                    }
                } else if (info.HitArea == MonthCalendar.HitArea.Date) {
                    DateTime h = info.Time;
                    endDate = h;
                    selectedDates.End = h.Date;
                    DateTime dt1 = selectedDates.Start;
                    DateTime dt2 = selectedDates.End;
                    if (dt2 < dt1) {
                        DateTime htmp = dt1;
                        dt1 = dt2;
                        dt2 = htmp;
                    }
                    SelectionRange select = monthCalendar1.GetDisplayRange(true);
                    if (dt1 < select.Start.Date) {
                        monthCalendar1.SetSelectionRange(select.Start, dt2);
                    }
                    if (dt2 > select.End.Date) {
                        monthCalendar1.SetSelectionRange(dt1, select.End);
                    }
                    monthCalendar1.Update();
                }
            }
        }

        /// <summary>
        /// Ends the drag. The ends are put in order, then widened to the control's own
        /// SelectionStart and SelectionEnd where those reach further, and the result is stored back
        /// into selectedDates.
        /// </summary>
        void OnDateUp(object sender, MouseEventArgs e) {
            if (isselecting) {
                isselecting = false;
                startDate = selectedDates.Start;
                endDate = selectedDates.End;
                if (endDate < startDate) {
                    DateTime htmp = startDate;
                    startDate = endDate;
                    endDate = htmp;
                }
                if (startDate > monthCalendar1.SelectionStart) {
                    startDate = monthCalendar1.SelectionStart;
                }
                if (endDate < monthCalendar1.SelectionEnd) {
                    endDate = monthCalendar1.SelectionEnd;
                }
                selectedDates.Start = startDate;
                selectedDates.End = endDate;
                // Checks every row whose entry's local date lies inside the range, both ends
                // included, and unchecks all others. A drag therefore replaces any checkbox
                // choices made by hand. For example, dragging backward from a later day to an
                // earlier day checks the same rows as dragging forward.
                for (int i = 0; i < history.Count; i++) {
                    if ((history[i].datetime.ToLocalTime().Date >= startDate.Date) && (history[i].datetime.ToLocalTime().Date <= endDate.Date)) {
                        listView1.Items[i].Checked = true;
                    } else {
                        listView1.Items[i].Checked = false;
                    }
                }
                // Clips the visible selection to the fully shown months, as OnDateMove does.
                SelectionRange select = monthCalendar1.GetDisplayRange(true);
                if (startDate < select.Start.Date) {
                    monthCalendar1.SetSelectionRange(select.Start, endDate);
                }
                if (endDate > select.End.Date) {
                    monthCalendar1.SetSelectionRange(startDate, select.End);
                }
                monthCalendar1.Update();
            }
        }

        /// <summary>
        /// Attached to the calendar in the constructor; its empty body means wheel events over the
        /// calendar run no code of this form.
        /// </summary>
        void onMouseWheel(object sender, MouseEventArgs e) {
        }
    }
}
