namespace CrimpConnect
{
    partial class WorksiteManagerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorksiteManagerForm));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.title = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.firstname = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lastname = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.company_name = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.company_address1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.company_address2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.company_address3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.company_zip = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.company_city = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.company_country = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.mail = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.phone = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.mobile = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnAdd);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.OnDelete);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            this.title.Name = "title";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // firstname
            // 
            resources.ApplyResources(this.firstname, "firstname");
            this.firstname.Name = "firstname";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lastname
            // 
            resources.ApplyResources(this.lastname, "lastname");
            this.lastname.Name = "lastname";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // company_name
            // 
            resources.ApplyResources(this.company_name, "company_name");
            this.company_name.Name = "company_name";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // company_address1
            // 
            resources.ApplyResources(this.company_address1, "company_address1");
            this.company_address1.Name = "company_address1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // company_address2
            // 
            resources.ApplyResources(this.company_address2, "company_address2");
            this.company_address2.Name = "company_address2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // company_address3
            // 
            resources.ApplyResources(this.company_address3, "company_address3");
            this.company_address3.Name = "company_address3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // company_zip
            // 
            resources.ApplyResources(this.company_zip, "company_zip");
            this.company_zip.Name = "company_zip";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // company_city
            // 
            resources.ApplyResources(this.company_city, "company_city");
            this.company_city.Name = "company_city";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // company_country
            // 
            resources.ApplyResources(this.company_country, "company_country");
            this.company_country.Name = "company_country";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // mail
            // 
            resources.ApplyResources(this.mail, "mail");
            this.mail.Name = "mail";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // phone
            // 
            resources.ApplyResources(this.phone, "phone");
            this.phone.Name = "phone";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // mobile
            // 
            resources.ApplyResources(this.mobile, "mobile");
            this.mobile.Name = "mobile";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OnOK);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // WorksiteManagerForm
            // 
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.mobile);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.phone);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.mail);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.company_country);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.company_city);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.company_zip);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.company_address3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.company_address2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.company_address1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.company_name);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lastname);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.firstname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.title);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorksiteManagerForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox title;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox firstname;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox lastname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox company_name;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox company_address1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox company_address2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox company_address3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox company_zip;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox company_city;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox company_country;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox mail;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox phone;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox mobile;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
