/*
 * Shows a history of crimp cycles as a filtered list plus three count labels. UpdateHistory stores
 * the collection, a start index and a force flag. It then runs the shared filter through
 * OnShowOnlyCalibration. The three checkbox handlers read mHistoric and lastindex and apply the
 * same rules, so the list looks the same whichever box changed. Each hands its result to
 * UpdateHistoryList, which rebuilds every row and adds or removes the force column according to
 * showforce. ClearView and the null branch of UpdateHistory reset the counts, disable the controls
 * and empty the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace CrimpConnect
{
    public partial class UserPageControl : UserControl
    {
        /// <summary>
        /// Starts as an empty collection, so a checkbox event before any data arrives filters
        /// nothing instead of failing on null.
        /// </summary>
        private HistoryCollection mHistoric = new HistoryCollection();
        private String[] warnings = new String[] { "None", "Low battery", "Disjunction" };
        /// <summary>
        /// Start position passed to GetHistoryFromIndex when checkBox3 is checked.
        /// </summary>
        private int lastindex = 0;
        /// <summary>
        /// Set by UpdateHistory before any redraw; UpdateHistoryList reads it to choose both the
        /// column set and the subitems of each row.
        /// </summary>
        private bool showforce = true;

        public UserPageControl()
        {
            InitializeComponent();
        }

        public void UpdateHistory(HistoryCollection historic, int last_index, bool force)
        {
            // Both values are stored before the redraw below, because UpdateHistoryList and the
            // handlers read the fields rather than the arguments.
            lastindex = last_index;
            showforce = force;
            if (historic != null)
            {
                mHistoric = historic;
                
                /* Affichage de la liste en fonction des checkbox cochées */
                OnShowOnlyCalibration(this, EventArgs.Empty);
                
                // The counts come from the whole collection, not the filtered view, so ticking or
                // clearing a checkbox never changes these labels.
                int total = mHistoric.Count;
                int conform = mHistoric.GetConformityHistory(0).Count;
                int notconform = mHistoric.GetUnConformityHistory(0).Count;
                /* Actualize number to show for conformity */
                this.userWorksiteCycle.Text = total.ToString();
                this.userWorksiteConform.Text = conform.ToString();
                this.userWorksiteCycleNotConform.Text = notconform.ToString();
                /* Enable components */
                this.groupBoxConformity.Enabled = true;
                this.checkBox1.Enabled = true;
                this.listView2.Enabled = true;
            }
            else
            {
                /* Actualize number to show for conformity */
                this.userWorksiteCycle.Text = "0";
                this.userWorksiteConform.Text = "0";
                this.userWorksiteCycleNotConform.Text = "0";
                /* Disable components */
                this.groupBoxConformity.Enabled = false;
                this.checkBox1.Enabled = false;
                this.listView2.Enabled = false;
                // Drops the previous data so that later checkbox events show an empty list rather
                // than stale rows.
                mHistoric = new HistoryCollection();
                UpdateHistoryList(null);
            }
        }

        /// <summary>
        /// The list is built from the current state of all three boxes, not only from the box that
        /// fired.
        /// </summary>
        private void OnShowOnlyNotConform(object sender, EventArgs e)
        {
            HistoryCollection historic = mHistoric;
            if (checkBox3.Checked)
            {
                // Narrowing by index happens first, so the calibration or not-conform filter then
                // applies only within that range.
                historic = mHistoric.GetHistoryFromIndex(lastindex);
            }

            if (checkBox2.Checked)
            {
                // When both checkBox1 and checkBox2 are checked, the calibration filter takes
                // precedence and the not-conform filter is ignored.
                if (checkBox1.Checked)
                {
                    UpdateHistoryList(historic.GetCalibrationHistory());
                }
                else
                {
                    UpdateHistoryList(historic.GetUnConformityHistory(0));
                }
            }
            else
            {
                if (checkBox1.Checked)
                {
                    UpdateHistoryList(historic.GetCalibrationHistory());
                }
                else
                {
                    UpdateHistoryList(historic);
                }
            }
        }

        /// <summary>
        /// Applies the same precedence as the other two handlers with the tests in a different
        /// order; UpdateHistory calls it directly to refresh the view.
        /// </summary>
        private void OnShowOnlyCalibration(object sender, EventArgs e)
        {
            HistoryCollection historic = mHistoric;
            if (checkBox3.Checked)
            {
                historic = mHistoric.GetHistoryFromIndex(lastindex);
            }

            if (checkBox1.Checked)
            {
                UpdateHistoryList(historic.GetCalibrationHistory());
            }
            else
            {
                if (checkBox2.Checked)
                {
                    UpdateHistoryList(historic.GetUnConformityHistory(0));
                }
                else
                {
                    UpdateHistoryList(historic);
                }
            }
        }

        /// <summary>
        /// Applies the same logic as OnShowOnlyNotConform.
        /// </summary>
        private void OnShowOnlySinceCalibration(object sender, EventArgs e)
        {
            HistoryCollection historic = mHistoric;
            if (checkBox3.Checked)
            {
                historic = mHistoric.GetHistoryFromIndex(lastindex);
            }

            if (checkBox2.Checked)
            {
                if (checkBox1.Checked)
                {
                    UpdateHistoryList(historic.GetCalibrationHistory());
                }
                else
                {
                    UpdateHistoryList(historic.GetUnConformityHistory(0));
                }
            }
            else
            {
                if (checkBox1.Checked)
                {
                    UpdateHistoryList(historic.GetCalibrationHistory());
                }
                else
                {
                    UpdateHistoryList(historic);
                }
            }
        }
        /// <summary>
        /// Does the same reset as the null branch of UpdateHistory, but leaves lastindex and
        /// showforce unchanged.
        /// </summary>
        public void ClearView()
        {
            /* Actualize number to show for conformity */
            this.userWorksiteCycle.Text = "0";
            this.userWorksiteConform.Text = "0";
            this.userWorksiteCycleNotConform.Text = "0";
            /* Disable components */
            this.groupBoxConformity.Enabled = false;
            this.checkBox1.Enabled = false;
            this.listView2.Enabled = false;
            mHistoric = new HistoryCollection();
            UpdateHistoryList(null);
        }

        /// <summary>
        /// Rebuilds the list from scratch; a null collection leaves it empty, although the columns
        /// are still adjusted to match showforce.
        /// </summary>
        private void UpdateHistoryList(HistoryCollection historic)
        {
            listView2.Items.Clear();

            // Six columns means the force column is present at index 2, where the designer places
            // columnHeader3. For example, showforce false with six columns removes index 2 and
            // leaves five; a later true inserts a fresh "Force (tons)" header back at index 2.
            if (showforce && listView2.Columns.Count != 6)
            {
                columnHeader3 = new ColumnHeader();
                columnHeader3.Text = "Force (tons)";
                listView2.Columns.Insert(2, columnHeader3);
            }
            if (!showforce && listView2.Columns.Count == 6)
            {
                listView2.Columns.RemoveAt(2);
            }
                if (historic != null)
                {
                    foreach (HistoryClass cycle in historic)
                    {
                        // Times are converted to local time and always use a fixed invariant
                        // pattern, such as 03/07/2024 14:05, whatever the language setting.
                        DateTime time = cycle.datetime.ToLocalTime();
                        ListViewItem history = new ListViewItem(time.ToString("MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture));
                        // A crimp_state of 0 shows a green yes-word. The language setting is
                        // matched by substring, so any value containing "fr" gives the French
                        // word.
                        if (cycle.crimp_state == 0)
                        {
                            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                            {
                                history.SubItems.Add("Oui");
                            }
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                            {
                                history.SubItems.Add("Ja");
                            }
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                            {
                                history.SubItems.Add("Si");
                            }
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                            {
                                history.SubItems.Add("Sí");
                            }
                            else
                            {
                                history.SubItems.Add("Yes");
                            }
                            // Without this, the row's item style would override the colour set on
                            // the single subitem.
                            history.UseItemStyleForSubItems = false;
                            history.SubItems[history.SubItems.Count - 1].ForeColor = Color.DarkGreen;
                        }
                        else
                            if (cycle.warning == 0xAA)
                            {
                                // A non-zero crimp_state with warning 0xAA shows "Calibration" in
                                // dark blue; the text is the same for every language.
                                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                                {
                                    history.SubItems.Add("Calibration");
                                }
                                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                                {
                                    history.SubItems.Add("Calibration");
                                }
                                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                                {
                                    history.SubItems.Add("Calibration");
                                }
                                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                                {
                                    history.SubItems.Add("Calibration");
                                }
                                else
                                {
                                    history.SubItems.Add("Calibration");
                                }
                                history.UseItemStyleForSubItems = false;
                                history.SubItems[history.SubItems.Count - 1].ForeColor = Color.DarkBlue;

                            }
                            else
                            {
                                // Any other non-zero crimp_state shows a red no-word in the
                                // selected language.
                                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                                {
                                    history.SubItems.Add("Non");
                                }
                                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                                {
                                    history.SubItems.Add("Nein");
                                }
                                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                                {
                                    history.SubItems.Add("No");
                                }
                                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                                {
                                    history.SubItems.Add("No");
                                }
                                else
                                {
                                    history.SubItems.Add("No");
                                }
                                history.UseItemStyleForSubItems = false;
                                history.SubItems[history.SubItems.Count - 1].ForeColor = Color.Red;
                            }

                        // The force subitem is added only when its column exists, so the remaining
                        // values stay under the right headers.
                        if (showforce)
                        {
                            // Raw values are scaled by integer powers of ten. For example, fmax
                            // 1250 gives 12.5, imax 235 gives 23.5 and vbat 124 gives 12.4, each
                            // formatted with the current culture.
                            history.SubItems.Add(((double)cycle.fmax / 100).ToString());
                        }
                        history.SubItems.Add(((double)cycle.imax / 10).ToString());
                        history.SubItems.Add(((double)cycle.vbat / 10).ToString());
                        // Applies the Celsius-to-Fahrenheit formula, truncating before adding 32.
                        // For example, tbat 25 gives 45 + 32 = 77, shown as "77 / 25"; tbat 21
                        // gives 37.8, which truncates to 37, so the result is 69.
                        int temp = (int)(cycle.tbat * 1.8) + 32;
                        history.SubItems.Add(temp.ToString() + " / " + cycle.tbat.ToString());
                        listView2.Items.Add(history);
                    }
                }
            
        }
    }
}
