/*
 * Tests for registration on first start, using a local Server whose data file shows what the
 * program sent. Each test clears the registered setting, starts the main window through Env.Start
 * inside Modal.Run, and answers the connection, choice and registration dialogs in the order they
 * appear. Settings are checked afterwards in Properties.Settings.Default.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CrimpConnect.Tests
{
    public class RegistrationTests
    {
        /// <summary>
        /// Returns a dialog step that fills every field of the registration form and submits it
        /// with button1. Only the mail address varies between calls.
        /// </summary>
        private static object Register(string mail)
        {
            return Modal.Dialog<UserRegistrationForm>(f =>
            {
                UI.Find<TextBox>(f, "firstnameBox").Text = "Zoé";
                UI.Find<TextBox>(f, "lastnameBox").Text = "Müller";
                UI.Find<TextBox>(f, "companyBox").Text = "Crimp & Co";
                UI.Find<TextBox>(f, "addressBox").Text = "1 rue du Port";
                UI.Find<TextBox>(f, "zipBox").Text = "69000";
                UI.Find<TextBox>(f, "cityBox").Text = "Lyon";
                UI.Find<TextBox>(f, "countryBox").Text = "France";
                UI.Find<TextBox>(f, "phoneBox").Text = "+33 4 00 00 00 00";
                UI.Find<TextBox>(f, "mailBox").Text = mail;
                UI.Click(f, "button1");
            });
        }

        private static object RegisterNow()
        {
            // button1 of the choice dialog starts the registration now.
            return Modal.Dialog<RegisterSelection>(f => UI.Click(f, "button1"));
        }

        [Fact]
        public void FirstStartsAskForTheConnectionThenRegisterUntilTheServerTakesTheUser()
        {
            Env.Plug();
            Properties.Settings.Default.registered = "";
            Properties.Settings.Default.proxyUse = true;
            Properties.Settings.Default.proxyDefault = false;
            // The proxy points to a free port where nothing listens, so the first connection check
            // fails.
            Properties.Settings.Default.proxyAddress = "http://127.0.0.1:" + Env.FreePort();
            using (Server server = new Server())
            {
                // Order of the first start: the connection problem message, the connection options
                // (set to the server's proxy and saved), the registration choice, a registration
                // with an empty mail that fails, and its error message.
                Modal first = Modal.Run(() => Env.Start().Dispose(), Modal.Message(DialogResult.OK), Modal.Dialog<SqlNetOptionsForm>(f =>
                {
                    UI.Find<TextBox>(f, "proxyAddress").Text = server.Proxy().proxyAddress;
                    UI.Click(f, "button1");
                }), RegisterNow(), Register(""), Modal.Message(DialogResult.OK));
                Assert.StartsWith("Internet connection problem", first.Messages[0]);
                Assert.Equal("Error during registration with database!", first.Messages[1]);
                Assert.Equal(server.Proxy().proxyAddress, Properties.Settings.Default.proxyAddress);
                Assert.NotEqual("Registered", Properties.Settings.Default.registered);

                // The second start shows no connection dialog, because the saved proxy works, and
                // registering with a mail address succeeds.
                Modal second = Modal.Run(() => Env.Start().Dispose(), RegisterNow(), Register("zoe@crimp.example"), Modal.Message(DialogResult.OK));
                Assert.Equal("Registration successful.", second.Messages.Single());
                Assert.Equal("Registered", Properties.Settings.Default.registered);
                Assert.Equal("Zoé", Properties.Settings.Default.firstname);
                Assert.Equal("Crimp & Co", Properties.Settings.Default.company);
                Assert.Equal("zoe@crimp.example", Properties.Settings.Default.mail);
                string data = File.ReadAllText(server.DataFile);
                // The server's data file holds the user in JSON, with the company under
                // company_name.
                Assert.Contains("\"lastname\": \"Müller\"", data);
                Assert.Contains("\"company_name\": \"Crimp & Co\"", data);

                // The third start is run with no dialog answers, since the user is now registered.
                Modal.Run(() => Env.Start().Dispose());
            }
            Env.EndLog();
        }

        [Fact]
        public void RegisteringLaterLeavesTheUserUnregistered()
        {
            Env.Plug();
            Properties.Settings.Default.registered = "";
            using (Server server = new Server())
            {
                SqlNetOptions options = server.Proxy();
                // Saving the server's proxy first means the start goes straight to the
                // registration choice.
                new ConnectionChecker(options).SaveNetOptions(options);
                // button2 of the choice dialog puts the registration off.
                Modal.Run(() => Env.Start().Dispose(), Modal.Dialog<RegisterSelection>(f => UI.Click(f, "button2")));
                Assert.NotEqual("Registered", Properties.Settings.Default.registered);
                // The server's users list stays empty, so nothing was sent.
                Assert.Contains("\"users\": []", File.ReadAllText(server.DataFile));
            }
            Env.EndLog();
        }
    }
}
