/*
 * Edits a copy of the users list in a dialog by passing the list box, nine text boxes and a prompt
 * to RecordManagerForm's Manage. The copy is made by an XML round trip, and the Title and
 * NewRecord overrides supply the display text and a blank record.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CrimpConnect
{
    public partial class UserManagerForm : RecordManagerForm
    {
        public UserDataCollection users;

        public UserManagerForm(UserDataCollection _users, ThemeReader _theme)
        {
            this.InitializeComponent();
            this.theme = _theme;
            // a copy, so that Cancel leaves the caller's users as they were
            MemoryStream s = new MemoryStream();
            _users.SaveAsXML(s);
            s.Position = 0;
            // If the round trip fails, LoadFromXML returns null and users is left null.
            this.users = UserDataCollection.LoadFromXML(s);
            // The text boxes are listed in the same order as the fields of UserDataClass.
            this.Manage(this.users, this.listBox1,
                new TextBox[] { firstname, lastname, company, company_address1, company_zip, company_city, company_country, mail, phone },
                DeviceForm.Translate("Please select a existing user or create new one.", "Veuillez sélectionner un utilisateur.", "Bitte wählen Sie einen User.", "Si prega di selezionare un user.", "Por favor, seleccione un user."));
        }

        protected override string Title(object record)
        {
            // Uses the same format as GetUserNames, with the first and last name joined by a
            // space.
            return ((UserDataClass)record).firstname + " " + ((UserDataClass)record).lastname;
        }

        protected override object NewRecord()
        {
            return new UserDataClass();
        }
    }
}
