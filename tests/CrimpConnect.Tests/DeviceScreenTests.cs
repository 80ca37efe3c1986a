/*
 * Tests for the device window, driven through the Env, UI and Modal helpers. Each test calls
 * Env.Plug and opens a DeviceForm, then reads labels and list views by control name. Buttons are
 * pressed by calling handler methods by name inside Modal.Run, and the given steps answer the
 * message boxes and dialogs that appear, in order. To unplug the tool a test deletes Env.ToolFile
 * and polls with UI.WaitFor until the form catches up. The tests share the files under Env.Dir
 * (History.xml, Settings.xml, the tool file) and Properties.Settings.Default, so each test writes
 * or deletes what it depends on first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using UglyToad.PdfPig;
using Xunit;

namespace CrimpConnect.Tests
{
    public class DeviceScreenTests
    {
        private static string Text(Control form, string name)
        {
            // UI.Find takes a type argument, so asking for Control lets one helper read the Text
            // of labels and text boxes alike.
            return UI.Find<Control>(form, name).Text;
        }

        /// <summary>
        /// The handler gets a null sender and EventArgs.Empty. Each dialog it opens is answered by
        /// the next entry in steps, and the returned Modal collects the message texts shown along
        /// the way.
        /// </summary>
        private static Modal Press(DeviceForm form, string handler, params object[] steps)
        {
            return Modal.Run(() => UI.Call(form, handler, null, EventArgs.Empty), steps);
        }

        /// <summary>
        /// Builds a saved record with the given number of cycles on the same DCE300 tool and the
        /// same user.
        /// </summary>
        private static HistoryRecordClass Record(string worksite, int cycles)
        {
            HistoryCollection history = new HistoryCollection();
            for (int i = 0; i < cycles; i++)
            {
                // The cycles are one minute apart from midnight on 2 November 2026. The value 520
                // + i goes up by one per cycle, and the exports show it divided by a hundred (i =
                // 3 gives 5.23). The flag is 1 when i is a multiple of three.
                history.Add(new HistoryClass(new DateTime(2026, 11, 2).AddMinutes(i).ToString("yyyy/MM/dd HH:mm:ss"), 220, 520 + i, 216, 20, i % 3 == 0 ? 1 : 0, 0));
            }
            DeviceDocument doc = new DeviceDocument();
            doc.mName = "DCE300";
            doc.mVersion = "1.2";
            doc.mID = "SN0042";
            // The Excel export test expects this count back in row 6.
            doc.mSettingsDoc.Crimps_number = 1520;
            UserDataClass user = new UserDataClass();
            // The accented names check that non-ASCII text reaches the certificate unchanged, as
            // in "Opérateur: Zoé Müller".
            user.firstname = "Zoé";
            user.lastname = "Müller";
            // The eight remark slots hold only the first line. "18/12/2026" is the certificate
            // date the PDF test looks for.
            return new HistoryRecordClass(history, doc, new WorksiteClass(worksite), user, "18/12/2026", new string[] { "Quai à l'est", "", "", "", "", "", "", "" });
        }

        private static void Save(params HistoryRecordClass[] records)
        {
            HistoryRecordCollection collection = new HistoryRecordCollection();
            foreach (HistoryRecordClass record in records)
            {
                collection.Add(record);
            }
            // FileMode.Create replaces any History.xml left by an earlier test, so the form lists
            // exactly these records.
            using (FileStream s = new FileStream(Path.Combine(Env.Dir, "History.xml"), FileMode.Create))
            {
                collection.SaveAsXML(s);
            }
        }

        [Fact]
        public void PluggedToolIsShownAndUnpluggingClearsTheView()
        {
            Env.Plug();
            using (DeviceForm form = Env.Open())
            {
                // The five labels are joined with spaces in this order, so a value in the wrong
                // label fails the comparison.
                Assert.Equal("DCE300 1.2 SN0042 1520 0", string.Join(" ", new[] { "toolName", "toolVersion", "toolSerial", "toolCycles", "toolWorksites" }.Select(n => Text(form, n))));
                // The plugged tool reports 5 cycles: 2 conform plus 3 not conform.
                Assert.Equal("5 2 3", Text(form, "userWorksiteCycle") + " " + Text(form, "userWorksiteConform") + " " + Text(form, "userWorksiteCycleNotConform"));
                ListView cycles = UI.Find<ListView>(form, "listView2");
                Assert.Equal(5, cycles.Items.Count);
                // Second row, third column of the cycle list.
                Assert.Equal("6.72", cycles.Items[1].SubItems[2].Text);

                // The form has to notice the missing tool file without any call from the test, so
                // UI.WaitFor polls until the name shows "-" and the list is empty.
                File.Delete(Env.ToolFile);
                UI.WaitFor(() => Text(form, "toolName") == "-" && cycles.Items.Count == 0);
                Assert.Equal("0", Text(form, "userWorksiteCycle"));

                Env.Plug("DCE100");
                UI.WaitFor(() => Text(form, "toolName") == "DCE100" && cycles.Items.Count == 5);
                // The column count stays at 5 after the list is filled a second time, so reloading
                // does not add its columns again.
                Assert.Equal(5, cycles.Columns.Count);
            }
        }

        [Fact]
        public void FiltersShowNotConformCalibrationsAndCyclesSinceTheLastCalibration()
        {
            Env.Plug();
            using (DeviceForm form = Env.Open())
            {
                ListView cycles = UI.Find<ListView>(form, "listView2");
                UI.Find<CheckBox>(form, "checkBox2").Checked = true;
                // checkBox2 alone leaves 3 of the 5 cycles. This matches the 3 not-conform cycles
                // counted in the first test.
                Assert.Equal(3, cycles.Items.Count);
                UI.Find<CheckBox>(form, "checkBox3").Checked = true;
                // With checkBox3 also on, 2 rows remain, so the two filters narrow the list
                // together.
                Assert.Equal(2, cycles.Items.Count);
                UI.Find<CheckBox>(form, "checkBox2").Checked = false;
                Assert.Equal(3, cycles.Items.Count);
                UI.Find<CheckBox>(form, "checkBox1").Checked = true;
                // With checkBox1 added, exactly one row is left, and Single fails if there are
                // none or several.
                Assert.Equal("Calibration", cycles.Items.Cast<ListViewItem>().Single().SubItems[1].Text);

                File.Delete(Env.ToolFile);
                UI.WaitFor(() => cycles.Items.Count == 0);
                Env.Plug();
                UI.WaitFor(() => cycles.Items.Count > 0);
                // After the tool is unplugged and plugged back, the checked filters still apply to
                // the reloaded list.
                Assert.Equal("Calibration", cycles.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
            }
        }

        [Fact]
        public void WithoutToolOrRecordTheButtonsSaySo()
        {
            Env.Plug();
            File.Delete(Env.ToolFile);
            // The form is built directly, not through Env.Open, after the tool file has been
            // removed, so it starts with no tool.
            using (DeviceForm form = new DeviceForm(new ThemeReader()))
            {
                form.Show();
                Modal modal = Press(form, "OnImport", Modal.Message(DialogResult.OK));
                // The messages from the later presses go into the first Modal's list so that one
                // assertion checks all three in order.
                modal.Messages.AddRange(Press(form, "OnErase", Modal.Message(DialogResult.OK)).Messages);
                modal.Messages.AddRange(Press(form, "OnCertificate", Modal.Message(DialogResult.OK)).Messages);
                Assert.Equal(new[] { "No tool connected.", "No tool connected.", "Please select a record." }, modal.Messages);
                Assert.Equal("-", Text(form, "toolName"));
            }
        }

        [Fact]
        public void CyclesDraggedOnTheCalendarBecomeAWorksiteRecordAndRaiseTheToolsCounter()
        {
            Env.Plug();
            // One worksite and one user are written as XML so the import dialog's combo boxes each
            // have an entry at index 0. History.xml is deleted so that the record list starts
            // empty.
            File.WriteAllText(Path.Combine(Env.Dir, "SettingsWorksite.xml"), "<ArrayOfWorksiteClass><WorksiteClass><title>Bridge</title></WorksiteClass></ArrayOfWorksiteClass>");
            File.WriteAllText(Path.Combine(Env.Dir, "SettingsUsers.xml"), "<ArrayOfUserDataClass><UserDataClass><firstname>Ann</firstname><lastname>Smith</lastname></UserDataClass></ArrayOfUserDataClass>");
            File.Delete(Path.Combine(Env.Dir, "History.xml"));
            using (DeviceForm form = Env.Open())
            {
                Modal modal = Press(form, "OnImport", Modal.Dialog<HistoryImportForm>(d =>
                {
                    // Each button2 click before the form is complete is refused with a message:
                    // first no worksite, then no user, then no cycles. The four Modal.Message
                    // answers below close these and the remark warning, in that order.
                    UI.Click(d, "button2");
                    UI.Find<ComboBox>(d, "comboBox1").SelectedIndex = 0;
                    UI.Click(d, "button2");
                    UI.Find<ComboBox>(d, "comboBox2").SelectedIndex = 0;
                    UI.Click(d, "button2");
                    MonthCalendar calendar = UI.Find<MonthCalendar>(d, "monthCalendar1");
                    calendar.SetDate(new DateTime(2026, 11, 2));
                    // Pressing on 2 November and releasing on 3 November selects the cycles of
                    // both days. The point of each day is found with DayAt.
                    UI.Call(d, "OnDateDown", calendar, new MouseEventArgs(MouseButtons.Left, 1, DayAt(calendar, 2).X, DayAt(calendar, 2).Y, 0));
                    UI.Call(d, "OnDateMove", calendar, new MouseEventArgs(MouseButtons.Left, 1, DayAt(calendar, 3).X, DayAt(calendar, 3).Y, 0));
                    UI.Call(d, "OnDateUp", calendar, new MouseEventArgs(MouseButtons.Left, 1, DayAt(calendar, 3).X, DayAt(calendar, 3).Y, 0));
                    TextBox remarks = UI.Find<TextBox>(d, "textBox1");
                    // The text splits into nine lines because of the trailing line break, which is
                    // one more than allowed. The key press triggers the "8 lines maximum" message.
                    remarks.Text = "Pier 4\r\nDry weather\r\n\r\n\r\n\r\n\r\n\r\nEnd\r\n";
                    UI.Call(d, "OnKeyPressed", remarks, new KeyPressEventArgs('x'));
                    UI.Click(d, "button2");
                }), Modal.Message(DialogResult.OK), Modal.Message(DialogResult.OK), Modal.Message(DialogResult.OK), Modal.Message(DialogResult.OK));
                Assert.Equal(new[] { "Please select a existing work site or create new one.", "Please select a existing user or create new one.", "No cycles selected.\r\nPlease select cycles from the calendar or list.", "You can fill in 8 lines maximum." }, modal.Messages);
                Assert.Equal("1", Text(form, "toolWorksites"));
                Assert.Equal("Bridge", UI.Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Single().Text);
            }
            HistoryRecordClass record = Env.Records().Cast<HistoryRecordClass>().Single();
            Assert.Equal("Bridge", record.worksite.title);
            Assert.Equal("Smith", record.user.lastname);
            // Three cycles fall on the dragged days, and one of them counts as conform.
            Assert.Equal(3, record.historic.Count);
            Assert.Equal(1, record.nb_conform);
            Assert.Equal("DCE300 SN0042 1520", record.toolName + " " + record.toolID + " " + record.nb_tool);
            // Only the first eight lines are kept: the empty ninth line after "End" is dropped.
            Assert.Equal(new[] { "Pier 4", "Dry weather", "", "", "", "", "", "End" }, record.remarks);
            // After the import the tool file holds the line "worksites=1", which is the counter
            // shown as toolWorksites.
            Assert.Contains("worksites=1", File.ReadAllLines(Env.ToolFile));
        }

        /// <summary>Where the calendar shows the given day of November 2026.</summary>
        private static System.Drawing.Point DayAt(MonthCalendar calendar, int day)
        {
            // Scans the control in 3-pixel steps and returns the first point whose hit test lands
            // on that date's cell. It throws if the day is not on the displayed month.
            for (int y = 0; y < calendar.Height; y += 3)
            {
                for (int x = 0; x < calendar.Width; x += 3)
                {
                    MonthCalendar.HitTestInfo info = calendar.HitTest(x, y);
                    if (info.HitArea == MonthCalendar.HitArea.Date && info.Time == new DateTime(2026, 11, day))
                    {
                        return new System.Drawing.Point(x, y);
                    }
                }
            }
            throw new InvalidOperationException("day not shown");
        }

        [Fact]
        public void SavedRecordsAreListedAndTheSelectedOneDeleted()
        {
            Env.Plug();
            // Two records are saved before the form opens, so it lists them in saved order.
            Save(Record("Bridge", 2), Record("Tunnel", 3));
            using (DeviceForm form = Env.Open())
            {
                ListView records = UI.Find<ListView>(form, "listView1");
                Assert.Equal(new[] { "Bridge", "Tunnel" }, records.Items.Cast<ListViewItem>().Select(i => i.Text));
                records.Items[0].Selected = true;
                // The Yes answer confirms the deletion question.
                Modal modal = Press(form, "OnDeleteRecord", Modal.Message(DialogResult.Yes));
                Assert.Equal("Delete the selected record?", modal.Messages.Single());
                Assert.Equal("Tunnel", records.Items.Cast<ListViewItem>().Single().Text);
            }
            // The deletion is also written back to History.xml, not only removed from the list.
            Assert.Equal("Tunnel", Env.Records().Cast<HistoryRecordClass>().Single().worksite.title);
        }

        [Fact]
        public void CertificateIsAPdfInTheChosenLanguageWithAPageForEach32Cycles()
        {
            Env.Plug();
            // The language is set before the form opens so the certificate uses French texts.
            Properties.Settings.Default.language = "fr";
            Save(Record("Pont", 40));
            string pdf = Path.Combine(Path.GetTempPath(), "certificate-test.pdf");
            // Deleting any old file first means the assertions cannot pass on a PDF from an
            // earlier run.
            File.Delete(pdf);
            using (DeviceForm form = Env.Open())
            {
                // Modal.SaveAs answers the save dialog with the given path.
                Press(form, "OnCertificate", Modal.SaveAs(pdf));
            }
            using (PdfDocument document = PdfDocument.Open(pdf))
            {
                // With 40 cycles, the test expects three pages: a summary page, then cycle detail
                // pages of 32 rows each. Page 2 holds cycles 1 to 32, with values 5.20 to 5.51.
                Assert.Equal(3, document.NumberOfPages);
                string first = document.GetPage(1).Text;
                Assert.Contains("Certificat de fonctionnement", first);
                Assert.Contains("Opérateur: Zoé Müller", first);
                Assert.Contains("Quai à l'est", first);
                Assert.Contains("Page 1/3", first);
                string second = document.GetPage(2).Text;
                Assert.Contains("Détail des sertissages", second);
                // The extracted page text runs each label straight into its value. The worksite
                // date is the first cycle's date in the current culture's short date format.
                Assert.Contains("Date du chantier" + new DateTime(2026, 11, 2).ToShortDateString() + "Date du certificat18/12/2026", second);
                Assert.Contains("Température (°F/°C)", second);
                Assert.Contains("5.51", second);
                Assert.DoesNotContain("5.52", second);
                // Cycle 33 (i = 32, value 5.52) is the first row on page 3.
                Assert.Contains("5.52", document.GetPage(3).Text);
            }
        }

        [Fact]
        public void ExcelExportHoldsTheHeaderAndARowForEachCycle()
        {
            Env.Plug();
            Save(Record("Bridge", 4));
            string xls = Path.Combine(Path.GetTempPath(), "export-test.xls");
            File.Delete(xls);
            // German is set before the form opens, so the header and the compliance cells come out
            // in German.
            Properties.Settings.Default.language = "de";
            using (DeviceForm form = Env.Open())
            {
                Press(form, "OnExport", Modal.SaveAs(xls));
            }
            using (FileStream s = File.OpenRead(xls))
            {
                ISheet sheet = new HSSFWorkbook(s).GetSheetAt(0);
                Assert.Equal("DCE300", sheet.GetRow(3).GetCell(1).StringCellValue);
                Assert.Equal("SN0042", sheet.GetRow(4).GetCell(1).StringCellValue);
                Assert.Equal("1.2", sheet.GetRow(5).GetCell(1).StringCellValue);
                Assert.Equal(1520, sheet.GetRow(6).GetCell(1).NumericCellValue);
                Assert.Equal(4, sheet.GetRow(19).GetCell(1).NumericCellValue);
                // The header row is row 25, so the four cycles fill rows 26 to 29.
                Assert.Equal("Zyklusnummer Datum Compliance Strom Kraft Batterie Temperatur", string.Join(" ", sheet.GetRow(25).Cells.Select(c => c.StringCellValue)));
                Assert.Equal("4", sheet.GetRow(29).GetCell(0).StringCellValue);
                // Cycle 4 is i = 3, whose flag is 1, and it is shown as "NEIN". Its value 523
                // appears as 5.23.
                Assert.Equal("NEIN", sheet.GetRow(29).GetCell(2).StringCellValue);
                Assert.Equal(5.23, sheet.GetRow(29).GetCell(4).NumericCellValue);
                // Row 30 does not exist, which proves there is exactly one row per cycle.
                Assert.Null(sheet.GetRow(30));
            }
        }

        [Fact]
        public void ErasingTheToolMemoryIsConfirmedToldAndShown()
        {
            Env.Plug();
            using (DeviceForm form = Env.Open())
            {
                // Yes confirms the erase and OK closes the notice that follows.
                Modal modal = Press(form, "OnErase", Modal.Message(DialogResult.Yes), Modal.Message(DialogResult.OK));
                Assert.Equal("Erase the tool memory? | Tool memory erased.", string.Join(" | ", modal.Messages));
                UI.WaitFor(() => Text(form, "userWorksiteCycle") == "0");
                UI.Find<CheckBox>(form, "checkBox3").Checked = true;
                Assert.Empty(UI.Find<ListView>(form, "listView2").Items);
            }
            // After erasing, the tool file has five lines.
            Assert.Equal(5, File.ReadAllLines(Env.ToolFile).Length);
        }

        [Fact]
        public void ToolSettingsAreTakenFromTheMakersDatabase()
        {
            Env.Plug();
            // The server answers with two toolsets. Each sets only some fields, so the test checks
            // that the given values arrive in the right entries.
            using (Server server = new Server("{\"users\": [], \"toolsets\": [{\"Crimps_number\": 12, \"Battery_U_Cutoff\": 16.5}, {\"Crimps_number\": 40, \"Time_Led\": 3}]}"))
            using (DeviceForm form = Env.Open())
            {
                // The form's requests go through the local server's proxy options.
                form.netOptions = server.Proxy();
                Modal modal = Press(form, "OnSynchronize", Modal.Message(DialogResult.Yes));
                Assert.Equal("Are you sure you want to synchronize with database?", modal.Messages.Single());
            }
            using (FileStream s = File.OpenRead(Path.Combine(Env.Dir, "Settings.xml")))
            {
                SettingsCollection sets = SettingsCollection.LoadFromXML(s);
                Assert.Equal(2, sets.Count);
                Assert.Equal(16.5f, sets[0].Battery_U_Cutoff);
                Assert.Equal(40, sets[1].Crimps_number);
                Assert.Equal(3, sets[1].Time_Led);
            }
        }

        [Fact]
        public void ToolDocumentComparesSettingsToATenthAndReadsItsVersion()
        {
            DeviceDocument tool = new DeviceDocument(), other = new DeviceDocument();
            Assert.Equal(new[] { 0, 0 }, tool.GetVersionIDs());
            tool.mSettingsDoc.Battery_U_Cutoff = 16.52f;
            other.mSettingsDoc.Battery_U_Cutoff = 16.58f;
            Assert.True(tool.SettingsEquals(other));
            other.mSettingsDoc.Battery_U_Cutoff = 16.62f;
            Assert.False(tool.SettingsEquals(other));
            other.mSettingsDoc.Battery_U_Cutoff = 16.52f;
            other.mSettingsDoc.Time_Shutdown = 1;
            Assert.False(tool.SettingsEquals(other));
        }
    }
}
