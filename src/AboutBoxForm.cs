/*
 * Dialog whose product name and version labels are filled at construction from the name and
 * version of the executing assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CrimpConnect
{
    public partial class AboutBoxForm : Form
    {
        public AboutBoxForm()
        {
            this.InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.labelProductName.Text = assembly.GetName().Name;
            this.labelVersion.Text = "Version " + assembly.GetName().Version.ToString();
        }
    }
}
