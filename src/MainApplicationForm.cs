/*
 * Main MDI window. At startup it opens the log, runs the registration flow while the registered
 * setting is not "Registered", and shows one maximized DeviceForm child. Proxy settings are kept
 * in application settings: GetNetOptions copies them into a SqlNetOptions for the child form, the
 * options dialog and the registration connector, and the options menu writes them back. The
 * language menu only saves the choice, which Program applies at the next start. The shared theme
 * colors the tool strip and the MDI client area on load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using CrimpConnect.Properties;

namespace CrimpConnect
{
    public partial class MainApplicationForm : Form
    {
        /// <summary>
        /// A single instance is passed to every form created here, so they all use the same colors
        /// and icon.
        /// </summary>
        private ThemeReader theme = new ThemeReader();
        // decrypt
        private string sKy = "KEY_PLACEHOLDER_0000000000000000";
        private string sIV = "IV__PLACEHOLDER_0000000000000000";

        public MainApplicationForm()
        {
            this.InitializeComponent();
            // The logger is opened before the first log call, because log ignores writes while no
            // file is open.
            Logger.Open();
            Logger.log("MainApplicationForm Initialization");
            //show registration form on first use
            if (Properties.Settings.Default.registered == null)
            {
                RegisterUser();
            }
            else
            {
                // A null setting and any value other than "Registered" both start the registration
                // flow, which sets this value only after the server accepts the registration.
                if (!Properties.Settings.Default.registered.Equals("Registered"))
                {
                    RegisterUser();
                }
            }
            int accessLevel = Properties.Settings.Default.accesslevel;

            this.Text = "Crimp Software";
            // Called directly with a null EventArgs; ShowNewForm does not use its arguments.
            this.ShowNewForm(this, null);
        }
        private void ShowNewForm(object sender, EventArgs e)
        {
            // MdiChildren returns an array, so closing children inside the loop does not disturb
            // the iteration, and only the new DeviceForm stays open.
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }

            // Create a new instance of the child form.
            DeviceForm childForm1 = new DeviceForm(theme);
            // Make it a child of this MDI form before showing it.
            childForm1.MdiParent = this;
            // MdiParent is set before Show so the form opens inside this window; its window style
            // is then applied to the shown form.
            childForm1.Show();
            childForm1.WindowState = FormWindowState.Maximized;
            childForm1.ControlBox = false;
            childForm1.MaximizeBox = false;
            childForm1.MinimizeBox = false;
            // Each new child receives a fresh copy of the proxy settings as saved at this moment.
            childForm1.netOptions = GetNetOptions();
            Logger.log("MainApplicationForm: loading new deviceform in ShowNewForm");
        }
        private void OnAbout(object sender, EventArgs e)
        {
            AboutBoxForm dlg = new AboutBoxForm();
            dlg.ShowDialog();
        }
        private void langageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LanguageSelector selDlg = new LanguageSelector();
            if (selDlg.ShowDialog() == DialogResult.OK)
            {
                //save selected language
                Properties.Settings.Default.language = selDlg.GetLanguage();
                // Saved immediately because the UI culture is set from this value only in
                // Program.Main, before the main form is created.
                Properties.Settings.Default.Save();
                string title = "Information";
                string msg = "Language settings will apply on next application start";
                // These checks do not stop each other, so the last matching code decides the
                // message, and a value matching none keeps the English text.
                if (Properties.Settings.Default.language.Contains("fr"))
                {
                    msg = "Les paramètres de langues seront appliqués au prochain démarrage de l'application";
                }
                if (Properties.Settings.Default.language.Contains("de"))
                {
                    msg = "Die Spracheinstellungen werden angewendet das nächste Mal werden die Anwendung.";
                }
                if (Properties.Settings.Default.language.Contains("it"))
                {
                    msg = "Le impostazioni della lingua verranno applicate la prossima volta che l'applicazione";
                }
                if (Properties.Settings.Default.language.Contains("es"))
                {
                    msg = "La configuración de idioma se aplicarán la próxima vez que la aplicación.";
                }
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Logger.log("MainApplicationForm: user select language " + Properties.Settings.Default.language + " in langageToolStripMenuItem_Click");
            }
        }
        private SqlNetOptions GetNetOptions()
        {
            // Builds a new object on every call from the saved settings, so values saved through
            // the options dialog are picked up by the next call.
            SqlNetOptions sqlNetOptions = new SqlNetOptions();

            sqlNetOptions.proxyUse = Properties.Settings.Default.proxyUse;
            sqlNetOptions.proxyDefault = Properties.Settings.Default.proxyDefault;
            sqlNetOptions.proxyAddress = Properties.Settings.Default.proxyAddress;
            sqlNetOptions.Username = Properties.Settings.Default.proxyUsername;
            sqlNetOptions.Password = Properties.Settings.Default.proxyPassword;

            return sqlNetOptions;
        }
        private void OnOptionsConnectionDB(object sender, EventArgs e)
        {
            Logger.log("MainApplicationForm: user OnOptionsConnectionDB");
            SqlNetOptionsForm dlg = new SqlNetOptionsForm();
            dlg.SetOptions(GetNetOptions());
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SqlNetOptions options = dlg.GetProxyOptions();
                Logger.log("MainApplicationForm: user dialog select sqlNetOptions in OnOptionsConnectionDB");
                // Settings are written back and saved only on OK; on cancel the saved values stay
                // as they were.
                Properties.Settings.Default.proxyUse = options.proxyUse;
                Properties.Settings.Default.proxyDefault = options.proxyDefault;
                Properties.Settings.Default.proxyAddress = options.proxyAddress;
                Properties.Settings.Default.proxyUsername = options.Username;
                Properties.Settings.Default.proxyPassword = options.Password;
                Properties.Settings.Default.Save();
                Logger.log("MainApplicationForm: user dialog select NetOptions as: " + Properties.Settings.Default.proxyAddress + " " + Properties.Settings.Default.proxyDefault + " in OnOptionsConnectionDB");
            }
            // Runs after both OK and cancel, pushing the saved options to the first child; the
            // catch covers a first child that is not a DeviceForm.
            try
            {
                if (this.MdiChildren.Length > 0)
                {
                    DeviceForm form = (DeviceForm)(this.MdiChildren[0]);
                    form.netOptions = GetNetOptions();
                    Logger.log("MainApplicationForm: GetNetOptions in OnOptionsConnectionDB");
                }
            }
            catch
            { Logger.log("MainApplicationForm: user OnOptionsConnectionDB unknown error catched"); }
        }
        /// <summary>
        /// Reverses EncryptIt: Base64 text is decoded and decrypted with Rijndael in CBC mode,
        /// using 256-bit key and block sizes, zero padding, and the same key and IV strings.
        /// </summary>
        private string DecryptIt(string todecrypt)
        {
            string textToDecrypt = todecrypt;
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Padding = PaddingMode.Zeros;
            rijndaelCipher.Mode = CipherMode.CBC;
            // 0x100 is 256, so the cipher works on 32-byte blocks and needs a 32-byte key and a
            // 32-byte IV.
            rijndaelCipher.KeySize = 0x100;
            rijndaelCipher.BlockSize = 0x100;
            byte[] byte_key = System.Text.Encoding.ASCII.GetBytes(sKy);
            byte[] byte_iv = System.Text.Encoding.ASCII.GetBytes(sIV);
            ICryptoTransform decryptor = rijndaelCipher.CreateDecryptor(byte_key, byte_iv);

            byte[] encryptedData = System.Convert.FromBase64String(textToDecrypt);
            // With zero padding the plaintext is never longer than the ciphertext, so a buffer of
            // the ciphertext's length is enough; its zero tail is removed below.
            byte[] plainText = new byte[encryptedData.Length];
            MemoryStream msDecrypt = new MemoryStream(encryptedData);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);
            csDecrypt.Read(plainText, 0, plainText.Length);
            string outputtext2 = System.Text.Encoding.ASCII.GetString(plainText);
            // Removes the zero padding along with trailing CR, LF and tab, which are also lost
            // from the original text. Example: "abc" encrypts to one 32-byte block (44 Base64
            // characters); decrypting gives "abc" plus 29 NUL characters, trimmed back to "abc".
            string outputtext = outputtext2.TrimEnd((char)('\r'), (char)('\n'), (char)('\0'), (char)('\t'));
            Logger.log("MainApplicationForm: text decrypted in DecryptIt");
            return outputtext;
        }
        /// <summary>
        /// Encrypts ASCII text with the same cipher settings as DecryptIt and returns the result as
        /// Base64.
        /// </summary>
        private string EncryptIt(string tocrypt)
        {
            string textToEncrypt = tocrypt;
            byte[] encrypted;
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Padding = PaddingMode.Zeros;
            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.KeySize = 0x100;
            rijndaelCipher.BlockSize = 0x100;
            byte[] byte_key = System.Text.Encoding.ASCII.GetBytes(sKy);
            byte[] byte_iv = System.Text.Encoding.ASCII.GetBytes(sIV);
            ICryptoTransform encryptor = rijndaelCipher.CreateEncryptor(byte_key, byte_iv);

            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
            // Encoding.ASCII replaces characters outside ASCII with '?', so such characters do not
            // survive a round trip.
            byte[] toEncrypt = Encoding.ASCII.GetBytes(textToEncrypt);
            csEncrypt.Write(toEncrypt, 0, toEncrypt.Length);
            // Pads the last block with zeros up to 32 bytes, and adds nothing when the length is
            // already a multiple of 32. Example: 40 characters become 64 bytes, which Base64 turns
            // into 88 characters.
            csEncrypt.FlushFinalBlock();
            encrypted = msEncrypt.ToArray();
            string outputtext = System.Convert.ToBase64String(encrypted);
            Logger.log("MainApplicationForm: text encrypted in EncryptIt");
            return outputtext;
        }
        /// <summary>
        /// Collects user details in a dialog and sends the form string through the given connector.
        /// Only when the reply contains "Success" does it store the details in settings and mark
        /// the user as registered.
        /// </summary>
        private void ShowUserRegisterForm(SqlNetConnector sqlNet)
        {
            UserRegistrationForm dlg = new UserRegistrationForm(theme);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Logger.log("MainApplicationForm: user in ShowUserRegisterForm");
                string result = dlg.GetFormString();
                string ret = sqlNet.RegisterUser(result);
                // The reply is tested by substring, so any reply that contains "Success" counts as
                // a successful registration.
                if (ret.Contains("Success"))
                {
                    Logger.log("MainApplicationForm: user registered with success: " + result + " in ShowUserRegisterForm");
                    // This chain stops at the first matching code in the order fr, de, it, es, and
                    // falls back to English.
                    if (Properties.Settings.Default.language.Contains("fr"))
                    {
                        MessageBox.Show("Enregistrement réussie.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        if (Properties.Settings.Default.language.Contains("de"))
                        {
                            MessageBox.Show("Registrierung erfolgreich.", "Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                            if (Properties.Settings.Default.language.Contains("it"))
                            {
                                MessageBox.Show("Registrazione successo", "Registrazione", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                                if (Properties.Settings.Default.language.Contains("es"))
                                {
                                    MessageBox.Show("Registro exitosa.", "Registro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("Registration successful.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                    // Storing "Registered" is what makes the constructor skip registration on
                    // later starts.
                    Properties.Settings.Default.registered = "Registered";
                    Properties.Settings.Default.firstname = dlg.firstname;
                    Properties.Settings.Default.lastname = dlg.lastname;
                    Properties.Settings.Default.company = dlg.company_name;
                    Properties.Settings.Default.company_address1 = dlg.company_address1;
                    Properties.Settings.Default.company_country = dlg.company_country;
                    Properties.Settings.Default.company_city = dlg.company_city;
                    Properties.Settings.Default.company_zip = dlg.company_zip;
                    Properties.Settings.Default.phone = dlg.phone;
                    Properties.Settings.Default.mail = dlg.mail;

                    Properties.Settings.Default.Save();
                }
                else
                {
                    // Nothing is saved on failure, so registration is offered again at the next
                    // start.
                    Logger.log("MainApplicationForm: error user registering with: " + result + " in ShowUserRegisterForm");
                    if (Properties.Settings.Default.language.Contains("fr"))
                    {
                        MessageBox.Show("Erreur pendant l'enregistrement avec la base de données.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        if (Properties.Settings.Default.language.Contains("de"))
                        {
                            MessageBox.Show("Fehler bei der Anmeldung mit Datenbank!", "Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                            if (Properties.Settings.Default.language.Contains("it"))
                            {
                                MessageBox.Show("Errore durante la registrazione con i dati!", "Registrazione", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                if (Properties.Settings.Default.language.Contains("es"))
                                {
                                    MessageBox.Show("Error de registro en la base de datos!", "Registro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show("Error during registration with database!", "Registration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                }
            }
        }
        /// <summary>
        /// Checks the connection and lets the user correct the proxy settings if the check fails.
        /// It then builds a SqlNetConnector from the options and, if the server answers, offers
        /// registration through RegisterSelection.
        /// </summary>
        private void RegisterUser()
        {
            SqlNetOptions sqlNetOptions = GetNetOptions();
            ConnectionChecker connectionchecker = new ConnectionChecker(sqlNetOptions);
            if (!connectionchecker.CheckConnection())
            {
                MessageBox.Show("Internet connection problem.\r\nPlease check your internet proxy settings.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                SqlNetOptionsForm dlgNetOptions = new SqlNetOptionsForm();
                dlgNetOptions.SetOptions(sqlNetOptions);
                // The edited options are used and saved through the checker only on OK; on cancel
                // the connector is built from the original options.
                if (dlgNetOptions.ShowDialog() == DialogResult.OK)
                {
                    sqlNetOptions = dlgNetOptions.GetProxyOptions();
                    connectionchecker.SaveNetOptions(sqlNetOptions);
                }
            }
            // update sql options
            SqlNetConnector sqlNet;
            // Covers three cases: with no proxy the parameterless connector is used, the default
            // proxy passes only credentials, and a custom proxy passes its address and
            // credentials.
            if (sqlNetOptions.proxyUse)
            {
                if (sqlNetOptions.proxyDefault)
                {
                    sqlNet = new SqlNetConnector(sqlNetOptions.Username, sqlNetOptions.Password);
                }
                else
                {
                    sqlNet = new SqlNetConnector(sqlNetOptions.proxyAddress, sqlNetOptions.Username, sqlNetOptions.Password);
                }
            }
            else
            {
                sqlNet = new SqlNetConnector();
            }
            //check server status
            if (sqlNet.ConnectionAvailable("http://www.toolmaker.example/"))
            {
                Logger.log("MainApplicationForm: internet connexion found in RegisterUser");
                RegisterSelection selectDlg = new RegisterSelection(theme);
                DialogResult rt = selectDlg.ShowDialog();
                // Only an OK result opens the registration form; any other result leaves the user
                // unregistered for this run.
                switch (rt)
                {
                    case DialogResult.OK:
                        {
                            Logger.log("MainApplicationForm: dialog result is Retry in RegisterUser");
                            ShowUserRegisterForm(sqlNet);
                            break;
                        }
                    default:
                        break;
                }
            }
        }
        private void OnApplicationFormLoad(object sender, EventArgs e)
        {
            toolStrip.BackColor = this.theme.backStrip;
            toolStrip.ForeColor = this.theme.foreChild;
            // Because IsMdiContainer is set, the client area is a separate MdiClient control, so
            // its background has to be set on that control; the loop stops at the first one found.
            foreach (Control c in Controls)
            {
                if ((c as MdiClient) != null)
                {
                    c.BackColor = this.theme.backMain;
                    break;
                }
            }

            this.Icon = this.theme.ico;
        }
        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            Logger.log("MainApplicationForm: Closing");
            // Closing the logger when the main window closes writes out any buffered log text.
            Logger.Close();
        }
        private void OnChildActivate(object sender, EventArgs e)
        {
        }
    }
}
