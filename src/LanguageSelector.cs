/*
 * Dialog listing five languages by display name and returning the code at the same index, so codes
 * and names must stay in matching order.
 */
using System;
using System.Windows.Forms;

namespace CrimpConnect
{
    public partial class LanguageSelector : Form
    {
        private string[] codes = { "fr", "en", "de", "it", "es" };
        private string[] names = { "Français", "English", "Deutsch", "Italiano", "Español" };

        public LanguageSelector()
        {
            this.InitializeComponent();
            this.listBox1.Items.AddRange(names);
            // A stored code missing from codes gives -1, which is raised to 0, Français.
            this.listBox1.SelectedIndex = Math.Max(0, Array.IndexOf(codes, Properties.Settings.Default.language));
        }

        public string GetLanguage()
        {
            return codes[this.listBox1.SelectedIndex];
        }
    }
}
