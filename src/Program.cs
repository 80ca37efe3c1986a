/*
 * Entry point. It makes sure a supported language code is stored, sets the history and parameter
 * file paths next to the executable, sets the UI culture from the language and runs the main form.
 * When the stored language contains none of fr, en, de, it or es, it reads a code from
 * CrimpConnect.ini beside the assembly. It falls back to en when that file gives no valid code.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using CrimpConnect.Properties;

namespace CrimpConnect
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string val = "";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Contains is used, so a stored value such as "en-US" also counts as set and skips the
            // ini file.
            if (!Properties.Settings.Default.language.Contains("fr") &&
                !Properties.Settings.Default.language.Contains("en") &&
                !Properties.Settings.Default.language.Contains("de") &&
                !Properties.Settings.Default.language.Contains("it") &&
                !Properties.Settings.Default.language.Contains("es"))
            {
                try
                {
                    StreamReader m_inifile = null;
                    try
                    {
                        // The ini file is looked up in the directory of the running assembly, not
                        // in the working directory.
                        m_inifile = new StreamReader(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\CrimpConnect.ini");
                        if (m_inifile != null)
                        {
                            if (!m_inifile.EndOfStream)
                            {
                                string line = m_inifile.ReadLine();
                                // The file is read only when its first line is exactly
                                // "[InstallSettings]"; the following line is expected to hold the
                                // language.
                                if (line.Equals("[InstallSettings]"))
                                {
                                    val = m_inifile.ReadLine() ?? "";
                                    if (val.Contains("Language=") && val.Length-2 > 0)
                                    {
                                        // Keeps the last two characters as the code. Example:
                                        // "Language=de" has length 11, so Substring(9, 2) gives
                                        // "de".
                                        val = val.Substring(val.Length-2, 2);
                                    }
                                }
                            }
                            m_inifile.Close();
                            m_inifile.Dispose();
                        }
                        else
                        {
                            MessageBox.Show("CrimpConnect.ini file opening problem on initialization...", "Error loading", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show("CrimpConnect.ini file access problem on initialization...\r\n" + error.Message, "Error loading", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                    }
                    // Any other value, including one left empty because the file was not read,
                    // takes the else branch and stores "en".
                    if (val.Equals("fr") || val.Equals("en") || val.Equals("de") || val.Equals("it") || val.Equals("es"))
                    {
                        Properties.Settings.Default.language = val;
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        MessageBox.Show("Problem with CrimpConnect.ini.\r\nEnglish is default language.\r\n", "Error loading", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Properties.Settings.Default.language = "en";
                        Properties.Settings.Default.Save();
                    }
                }
                catch
                {
                    MessageBox.Show("CrimpConnect.ini loading problem on language initialization...", "Error loading", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
            FileInfo apppath = new FileInfo(Application.ExecutablePath);
            // The paths are rebuilt on every start, so they follow the executable if it is moved;
            // HistoryRecordControl reads historyPath.
            Properties.Settings.Default.historyPath = apppath.DirectoryName + @"\History.xml";
            Properties.Settings.Default.parameterPath = apppath.DirectoryName + @"\Settings.xml";
            Properties.Settings.Default.Save();
            // The culture is set before the main form is created, so its resources load in the
            // chosen language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.language);
            Application.Run(new MainApplicationForm());
        }
    }
}
