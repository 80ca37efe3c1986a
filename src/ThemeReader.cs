/*
 * Holds a colour scheme and an icon, with defaults set in the constructor, and paints a Form and
 * its controls with them. The public ApplyTo sets the form's own background and icon. It then
 * passes the form's controls to the private overload, which walks them and recurses into GroupBox
 * and Panel children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CrimpConnect
{
    /// <summary>
    /// Colours and icon of the application's theme
    /// </summary>
    public class ThemeReader
    {
        public Color backStrip;
        public Color foreChild;
        public Color backMain;
        /// <summary>
        /// backControl and foreChild are the colours every control gets first, before any
        /// type-specific override.
        /// </summary>
        public Color backControl;
        public Color backText;
        public Color foreText;
        public Color backButton;
        public Color foreButton;
        public Icon ico;

        public ThemeReader()
        {
            this.backStrip = Color.Silver;
            this.foreChild = Color.Black;
            this.backMain = Color.FromArgb(224, 224, 224);
            this.backControl = Color.WhiteSmoke;
            this.backText = Color.White;
            this.foreText = Color.Black;
            this.backButton = Color.Maroon;
            this.foreButton = Color.White;
            this.ico = SystemIcons.Application;
        }

        /// <summary>
        /// Applies the theme to a form and its controls, as HistoryImportForm does on loading
        /// </summary>
        public void ApplyTo(Form form)
        {
            form.BackColor = this.backMain;
            form.Icon = this.ico;
            this.ApplyTo(form.Controls);
        }

        private void ApplyTo(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                c.BackColor = this.backControl;
                c.ForeColor = this.foreChild;
                // Text and list boxes first take the general control colours, which are then
                // replaced by the text colours.
                if (c is TextBox || c is ListBox)
                {
                    c.BackColor = this.backText;
                    c.ForeColor = this.foreText;
                }
                Button button = c as Button;
                // Buttons become flat with a zero-width border in the button colour, so only the
                // fill shows.
                if (button != null)
                {
                    button.BackColor = this.backButton;
                    button.FlatAppearance.BorderColor = this.backButton;
                    button.FlatAppearance.BorderSize = 0;
                    button.FlatStyle = FlatStyle.Flat;
                    button.ForeColor = this.foreButton;
                }
                // Only GroupBox and Panel contents are recursed into; children of any other
                // container type keep their own colours.
                if (c is GroupBox || c is Panel)
                {
                    this.ApplyTo(c.Controls);
                }
            }
        }
    }
}
