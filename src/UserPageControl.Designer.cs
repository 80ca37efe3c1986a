namespace CrimpConnect
{
    partial class UserPageControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPageControl));
            this.groupBoxConformity = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.userWorksiteCycleNotConform = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.userWorksiteConform = new System.Windows.Forms.Label();
            this.userWorksiteCycle = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBoxConformity.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxConformity
            // 
            resources.ApplyResources(this.groupBoxConformity, "groupBoxConformity");
            this.groupBoxConformity.Controls.Add(this.label9);
            this.groupBoxConformity.Controls.Add(this.userWorksiteCycleNotConform);
            this.groupBoxConformity.Controls.Add(this.label13);
            this.groupBoxConformity.Controls.Add(this.userWorksiteConform);
            this.groupBoxConformity.Controls.Add(this.userWorksiteCycle);
            this.groupBoxConformity.Controls.Add(this.label16);
            this.groupBoxConformity.Name = "groupBoxConformity";
            this.groupBoxConformity.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // userWorksiteCycleNotConform
            // 
            resources.ApplyResources(this.userWorksiteCycleNotConform, "userWorksiteCycleNotConform");
            this.userWorksiteCycleNotConform.Name = "userWorksiteCycleNotConform";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // userWorksiteConform
            // 
            resources.ApplyResources(this.userWorksiteConform, "userWorksiteConform");
            this.userWorksiteConform.Name = "userWorksiteConform";
            // 
            // userWorksiteCycle
            // 
            resources.ApplyResources(this.userWorksiteCycle, "userWorksiteCycle");
            this.userWorksiteCycle.Name = "userWorksiteCycle";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.OnShowOnlyCalibration);
            // 
            // listView2
            // 
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader3,
            this.columnHeader2,
            this.columnHeader4,
            this.columnHeader5});
            this.listView2.FullRowSelect = true;
            this.listView2.Name = "listView2";
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.OnShowOnlyNotConform);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.OnShowOnlySinceCalibration);
            // 
            // UserPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.listView2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBoxConformity);
            this.Name = "UserPageControl";
            this.groupBoxConformity.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label userWorksiteCycle;
        private System.Windows.Forms.Label userWorksiteConform;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label userWorksiteCycleNotConform;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBoxConformity;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
    }
}
