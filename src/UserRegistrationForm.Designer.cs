namespace CrimpConnect
{
    partial class UserRegistrationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRegistrationForm));
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.firstnameBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lastnameBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.companyBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.zipBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cityBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.countryBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.phoneBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.mailBox = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // firstnameBox
            // 
            resources.ApplyResources(this.firstnameBox, "firstnameBox");
            this.firstnameBox.Name = "firstnameBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lastnameBox
            // 
            resources.ApplyResources(this.lastnameBox, "lastnameBox");
            this.lastnameBox.Name = "lastnameBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // companyBox
            // 
            resources.ApplyResources(this.companyBox, "companyBox");
            this.companyBox.Name = "companyBox";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // addressBox
            // 
            resources.ApplyResources(this.addressBox, "addressBox");
            this.addressBox.Name = "addressBox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // zipBox
            // 
            resources.ApplyResources(this.zipBox, "zipBox");
            this.zipBox.Name = "zipBox";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cityBox
            // 
            resources.ApplyResources(this.cityBox, "cityBox");
            this.cityBox.Name = "cityBox";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // countryBox
            // 
            resources.ApplyResources(this.countryBox, "countryBox");
            this.countryBox.Name = "countryBox";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // phoneBox
            // 
            resources.ApplyResources(this.phoneBox, "phoneBox");
            this.phoneBox.Name = "phoneBox";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // mailBox
            // 
            resources.ApplyResources(this.mailBox, "mailBox");
            this.mailBox.Name = "mailBox";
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
            // UserRegistrationForm
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.mailBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.phoneBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.countryBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cityBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.zipBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.addressBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.companyBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lastnameBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.firstnameBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserRegistrationForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox firstnameBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox lastnameBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox companyBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox addressBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox zipBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox cityBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox countryBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox phoneBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox mailBox;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
