namespace CrimpConnect
{
    partial class HistoryRecordControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryRecordControl));
            this.listView1 = new System.Windows.Forms.ListView();
            this.worksiteHeader = new System.Windows.Forms.ColumnHeader();
            this.nameHeader = new System.Windows.Forms.ColumnHeader();
            this.serialHeader = new System.Windows.Forms.ColumnHeader();
            this.versionHeader = new System.Windows.Forms.ColumnHeader();
            this.dateHeader = new System.Windows.Forms.ColumnHeader();
            this.totalHeader = new System.Windows.Forms.ColumnHeader();
            this.conformHeader = new System.Windows.Forms.ColumnHeader();
            this.notconformHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.worksiteHeader,
            this.nameHeader,
            this.serialHeader,
            this.versionHeader,
            this.dateHeader,
            this.totalHeader,
            this.conformHeader,
            this.notconformHeader});
            this.listView1.FullRowSelect = true;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.HistoryRecordControl_SelectedIndexChanged);
            // 
            // worksiteHeader
            // 
            resources.ApplyResources(this.worksiteHeader, "worksiteHeader");
            // 
            // nameHeader
            // 
            resources.ApplyResources(this.nameHeader, "nameHeader");
            // 
            // serialHeader
            // 
            resources.ApplyResources(this.serialHeader, "serialHeader");
            // 
            // versionHeader
            // 
            resources.ApplyResources(this.versionHeader, "versionHeader");
            // 
            // dateHeader
            // 
            resources.ApplyResources(this.dateHeader, "dateHeader");
            // 
            // totalHeader
            // 
            resources.ApplyResources(this.totalHeader, "totalHeader");
            // 
            // conformHeader
            // 
            resources.ApplyResources(this.conformHeader, "conformHeader");
            // 
            // notconformHeader
            // 
            resources.ApplyResources(this.notconformHeader, "notconformHeader");
            // 
            // HistoryRecordControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listView1);
            this.Name = "HistoryRecordControl";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ColumnHeader notconformHeader;
        private System.Windows.Forms.ColumnHeader conformHeader;
        private System.Windows.Forms.ColumnHeader totalHeader;
        private System.Windows.Forms.ColumnHeader dateHeader;
        private System.Windows.Forms.ColumnHeader versionHeader;
        private System.Windows.Forms.ColumnHeader serialHeader;
        private System.Windows.Forms.ColumnHeader nameHeader;
        private System.Windows.Forms.ColumnHeader worksiteHeader;
        private System.Windows.Forms.ListView listView1;
    }
}
