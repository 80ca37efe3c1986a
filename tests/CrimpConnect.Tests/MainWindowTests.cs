/*
 * Tests for the main window: starting the program, and its About, language and connection menus.
 * The start test calls the non-public Program.Main on an STA thread, and a Modal dialog step reads
 * the window, then closes it so that Main returns. The other tests open the window with Env.Start,
 * click menu items with Menu, and answer the dialogs with Modal steps. Settings are checked after
 * Env.EndLog, because they are stored in Properties.Settings.Default and shared across tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CrimpConnect.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartTakesTheLanguageFromTheIniFileAndOpensTheDeviceScreen()
        {
            Env.Plug();
            Properties.Settings.Default.language = "";
            File.WriteAllText(Path.Combine(Env.Dir, "CrimpConnect.ini"), "[InstallSettings]\r\nLanguage=de\r\n");
            // The thread writes these variables and the test reads them after Join.
            Form child = null;
            FormWindowState state = FormWindowState.Normal;
            System.Drawing.Color strip = System.Drawing.Color.Empty;
            Exception failure = null;
            // Application.Run leaves its thread's message queue ended: it runs on a thread of its own
            Thread thread = new Thread(() =>
            {
                try
                {
                    // Main is static and non-public, so both Program and Main are looked up by
                    // reflection.
                    Type program = typeof(MainApplicationForm).Assembly.GetType("CrimpConnect.Program");
                    // The dialog step records the single MDI child, its window state and the tool
                    // strip colour, then closes the window, which ends Main.
                    Modal.Run(() => program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] }),
                        Modal.Dialog<MainApplicationForm>(f =>
                        {
                            child = f.MdiChildren.Single();
                            state = child.WindowState;
                            strip = UI.Find<ToolStrip>(f, "toolStrip").BackColor;
                            f.Close();
                        }));
                }
                catch (Exception e)
                {
                    // An exception on the worker thread is kept here and reported by Assert.Null
                    // on the test thread.
                    failure = e;
                }
            });
            // Windows Forms requires a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Assert.Null(failure);
            Logger.log("after the main window closed its log");
            Env.EndLog();
            // The language was empty in the settings, so it was taken from the ini file's Language
            // entry.
            Assert.Equal("de", Properties.Settings.Default.language);
            Assert.IsType<DeviceForm>(child);
            Assert.Equal(FormWindowState.Maximized, state);
            // The tool strip uses the theme's backStrip colour.
            Assert.Equal(new ThemeReader().backStrip, strip);
        }

        private static void Menu(MainApplicationForm main, string item)
        {
            // Mono's Items.Find does not look into drop-downs
            ToolStripItem[] items = UI.Find<ToolStrip>(main, "toolStrip").Items.Cast<ToolStripItem>().ToArray();
            // Searches the top-level items and one level of drop-down items. Single throws if no
            // item has the name, or if several do, and the matching item is then clicked.
            items.Concat(items.OfType<ToolStripDropDownItem>().SelectMany(d => d.DropDownItems.Cast<ToolStripItem>())).Single(i => i.Name == item).PerformClick();
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            Env.Plug();
            string text = null;
            using (MainApplicationForm main = Env.Start())
            {
                Modal.Run(() => Menu(main, "toolStripButton1"), Modal.Dialog<AboutBoxForm>(f =>
                {
                    text = UI.Find<Label>(f, "labelProductName").Text + " " + UI.Find<Label>(f, "labelVersion").Text;
                    UI.Click(f, "okButton");
                }));
            }
            Env.EndLog();
            // The version label must match the assembly's own version.
            Assert.Equal("CrimpConnect Version " + typeof(AboutBoxForm).Assembly.GetName().Version, text);
        }

        [Fact]
        public void LanguageChosenIsSavedAndTheNoticeComesInIt()
        {
            Env.Plug();
            object shown = null;
            Modal modal;
            using (MainApplicationForm main = Env.Start())
            {
                modal = Modal.Run(() => Menu(main, "langageToolStripMenuItem"), Modal.Dialog<LanguageSelector>(f =>
                {
                    ListBox list = UI.Find<ListBox>(f, "listBox1");
                    // The selector opens with English selected before Deutsch is chosen and
                    // confirmed.
                    shown = list.SelectedItem;
                    list.SelectedItem = "Deutsch";
                    UI.Click(f, "button1");
                }), Modal.Message(DialogResult.OK));
            }
            Env.EndLog();
            Assert.Equal("English", shown);
            Assert.Equal("de", Properties.Settings.Default.language);
            // The notice after the change is already shown in German.
            Assert.StartsWith("Die Spracheinstellungen", modal.Messages.Single());
        }

        [Fact]
        public void ConnectionOptionsAreSavedAndHandedToTheDeviceScreen()
        {
            Env.Plug();
            Properties.Settings.Default.proxyUse = false;
            string shown = null;
            using (MainApplicationForm main = Env.Start())
            {
                // The first dialog is saved with button1. The second opening reads the values back
                // and is closed with button2.
                Modal.Run(() => Menu(main, "connectionToolStripMenuItem"), Modal.Dialog<SqlNetOptionsForm>(f =>
                {
                    UI.Find<CheckBox>(f, "proxyUse").Checked = true;
                    UI.Find<CheckBox>(f, "proxyDefault").Checked = false;
                    UI.Find<TextBox>(f, "proxyAddress").Text = "http://127.0.0.1:3128";
                    UI.Click(f, "button1");
                }));
                Modal.Run(() => Menu(main, "connectionToolStripMenuItem"), Modal.Dialog<SqlNetOptionsForm>(f =>
                {
                    shown = UI.Find<TextBox>(f, "proxyAddress").Text + " " + UI.Find<CheckBox>(f, "proxyUse").Checked;
                    UI.Click(f, "button2");
                }));
                // The new options reach the DeviceForm that is already open, without a restart.
                SqlNetOptions handed = ((DeviceForm)main.MdiChildren.Single()).netOptions;
                Assert.True(handed.proxyUse);
                Assert.False(handed.proxyDefault);
                Assert.Equal("http://127.0.0.1:3128", handed.proxyAddress);
            }
            Env.EndLog();
            Assert.Equal("http://127.0.0.1:3128 True", shown);
            Assert.True(Properties.Settings.Default.proxyUse);
            Assert.Equal("http://127.0.0.1:3128", Properties.Settings.Default.proxyAddress);
        }
    }
}
