namespace CrimpConnect
{
    partial class DeviceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceForm));
            this.panelTool = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolVersion = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toolSerial = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.toolCycles = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.toolWorksites = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCertificate = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonErase = new System.Windows.Forms.Button();
            this.buttonSynchronize = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.userPageControl1 = new CrimpConnect.UserPageControl();
            this.historyRecordControl1 = new CrimpConnect.HistoryRecordControl();
            this.panelTool.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTool
            // 
            resources.ApplyResources(this.panelTool, "panelTool");
            this.panelTool.Controls.Add(this.label1);
            this.panelTool.Controls.Add(this.toolName);
            this.panelTool.Controls.Add(this.label2);
            this.panelTool.Controls.Add(this.toolVersion);
            this.panelTool.Controls.Add(this.label3);
            this.panelTool.Controls.Add(this.toolSerial);
            this.panelTool.Controls.Add(this.label4);
            this.panelTool.Controls.Add(this.toolCycles);
            this.panelTool.Controls.Add(this.label5);
            this.panelTool.Controls.Add(this.toolWorksites);
            this.panelTool.Name = "panelTool";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // toolName
            // 
            resources.ApplyResources(this.toolName, "toolName");
            this.toolName.Name = "toolName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // toolVersion
            // 
            resources.ApplyResources(this.toolVersion, "toolVersion");
            this.toolVersion.Name = "toolVersion";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // toolSerial
            // 
            resources.ApplyResources(this.toolSerial, "toolSerial");
            this.toolSerial.Name = "toolSerial";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // toolCycles
            // 
            resources.ApplyResources(this.toolCycles, "toolCycles");
            this.toolCycles.Name = "toolCycles";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // toolWorksites
            // 
            resources.ApplyResources(this.toolWorksites, "toolWorksites");
            this.toolWorksites.Name = "toolWorksites";
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.OnImport);
            // 
            // buttonCertificate
            // 
            resources.ApplyResources(this.buttonCertificate, "buttonCertificate");
            this.buttonCertificate.Name = "buttonCertificate";
            this.buttonCertificate.UseVisualStyleBackColor = true;
            this.buttonCertificate.Click += new System.EventHandler(this.OnCertificate);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.OnExport);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.OnDeleteRecord);
            // 
            // buttonErase
            // 
            resources.ApplyResources(this.buttonErase, "buttonErase");
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.UseVisualStyleBackColor = true;
            this.buttonErase.Click += new System.EventHandler(this.OnErase);
            // 
            // buttonSynchronize
            // 
            resources.ApplyResources(this.buttonSynchronize, "buttonSynchronize");
            this.buttonSynchronize.Name = "buttonSynchronize";
            this.buttonSynchronize.UseVisualStyleBackColor = true;
            this.buttonSynchronize.Click += new System.EventHandler(this.OnSynchronize);
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.buttonImport);
            this.panelButtons.Controls.Add(this.buttonCertificate);
            this.panelButtons.Controls.Add(this.buttonExport);
            this.panelButtons.Controls.Add(this.buttonDelete);
            this.panelButtons.Controls.Add(this.buttonErase);
            this.panelButtons.Controls.Add(this.buttonSynchronize);
            this.panelButtons.Name = "panelButtons";
            // 
            // userPageControl1
            // 
            resources.ApplyResources(this.userPageControl1, "userPageControl1");
            this.userPageControl1.Name = "userPageControl1";
            // 
            // historyRecordControl1
            // 
            resources.ApplyResources(this.historyRecordControl1, "historyRecordControl1");
            this.historyRecordControl1.Name = "historyRecordControl1";
            // 
            // DeviceForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userPageControl1);
            this.Controls.Add(this.historyRecordControl1);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelTool);
            this.Name = "DeviceForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.panelTool.ResumeLayout(false);
            this.panelTool.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label toolName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label toolVersion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label toolSerial;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label toolCycles;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label toolWorksites;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCertificate;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonErase;
        private System.Windows.Forms.Button buttonSynchronize;
        private System.Windows.Forms.Panel panelButtons;
        private CrimpConnect.UserPageControl userPageControl1;
        private CrimpConnect.HistoryRecordControl historyRecordControl1;
    }
}
