/*
 * Lets the user choose whether to use a proxy, whether to take it from the system settings, and
 * which address and credentials to use. SetOptions fills the controls from a SqlNetOptions, and
 * GetProxyOptions reads them back into a new one. Two checkbox handlers keep the controls
 * consistent: turning proxy use off disables the whole panel, and ticking the system-default box
 * replaces the address with the one reported by SqlNetConnector.CheckProxy and locks it. The OK
 * and Cancel buttons set the dialog result.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CrimpConnect
{
	public class SqlNetOptionsForm : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox proxyUse;
        private CheckBox proxyDefault;
        private TextBox proxyUsername;
        private TextBox proxyPassword;
        private Label label1;
        private Label label2;
        private TextBox proxyAddress;
        private Label label3;
        private Button button1;
        private Button button2;
        private Panel panel1;

		public SqlNetOptionsForm()
		{
			InitializeComponent();
			EnableProxyPanel();
			EnableProxyDefault();
		}

		/// <summary>
		/// Setting Checked raises CheckedChanged when the value changes, so the handlers may
		/// already run here. When proxyDefault is true, the address just copied is then overwritten
		/// by the detected system proxy.
		/// </summary>
		public void SetOptions(SqlNetOptions options)
		{
			proxyUse.Checked = options.proxyUse;
			proxyDefault.Checked = options.proxyDefault;
			proxyAddress.Text = options.proxyAddress;
			proxyUsername.Text = options.Username;
			proxyPassword.Text = options.Password;
			EnableProxyPanel();
			EnableProxyDefault();
			Invalidate();
		}

		/// <summary>
		/// The panel holds every other proxy control, so disabling it disables all of them at once.
		/// </summary>
		private void EnableProxyPanel()
		{
			if (proxyUse.Checked == false)
			{
				panel1.Enabled=false;
				return;
			}
			panel1.Enabled=true;
		}

		private void EnableProxyDefault()
		{
			if (proxyDefault.Checked == false)
			{
				proxyAddress.Enabled = true;
				return;
			}
			// Constructing the connector reads database.xml, but only the system proxy lookup is
			// used here.
			SqlNetConnector snc = new SqlNetConnector();
			proxyAddress.Text = snc.CheckProxy();
			proxyAddress.Enabled = false;
		}

		public SqlNetOptions GetProxyOptions()
		{
			SqlNetOptions options = new SqlNetOptions();
			options.proxyUse = proxyUse.Checked;
			options.proxyDefault=proxyDefault.Checked;
			options.proxyAddress=proxyAddress.Text;
			options.Username=proxyUsername.Text;
			options.Password=proxyPassword.Text;

			return options;
		}
        
		private void OnUseProxy(object sender, EventArgs e)
		{
			EnableProxyPanel();
		}

		private void OnDefaultProxy(object sender, EventArgs e)
		{
			EnableProxyDefault();
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlNetOptionsForm));
            this.proxyUse = new System.Windows.Forms.CheckBox();
            this.proxyDefault = new System.Windows.Forms.CheckBox();
            this.proxyUsername = new System.Windows.Forms.TextBox();
            this.proxyPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.proxyAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // proxyUse
            // 
            resources.ApplyResources(this.proxyUse, "proxyUse");
            this.proxyUse.Name = "proxyUse";
            this.proxyUse.UseVisualStyleBackColor = true;
            this.proxyUse.CheckedChanged += new System.EventHandler(this.OnUseProxy);
            // 
            // proxyDefault
            // 
            resources.ApplyResources(this.proxyDefault, "proxyDefault");
            this.proxyDefault.Name = "proxyDefault";
            this.proxyDefault.UseVisualStyleBackColor = true;
            this.proxyDefault.CheckedChanged += new System.EventHandler(this.OnDefaultProxy);
            // 
            // proxyUsername
            // 
            resources.ApplyResources(this.proxyUsername, "proxyUsername");
            this.proxyUsername.Name = "proxyUsername";
            // 
            // proxyPassword
            // 
            resources.ApplyResources(this.proxyPassword, "proxyPassword");
            this.proxyPassword.Name = "proxyPassword";
            this.proxyPassword.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // proxyAddress
            // 
            resources.ApplyResources(this.proxyAddress, "proxyAddress");
            this.proxyAddress.Name = "proxyAddress";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.proxyDefault);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.proxyPassword);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.proxyAddress);
            this.panel1.Controls.Add(this.proxyUsername);
            this.panel1.Name = "panel1";
            // 
            // SqlNetOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.proxyUse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SqlNetOptionsForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
