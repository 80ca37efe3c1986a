/*
 * Tests for the worksite and user managers opened from the import dialog. Each test deletes the
 * settings file, opens a HistoryImportForm, runs its manager handler by name inside Modal.Run and
 * works the manager's controls from a dialog step. Then it checks the entry chosen back in the
 * import form, and opens a new import form to see what was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CrimpConnect.Tests
{
    /// <summary>The worksites and users of the import dialog, managed in their own dialogs.</summary>
    public class ManagerTests
    {
        private static HistoryImportForm Import()
        {
            // The form is created with an empty history and shown so that its controls and
            // handlers work.
            HistoryImportForm import = new HistoryImportForm(new ThemeReader(), new HistoryCollection(), true);
            import.Show();
            return import;
        }

        [Fact]
        public void WorksitesAreAddedEditedDeletedSavedAndChosen()
        {
            Env.Plug();
            string file = Path.Combine(Env.Dir, "SettingsWorksite.xml");
            File.Delete(file);
            Modal modal;
            using (HistoryImportForm import = Import())
            {
                // The handler name begins in lower case, unlike OnUsers below.
                modal = Modal.Run(() => UI.Call(import, "onWorksites", null, EventArgs.Empty), Modal.Dialog<WorksiteManagerForm>(f =>
                {
                    // Pressing OK with nothing selected shows the message that the Modal.Message
                    // step answers.
                    UI.Click(f, "buttonOK");
                    UI.Click(f, "buttonAdd");
                    UI.Find<TextBox>(f, "title").Text = "Bridge";
                    UI.Find<TextBox>(f, "company_city").Text = "Lyon";
                    UI.Click(f, "buttonAdd");
                    UI.Find<TextBox>(f, "title").Text = "Tunnel";
                    // Selecting the first entry shows Lyon again, so adding the second entry left
                    // the first one's fields intact.
                    UI.Find<ListBox>(f, "listBox1").SelectedIndex = 0;
                    Assert.Equal("Lyon", UI.Find<TextBox>(f, "company_city").Text);
                    // Changing the title with an entry selected renames that entry, turning Bridge
                    // into Bridge A.
                    UI.Find<TextBox>(f, "title").Text = "Bridge A";
                    UI.Find<ListBox>(f, "listBox1").SelectedIndex = 1;
                    // This deletes the second entry, Tunnel.
                    UI.Click(f, "buttonDelete");
                    UI.Find<ListBox>(f, "listBox1").SelectedIndex = 0;
                    UI.Click(f, "buttonOK");
                }), Modal.Message(DialogResult.OK));
                Assert.Equal("Bridge A", UI.Find<ComboBox>(import, "comboBox1").SelectedItem);
                // The chosen worksite keeps every field, not just its title.
                Assert.Equal("Lyon", import.selected.company_city);

                Modal.Run(() => UI.Call(import, "onWorksites", null, EventArgs.Empty), Modal.Dialog<WorksiteManagerForm>(f =>
                {
                    UI.Click(f, "buttonAdd");
                    // The entry added here is discarded by Cancel, so the next form sees only
                    // Bridge A.
                    UI.Click(f, "buttonCancel");
                }));
            }
            Assert.Equal("Please select a existing work site or create new one.", modal.Messages.Single());
            using (HistoryImportForm next = Import())
            {
                // A new form reads the saved file, which holds one worksite.
                Assert.Equal(new object[] { "Bridge A" }, UI.Find<ComboBox>(next, "comboBox1").Items.Cast<object>());
                Assert.Equal("Lyon", next.worksites[0].company_city);
            }
        }

        [Fact]
        public void UsersAreAddedEditedDeletedSavedAndChosen()
        {
            Env.Plug();
            File.Delete(Path.Combine(Env.Dir, "SettingsUsers.xml"));
            using (HistoryImportForm import = Import())
            {
                Modal.Run(() => UI.Call(import, "OnUsers", null, EventArgs.Empty), Modal.Dialog<UserManagerForm>(f =>
                {
                    // The same sequence as for worksites: add Ann, add a second entry, rename the
                    // first, delete the second, choose the first.
                    UI.Click(f, "buttonAdd");
                    UI.Find<TextBox>(f, "firstname").Text = "Ann";
                    UI.Find<TextBox>(f, "lastname").Text = "Smith";
                    UI.Find<TextBox>(f, "company").Text = "Crimp & Co";
                    UI.Click(f, "buttonAdd");
                    UI.Find<TextBox>(f, "firstname").Text = "Bob";
                    UI.Find<ListBox>(f, "listBox1").SelectedIndex = 0;
                    UI.Find<TextBox>(f, "lastname").Text = "Smith-Jones";
                    UI.Find<ListBox>(f, "listBox1").SelectedIndex = 1;
                    UI.Click(f, "buttonDelete");
                    UI.Find<ListBox>(f, "listBox1").SelectedIndex = 0;
                    UI.Click(f, "buttonOK");
                }));
                // The combo box shows the first name and last name separated by a space.
                Assert.Equal("Ann Smith-Jones", UI.Find<ComboBox>(import, "comboBox2").SelectedItem);
                Assert.Equal("Crimp & Co", import.selecteduser.company);
            }
            // A new form reads the saved users, which hold only the edited user.
            using (HistoryImportForm next = Import())
            {
                Assert.Equal(new object[] { "Ann Smith-Jones" }, UI.Find<ComboBox>(next, "comboBox2").Items.Cast<object>());
            }
        }
    }
}
