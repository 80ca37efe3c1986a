using System;
using System.Windows.Forms;

namespace CrimpConnect
{
    /// <summary>
    /// Asks whether to register now (DialogResult.OK) or later (DialogResult.Cancel)
    /// </summary>
    public partial class RegisterSelection : Form
    {
        private ThemeReader theme;

        public RegisterSelection(ThemeReader _theme)
        {
            this.InitializeComponent();
            this.theme = _theme;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            this.theme.ApplyTo(this);
        }
    }
}
