/*
 * Collects a user's details in a dialog whose two buttons close it with DialogResult.OK or Cancel.
 * Read-only properties expose each text box's current text. GetFormString joins those values into
 * one url-encoded body, and the theme is applied when the form loads.
 */
using System;
using System.Windows.Forms;

namespace CrimpConnect
{
    /// <summary>
    /// Registration of the user with the maker's web server
    /// </summary>
    public partial class UserRegistrationForm : Form
    {
        private ThemeReader theme;

        public UserRegistrationForm(ThemeReader _theme)
        {
            this.InitializeComponent();
            this.theme = _theme;
        }

        /// <summary>
        /// Each property reads its box at the moment of the call, so it returns whatever text is
        /// there then.
        /// </summary>
        public string firstname { get { return this.firstnameBox.Text; } }
        public string lastname { get { return this.lastnameBox.Text; } }
        /// <summary>
        /// This property is named company_name, to match the key in GetFormString, while
        /// UserDataClass calls the same data company.
        /// </summary>
        public string company_name { get { return this.companyBox.Text; } }
        public string company_address1 { get { return this.addressBox.Text; } }
        public string company_zip { get { return this.zipBox.Text; } }
        public string company_city { get { return this.cityBox.Text; } }
        public string company_country { get { return this.countryBox.Text; } }
        public string phone { get { return this.phoneBox.Text; } }
        public string mail { get { return this.mailBox.Text; } }

        /// <summary>
        /// The form posted to RegisterUserToSQL.php, url-encoded
        /// </summary>
        public string GetFormString()
        {
            // EscapeDataString percent-encodes characters outside the unreserved set, so an & or =
            // inside a value can't split a pair. For example, "A&B Co" becomes "A%26B%20Co". Keys
            // follow the order of the properties.
            return "firstname=" + Uri.EscapeDataString(firstname)
                + "&lastname=" + Uri.EscapeDataString(lastname)
                + "&company_name=" + Uri.EscapeDataString(company_name)
                + "&company_address1=" + Uri.EscapeDataString(company_address1)
                + "&company_zip=" + Uri.EscapeDataString(company_zip)
                + "&company_city=" + Uri.EscapeDataString(company_city)
                + "&company_country=" + Uri.EscapeDataString(company_country)
                + "&phone=" + Uri.EscapeDataString(phone)
                + "&mail=" + Uri.EscapeDataString(mail);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            this.theme.ApplyTo(this);
        }
    }
}
