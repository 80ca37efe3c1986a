/*
 * Shows a dialog for editing worksites that works on its own copy of the caller's collection, made
 * by writing it to XML in memory and reading it back. The copy, the list box, the thirteen text
 * boxes and a translated prompt go to the inherited Manage, and the two overrides give a
 * worksite's list title and a new empty worksite.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CrimpConnect
{
    public partial class WorksiteManagerForm : RecordManagerForm
    {
        public WorksiteCollection worksites;

        public WorksiteManagerForm(WorksiteCollection _worksites, ThemeReader _theme)
        {
            // Runs first so that listBox1 and the text boxes exist before Manage is handed them;
            // otherwise those fields are still null.
            this.InitializeComponent();
            this.theme = _theme;
            // a copy, so that Cancel leaves the caller's worksites as they were
            MemoryStream s = new MemoryStream();
            _worksites.SaveAsXML(s);
            // SaveAsXML leaves the position at the end of what it wrote, so without this rewind
            // LoadFromXML would start reading at the end.
            s.Position = 0;
            this.worksites = WorksiteCollection.LoadFromXML(s);
            this.Manage(this.worksites, this.listBox1,
                new TextBox[] { title, firstname, lastname, company_name, company_address1, company_address2, company_address3, company_zip, company_city, company_country, mail, phone, mobile },
                DeviceForm.Translate("Please select a existing work site or create new one.", "Veuillez sélectionner un chantier.", "Bitte wählen Sie einen Baustelle.", "Si prega di selezionare un cantiere.", "Por favor, seleccione un sitio."));
        }

        protected override string Title(object record)
        {
            // A record of any other type throws InvalidCastException here.
            return ((WorksiteClass)record).title;
        }

        protected override object NewRecord()
        {
            return new WorksiteClass();
        }
    }
}
