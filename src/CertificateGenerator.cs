/*
 * Builds crimping-tool reports from a HistoryRecordClass. One is a localized PDF certificate made
 * with sharpPDF, the other an Excel sheet made with Docs.Excel, and each is written to a path the
 * user picks in a SaveFileDialog. CreateCertificate lays out a summary page and fills it with the
 * tables from CreateTableTool and CreateTableHistoryCycles. It then calls CreateTableDetailCycles
 * once per extra page, 32 history entries at a time. Each label is picked by testing the language
 * setting for "fr", "de", "it" and "es", with English as the fallback. The static showforce flag
 * is set by CreateCertificate from the tool name and read by CreateTableDetailCycles to decide
 * whether a force column exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using sharpPDF;
using sharpPDF.Enumerators;
using System.Globalization;
using Docs.Excel;

namespace CrimpConnect
{
    /// <summary>
    /// Holds no state of its own except the static showforce flag. Every method therefore works
    /// from its arguments and the language setting, plus whatever value CreateCertificate last left
    /// in that flag.
    /// </summary>
    public static class CertificateGenerator
    {
        /// <summary>
        /// Asks for a target file, draws the summary page and any detail pages, writes the PDF and
        /// returns the chosen path. It returns null if the dialog is cancelled. history.user,
        /// history.worksite, history.historic and history.remarks are all dereferenced directly, so
        /// each must be set before calling. No exception is caught here, so a failure from sharpPDF
        /// or from writing the file reaches the caller.
        /// </summary>
        public static string CreateCertificate(DeviceDocument ToolDoc, HistoryRecordClass history)
        {
            UserDataClass user = history.user;

            string name = history.toolName;
            // The force column appears only for the tool names "DCE300", "DCE200" and "DCE350"; a
            // null name or any other name turns it off. The flag is reassigned on every call. This
            // must stay ahead of the CreateTableDetailCycles calls below, which read it when they
            // build their columns.
            showforce = true;
            if (name == null)
                showforce = false;
            else if ((!name.Equals("DCE300")) && (!name.Equals("DCE200")) && (!name.Equals("DCE350")))
                showforce = false;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PDF Report|*.pdf";
            sfd.DefaultExt = ".pdf";
            // The PDF is built only after the user confirms a file name. Because DefaultExt is
            // set, ".pdf" is appended to a name typed without an extension.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // ReportType becomes the document title passed to the pdfDocument constructor,
                // separate from the headings drawn on the page. These are independent if
                // statements rather than an else-if chain. When the setting contains several of
                // the codes, the last matching test decides the title, so es wins over it, de and
                // fr.
                string ReportType = "Certificate of Operation";
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    ReportType = "Certification de Fonctionnement";
                if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    ReportType = "Zertifizierung der Operation";
                if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    ReportType = "Certificazione di Funzionamento";
                if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    ReportType = "Certificación de Operación";

                // Pages appear in the order addPage is called, so the page created next is page 1
                // and every detail page follows it.
                sharpPDF.pdfDocument mydoc = new pdfDocument(ReportType, "Pelratec", false);
                sharpPDF.pdfPage myfirstpage = mydoc.addPage();

                // d is the job start date. When historic has entries it is the short date of its
                // first entry, formatted with the current culture; otherwise it is the historydate
                // string. With an empty history, both date lines therefore show the same text.
                string d = history.historydate;
                if (history.historic.Count > 0)
                    d = history.historic[0].datetime.ToShortDateString();

                // This header block is drawn again on every detail page. The title sits at y 720,
                // and the two dates sit at y 680 and 660, with labels at x 80 and values at x 185.
                // PDF coordinates grow upward, so smaller y values land lower on the page.
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                {
                    myfirstpage.addText("Certificat de fonctionnement", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Date du chantier", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Date du certificat", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                }
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                {
                    myfirstpage.addText("Betriebszertifikat", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Datum der Baustelle", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Datum der Zertifikat", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                }

                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                {
                    myfirstpage.addText("Certificato di funzionamento", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Data di cantiere", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Data di certificato", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                }
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                {
                    myfirstpage.addText("Certificado de Operación", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Fecha de sito de trabajo", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Fecha de Certificado", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                }
                else
                {
                    myfirstpage.addText("Certificate of Operation", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Job Start Date", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText("Date of certificate", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                    myfirstpage.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                }

                // The operator line at y 600 joins first and last name with one space. The fr, de,
                // it and es branches share a single label text, and the English branch uses its
                // own.
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("Opérateur: " + user.firstname + " " + user.lastname, 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("Opérateur: " + user.firstname + " " + user.lastname, 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("Opérateur: " + user.firstname + " " + user.lastname, 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("Opérateur: " + user.firstname + " " + user.lastname, 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("Operator: " + user.firstname + " " + user.lastname, 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));

                // The operator's company block runs down the left side in 20-point steps. Company
                // is at y 570, then the first address line, the zip/city/country line, mail at 510
                // and phone at 490.
                myfirstpage.addText(user.company, 80, 570, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                myfirstpage.addText(user.company_address1, 80, 550, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                // Builds "zip city" and adds " - country" only when company_country is not the
                // empty string. A null country still passes that test, so the separator is
                // appended with nothing after it.
                string csz = user.company_zip + " " + user.company_city;
                if (user.company_country != "")
                    csz += " - " + user.company_country;
                myfirstpage.addText(csz, 80, 530, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                myfirstpage.addText("mail: " + user.mail, 80, 510, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("téléphone: " + user.phone, 80, 490, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("Telefone: " + user.phone, 80, 490, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("Telefono: " + user.phone, 80, 490, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("Teléfono: " + user.phone, 80, 490, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("phone: " + user.phone, 80, 490, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                // The tool table is anchored at (300, 580), to the right of the operator text
                // block, which stays at x 80.
                myfirstpage.addTable(CreateTableTool(history), 300, 580);

                // The worksite heading at y 430 starts a second address block. It uses the same
                // 20-point spacing from y 400 down to 320 and reads every value from
                // history.worksite.
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("Chantier", 80, 430, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("Baustelle", 80, 430, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("Cantiere", 80, 430, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("Sito de Trabajo", 80, 430, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("Worksite", 80, 430, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));

                myfirstpage.addText(history.worksite.company_name, 80, 400, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                myfirstpage.addText(history.worksite.company_address1, 80, 380, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                // csz is reused here and follows the same rule as the operator block: " - country"
                // is added only when company_country is not "".
                csz = history.worksite.company_zip + " " + history.worksite.company_city;
                if (history.worksite.company_country != "")
                    csz += " - " + history.worksite.company_country;

                myfirstpage.addText(csz, 80, 360, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                myfirstpage.addText("mail: " + history.worksite.mail, 80, 340, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("téléphone: " + history.worksite.phone, 80, 320, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("telefone: " + history.worksite.phone, 80, 320, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("telefono: " + history.worksite.phone, 80, 320, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("teléfono: " + history.worksite.phone, 80, 320, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("phone: " + history.worksite.phone, 80, 320, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                // The record-count table is anchored at (300, 410), beside the worksite block,
                // mirroring the operator/tool-table pairing above it.
                myfirstpage.addTable(CreateTableHistoryCycles(history), 300, 410);

                string line1 = "";
                string line2 = "";
                string line3 = "";

                // The disclaimer is split by hand into three strings, and each one is drawn as its
                // own text item at a fixed y. Any wording change has to keep each piece short
                // enough for the page width at 8-point size.
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                {
                    line1 = "Bien que cet outil de sertissage Braterio atteigne la bonne pression pour compléter un sertissage avec succès, les connexions ne peuvent ";
                    line2 = "être efficaces lorsque la connexion est exempt de tout défaut et lorsque le sertissage est correctement préparé selon les procédures ";
                    line3 = "d'installation du fabricant du connecteur. La bonne préparation et installation est sous la responsabilité de l'installateur.";
                }
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                {
                    line1 = "Crimp wird gesagt, konsistent, wenn und nur wenn sie in Übereinstimmung mit den Normen und Regeln der Technik durchgeführt wird:";
                    line2 = "Crimp-Verbindung, Dirigent und Crimpzange richtig angepasst zu bedienen, Bediener richtig in die Techniken der Nester geschult.";
                    line3 = "Dieser Bericht ersetzt nicht das Bedienen von seiner Arbeit.";
                }
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                {
                    line1 = "Pinza è detto consistente se e solo se è condotta in conformità con le norme e le regole dell'arte:";
                    line2 = "connessione a crimpare, direttore d'orchestra e attrezzo di piegatura correttamente adattato da usare, operatore adeguatamente addestrato";
                    line3 = "nelle tecniche di aggraffatura. Tale relazione non può sostituire il comando del suo lavoro.";
                }
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                {
                    line1 = "Se dice que prensa consistente si y sólo si se lleva a cabo de acuerdo con las normas y reglas del arte:";
                    line2 = "la conexión engastada, conductor y herramienta que prensa convenientemente adaptados para usar, el operador debidamente capacitado en ";
                    line3 = "las técnicas de engaste. Ese informe no sustituye el control del operador de su obra.";
                }
                else
                {
                    line1 = "Though this Braterio crimping/pressing tool will reach the proper pressure to complete a crimp/press successfully, connections can ";
                    line2 = "only be effective when the connection is free from defects and when the crimp/press is properly prepared according to the connector ";
                    line3 = "manufacturer’s installation procedures. Proper preparation and installation is the responsibility of the installing contractor.";
                }

                // The three lines are 15 points apart (260, 245, 230) in 8-point roman type, just
                // above the remarks area that starts at y 200.
                myfirstpage.addText(line1, 80, 260, predefinedFont.csRoman, 8, new pdfColor(predefinedColor.Black));
                myfirstpage.addText(line2, 80, 245, predefinedFont.csRoman, 8, new pdfColor(predefinedColor.Black));
                myfirstpage.addText(line3, 80, 230, predefinedFont.csRoman, 8, new pdfColor(predefinedColor.Black));

                myfirstpage.drawRectangle(80, 212, 553, 65, new pdfColor(predefinedColor.Maroon), new pdfColor(predefinedColor.WhiteSmoke));

                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("Remarques", 85, 200, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("Aufzeichnungen", 85, 200, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("Note", 85, 200, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("Notas", 85, 200, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("Remarks", 85, 200, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));

                // Each remark gets a slot from its index: y = 180 - 15 * i. Index 0 sits at 180,
                // index 3 at 135 and index 8 at 60, just above the signature label at y 50. A null
                // entry is skipped but its slot stays blank, so later remarks keep their
                // positions.
                for (int i = 0; i < history.remarks.Length; i++)
                {
                    if (history.remarks[i] != null)
                        myfirstpage.addText(history.remarks[i], 95, 180 - (15 * i), predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                }

                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("Signature", 450, 50, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("Signature", 450, 50, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("Firma", 450, 50, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("Firma", 450, 50, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("Signature", 450, 50, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));

                //check if more history , add page

                int page = (history.historic.Count + 31) / 32;
                // page, computed just above, is the number of detail pages: a ceiling division by
                // 32, which is the most rows one detail table holds. For 70 entries, (70 + 31) /
                // 32 = 3, so this footer reads 1/4. For 0 entries page is 0 and it reads 1/1. The
                // + 1 counts the summary page itself.
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    myfirstpage.addText("Page 1/" + (page + 1).ToString(), 550, 20, predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    myfirstpage.addText("Seite 1/" + (page + 1).ToString(), 550, 20, predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    myfirstpage.addText("Pagina 1/" + (page + 1).ToString(), 550, 20, predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    myfirstpage.addText("Página 1/" + (page + 1).ToString(), 550, 20, predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black));
                else
                    myfirstpage.addText("Page 1/" + (page + 1).ToString(), 550, 20, predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black));

                // Each pass j adds one page for entries j*32 through j*32+31. The 32 used here, in
                // the page computation and in the loop bound of CreateTableDetailCycles must stay
                // equal. Otherwise entries would be skipped or shown twice.
                if (history.historic.Count > 0)
                {
                    for (int j = 0; j < page; j++)
                    {
                        // Detail pages repeat the localized title and date block from the first
                        // page. The operator, worksite, disclaimer, remarks and signature sections
                        // are not repeated.
                        sharpPDF.pdfPage r = mydoc.addPage();

                        if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        {
                            r.addText("Certificat de fonctionnement", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                            r.addText("Date du chantier", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                            r.addText("Date du certificat", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                        }
                        else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        {
                            r.addText("Betriebszertifikat", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                            r.addText("Datum der Baustelle", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                            r.addText("Datum der Zertifikat", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                        }

                        else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        {
                            r.addText("Certificato di funzionamento", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                            r.addText("Data di cantiere", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                            r.addText("Data di certificato", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                        }
                        else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        {
                            r.addText("Certificado de Operación", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                            r.addText("Fecha de sito de trabajo", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                            r.addText("Fecha de Certificado", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                        }
                        else
                        {
                            r.addText("Certificate of Operation", 80, 720, predefinedFont.csBold, 18, new pdfColor(predefinedColor.Black));
                            r.addText("Job Start Date", 80, 680, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(d, 185, 680, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                            r.addText("Date of certificate", 80, 660, predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black));
                            r.addText(history.historydate, 185, 660, predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black));
                        }

                        // The detail heading uses the same position and size as the operator line
                        // on the summary page (x 80, y 600, 14-point bold).
                        if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                            r.addText("Détail des sertissages: ", 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                        else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                            r.addText("Einzelheiten der Crimp: ", 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                        else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                            r.addText("Dettagli di Crimpare: ", 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                        else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                            r.addText("Los detalles de Crimpado: ", 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));
                        else
                            r.addText("Detail of crimps:", 80, 600, predefinedFont.csBold, 14, new pdfColor(predefinedColor.Black));

                        // startindex is j * 32, so j = 0 shows entries 0 to 31 and j = 2 shows
                        // entries 64 to 95. The last page may hold fewer rows. This table starts
                        // at x 80 rather than the x 300 used for the summary tables.
                        r.addTable(CreateTableDetailCycles(history, j * 32), 80, 580);

                        // Detail page j is numbered j + 2 because the summary page is page 1. With
                        // three detail pages the footers read 2/4, 3/4 and 4/4.
                        r.addText("Page " + (j + 2).ToString() + "/" + (page + 1).ToString(), 550, 20, predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black));
                    }
                }

                //save

                mydoc.createPDF(sfd.FileName);
                // createPDF on the line above has already written the file by this point, so a
                // returned path always names a finished document.
                return sfd.FileName;
            }
            // Returning null tells the caller that the dialog was dismissed; no document was
            // created and nothing was written.
            return null;
        }

        /// <summary>
        /// Builds a two-column table with a localized header over the first column and an empty
        /// header over the second. Below it come three rows holding the tool name, serial number
        /// and total cycle count. The caller positions the returned table on the page.
        /// </summary>
        public static pdfTable CreateTableTool(HistoryRecordClass history)
        {
            string name = history.toolName;
            string serial = history.toolID;
            // The "{0:0}" format prints nb_tool with no decimal places, so a fractional value
            // would be rounded to a whole number.
            string cycle = string.Format("{0:0}", history.nb_tool);

            sharpPDF.pdfTable t = new pdfTable();

            t.borderSize = 1;
            t.borderColor = new pdfColor(predefinedColor.Maroon);

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                t.tableHeader.addColumn(new pdfTableColumn("Identification de l'outil", predefinedAlignment.Left, 150));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                t.tableHeader.addColumn(new pdfTableColumn("Identifizierung des Werkzeugs", predefinedAlignment.Left, 150));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                t.tableHeader.addColumn(new pdfTableColumn("Identificazione di strumeto", predefinedAlignment.Left, 150));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                t.tableHeader.addColumn(new pdfTableColumn("Identificación de la herramienta", predefinedAlignment.Left, 150));
            else
                t.tableHeader.addColumn(new pdfTableColumn("Tool identification", predefinedAlignment.Left, 150));

            // The two header columns define the table width as 150 + 100 = 250 points. Each row
            // created below gets one cell per header column.
            t.tableHeader.addColumn(new pdfTableColumn("", predefinedAlignment.Left, 100));

            //add some rows
            sharpPDF.pdfTableRow r = t.createRow();

            // r[0] and r[1] exist only because two header columns were added above. Each row is
            // filled, handed to addRow, and then r is reassigned with a fresh createRow for the
            // next line.
            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                r[0].columnValue = "Nom de l'outil";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                r[0].columnValue = "Werkzeugname";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                r[0].columnValue = "Nome di Strumento";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                r[0].columnValue = "Nombre de la Herramienta";
            else
                r[0].columnValue = "Tool name";

            // name is history.toolName as given; when it is null, this cell is left without text,
            // which is the same case that turned showforce off.
            r[1].columnValue = name;
            t.addRow(r);

            r = t.createRow();
            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                r[0].columnValue = "Numéro de série";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                r[0].columnValue = "Seriennumer";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                r[0].columnValue = "Numero di serie";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                r[0].columnValue = "Numero de serie";
            else
                r[0].columnValue = "Serial Number";

            r[1].columnValue = serial;
            t.addRow(r);

            r = t.createRow();
            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                r[0].columnValue = "Nombre total de cycles";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                r[0].columnValue = "Anzahl der Zyklen";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                r[0].columnValue = "Numero totale di cicli";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                r[0].columnValue = "Número total de ciclos";
            else
                r[0].columnValue = "Total number of cycles";

            r[1].columnValue = cycle;
            t.addRow(r);

            // The header row is bold on LightSteelBlue and the body rows are roman on WhiteSmoke,
            // both 10-point, with 5 points of cell padding. That is one more point than the other
            // two tables use.
            t.tableHeaderStyle = new pdfTableRowStyle(predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.LightSteelBlue));
            t.rowStyle = new pdfTableRowStyle(predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.WhiteSmoke));
            t.cellpadding = 5;

            return t;
        }

        /// <summary>
        /// Builds the record-count table with the same two-column layout and widths as the tool
        /// table. Its three rows show nb_records, nb_conform and nb_notconform, each converted with
        /// ToString. The counts are printed as stored, with no arithmetic between them.
        /// </summary>
        public static pdfTable CreateTableHistoryCycles(HistoryRecordClass history)
        {
            sharpPDF.pdfTable t = new pdfTable();

            t.borderSize = 1;
            t.borderColor = new pdfColor(predefinedColor.Maroon);

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                t.tableHeader.addColumn(new pdfTableColumn("Enregistrements de l'outil", predefinedAlignment.Left, 150));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                t.tableHeader.addColumn(new pdfTableColumn("Aufzeichnungen des Werkzeugs", predefinedAlignment.Left, 150));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                t.tableHeader.addColumn(new pdfTableColumn("Memorie di uno strumento", predefinedAlignment.Left, 150));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                t.tableHeader.addColumn(new pdfTableColumn("Actas de la herramienta", predefinedAlignment.Left, 150));
            else
                t.tableHeader.addColumn(new pdfTableColumn("Tool records", predefinedAlignment.Left, 150));

            t.tableHeader.addColumn(new pdfTableColumn("", predefinedAlignment.Left, 100));

            //add some rows
            sharpPDF.pdfTableRow r = t.createRow();

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                r[0].columnValue = "Total Sertissages Chantier";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                r[0].columnValue = "Baustelle Anzahl der Crimp";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                r[0].columnValue = "Numero totale di crimpare di cantiere";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                r[0].columnValue = "Número total de crimpado de sito";
            else
                r[0].columnValue = "Total Worksite Crimps";

            r[1].columnValue = history.nb_records.ToString();
            t.addRow(r);

            r = t.createRow();

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                r[0].columnValue = "Cycles Complétés";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                r[0].columnValue = "Crimp Konform";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                r[0].columnValue = "Crimpare Conforme";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                r[0].columnValue = "Crimpado Cumple";
            else
                r[0].columnValue = "Cycles Complete";

            r[1].columnValue = history.nb_conform.ToString();
            t.addRow(r);

            r = t.createRow();

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                r[0].columnValue = "Cycles Non Complétés";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                r[0].columnValue = "Crimp Nicht Konform";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                r[0].columnValue = "Crimp Non Conforme";
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                r[0].columnValue = "Crimpdao Non Cumple ";
            else
                r[0].columnValue = "Cycles Not Complete";

            r[1].columnValue = history.nb_notconform.ToString();
            t.addRow(r);

            t.tableHeaderStyle = new pdfTableRowStyle(predefinedFont.csBold, 10, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.LightSteelBlue));
            t.rowStyle = new pdfTableRowStyle(predefinedFont.csRoman, 10, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.WhiteSmoke));
            t.cellpadding = 4;

            return t;
        }

        /// <summary>
        /// Builds one page's worth of the per-cycle table: at most 32 rows from history.historic,
        /// starting at startindex. For 70 entries and startindex 64 it yields six rows. A
        /// startindex at or past the end yields a table with only its header. The column set
        /// depends on the static showforce flag, so CreateCertificate must have set it first.
        /// </summary>
        public static pdfTable CreateTableDetailCycles(HistoryRecordClass history, int startindex)
        {
            sharpPDF.pdfTable t = new pdfTable();

            t.borderSize = 1;
            t.borderColor = new pdfColor(predefinedColor.Maroon);

            // Column widths are 90, 80, optionally 60, then 90. That gives 320 points with the
            // force column and 260 without it.
            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                t.tableHeader.addColumn(new pdfTableColumn("Date", predefinedAlignment.Left, 90));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                t.tableHeader.addColumn(new pdfTableColumn("Datum", predefinedAlignment.Left, 90));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                t.tableHeader.addColumn(new pdfTableColumn("Date", predefinedAlignment.Left, 90));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                t.tableHeader.addColumn(new pdfTableColumn("Date", predefinedAlignment.Left, 90));
            else
                t.tableHeader.addColumn(new pdfTableColumn("Time Stamp", predefinedAlignment.Left, 90));

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                t.tableHeader.addColumn(new pdfTableColumn("Cycle completé", predefinedAlignment.Right, 80));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                t.tableHeader.addColumn(new pdfTableColumn("Compliance", predefinedAlignment.Right, 80));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                t.tableHeader.addColumn(new pdfTableColumn("Compliance", predefinedAlignment.Right, 80));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                t.tableHeader.addColumn(new pdfTableColumn("Cumplimiento", predefinedAlignment.Right, 80));
            else
                t.tableHeader.addColumn(new pdfTableColumn("Cycle Complete", predefinedAlignment.Right, 80));

            // With showforce the columns are date, cycle complete, force and temperature, at
            // indices 0 to 3. Without it temperature moves to index 2. The row-filling code below
            // uses the same flag to write into matching indices.
            if (showforce)
            {
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    t.tableHeader.addColumn(new pdfTableColumn("Force (tonnes)", predefinedAlignment.Right, 60));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    t.tableHeader.addColumn(new pdfTableColumn("Force (tons)", predefinedAlignment.Right, 60));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    t.tableHeader.addColumn(new pdfTableColumn("Force (tons)", predefinedAlignment.Right, 60));
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    t.tableHeader.addColumn(new pdfTableColumn("Force (tons)", predefinedAlignment.Right, 60));
                else
                    t.tableHeader.addColumn(new pdfTableColumn("Force (tons)", predefinedAlignment.Right, 60));
            }

            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                t.tableHeader.addColumn(new pdfTableColumn("Température (°F/°C)", predefinedAlignment.Right, 90));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                t.tableHeader.addColumn(new pdfTableColumn("Temperature (°F/°C)", predefinedAlignment.Right, 90));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                t.tableHeader.addColumn(new pdfTableColumn("Temperature (°F/°C)", predefinedAlignment.Right, 90));
            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                t.tableHeader.addColumn(new pdfTableColumn("Temperature (°F/°C)", predefinedAlignment.Right, 90));
            else
                t.tableHeader.addColumn(new pdfTableColumn("Temperature (°F/°C)", predefinedAlignment.Right, 90));

            // The range is startindex to startindex + 31. The break stops at the end of historic,
            // so the final page simply holds fewer rows.
            for (int i = startindex; i < startindex + 32; i++)
            {
                if (i >= history.historic.Count) //no more cycles 
                    break;

                HistoryClass s = history.historic[i];
                sharpPDF.pdfTableRow r = t.createRow();
                // The timestamp uses month/day/year with a 24-hour clock and the invariant
                // culture, so the text does not change with the machine's regional settings.
                r[0].columnValue = s.datetime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // crimp_state 0 gives the localized yes label and any other value gives no. A
                // warning value of 170 overrides both and shows the localized calibration label
                // instead.
                if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    r[1].columnValue = s.warning == 170 ? "CALIBRATION" : (s.crimp_state == 0 ? "OUI" : "NON");
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    r[1].columnValue = s.warning == 170 ? "CALIBRIERUNG" : (s.crimp_state == 0 ? "JA" : "NEIN");
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    r[1].columnValue = s.warning == 170 ? "CALIBRATION" : (s.crimp_state == 0 ? "SI" : "NO");
                else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    r[1].columnValue = s.warning == 170 ? "CALIBRATION" : (s.crimp_state == 0 ? "SI" : "NO");
                else
                    r[1].columnValue = s.warning == 170 ? "CALIBRATION" : (s.crimp_state == 0 ? "YES" : "NO");

                // Measurement cells are filled only for entries whose warning is not 170. Those
                // entries get empty strings in the same cells instead, so every row has a value in
                // every column.
                if (s.warning != 170)
                {
                    if (showforce)
                    {
                        // fmax is divided by 100 and printed with two decimals, so 1234 becomes
                        // "12.34", shown under the force header.
                        r[2].columnValue = string.Format("{0:0.00}", s.fmax / 100.0);
                        // The Fahrenheit value is tbat * 1.8 + 32, with the product truncated to
                        // an integer before adding. For tbat 21: 37.8 becomes 37, then 69, giving
                        // "69 / 21". For tbat -5: -9.0 becomes -9, then 23, giving "23 / -5".
                        r[3].columnValue = string.Format("{0:0} / {1:0}", (int)(s.tbat * 1.8) + 32, s.tbat);
                    }
                    else
                    {
                        // Without a force column, the same "°F / °C" text goes into index 2, which
                        // is the temperature column in that layout.
                        r[2].columnValue = string.Format("{0:0} / {1:0}", (int)(s.tbat * 1.8) + 32, s.tbat);
                    }
                }
                else
                {
                    if (showforce)
                    {
                        r[2].columnValue = "";
                        r[3].columnValue = "";
                    }
                    else
                        r[2].columnValue = "";
                }

                t.addRow(r);
            }

            // Detail rows use 8-point type, smaller than the 10-point summary tables, with the
            // same colors and a padding of 4.
            t.tableHeaderStyle = new pdfTableRowStyle(predefinedFont.csBold, 8, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.LightSteelBlue));
            t.rowStyle = new pdfTableRowStyle(predefinedFont.csRoman, 8, new pdfColor(predefinedColor.Black), new pdfColor(predefinedColor.WhiteSmoke));
            t.cellpadding = 4;

            return t;
        }

        /// <summary>
        /// Resizes an image to a new width and height, maintaining aspect ratio.
        /// </summary>
        /// <param name="OriginalFile">Original file name/path and extension.</param>
        /// <param name="NewWidth">New desired width for the image.</param>
        /// <param name="MaxHeight">The maximum allowable height for the new resized image.</param>
        /// <param name="OnlyResizeIfWider">Indicates whether the image should only be resized if it is wider than the specified NewWidth or MaxHeight. 
        /// If resizing is not done, the image is loaded but not resized.</param>
        public static System.Drawing.Image ResizeImage(String OriginalFile, int NewWidth, int MaxHeight, Boolean OnlyResizeIfWider)
        {
            // Image.FromFile keeps the file open until the image is disposed. It throws if the
            // path is missing or the file is not a readable image.
            System.Drawing.Image FullsizeImage = System.Drawing.Image.FromFile(OriginalFile);

            FullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            FullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            // With the flag set, an image already no wider than NewWidth keeps its own width and
            // is never enlarged. With the flag clear, NewWidth is used as given, even if that
            // scales the image up.
            if (OnlyResizeIfWider)
            {
                if (FullsizeImage.Width <= NewWidth)
                {
                    NewWidth = FullsizeImage.Width;
                }
            }

            // The height follows the width ratio in integer arithmetic, multiplying before
            // dividing. Example: 1600x1200 at NewWidth 400 gives 1200 * 400 / 1600 = 300. With
            // MaxHeight 200 the height branch runs: width becomes 1600 * 200 / 1200 = 266
            // (truncated) and height becomes 200.
            int NewHeight = FullsizeImage.Height * NewWidth / FullsizeImage.Width;
            if (NewHeight > MaxHeight)
            {
                // Resize with height instead
                NewWidth = FullsizeImage.Width * MaxHeight / FullsizeImage.Height;
                NewHeight = MaxHeight;
            }

            // new Bitmap(image, width, height) draws a scaled copy, and NewImage2 is a further
            // copy of it. Both exist before FullsizeImage is disposed, which releases the source
            // file. The returned bitmap is owned by the caller.
            System.Drawing.Image NewImage = new System.Drawing.Bitmap(FullsizeImage, NewWidth, NewHeight);
            System.Drawing.Image NewImage2 = new System.Drawing.Bitmap(NewImage);
            FullsizeImage.Dispose();

            return NewImage2;
        }

        /// <summary>
        /// Writes the history to an .xls file at a user-chosen path in a fixed cell layout. It
        /// returns nothing. Any exception inside the write block is reported in a message box
        /// instead of being thrown.
        /// </summary>
        public static void ExportHistoryToExcel(HistoryRecordClass history)
        {
            // Unlike the PDF dialog, no DefaultExt is set here; the filter only lists *.xls files.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "History data|*.xls";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is logged before any cell is written, so the attempt is recorded
                // even when the write below fails.
                Logger.log("CertificateGeneraor: saving to file " + sfd.FileName + " in ExportHistory");
                try
                {
                    // The workbook gets a single worksheet whose name follows the language
                    // setting. Every value below goes onto that one sheet.
                    Docs.Excel.ExcelWorkbook workbook = new Docs.Excel.ExcelWorkbook();
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        workbook.Worksheets.Add("Page 1");
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        workbook.Worksheets.Add("Seite 1");
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        workbook.Worksheets.Add("Pagina 1");
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        workbook.Worksheets.Add("Página 1");
                    else
                        workbook.Worksheets.Add("Page 1");

                    // Index 0 is read back as the sheet just added, and all cells below are
                    // written to it.
                    ExcelWorksheet worksheet = workbook.Worksheets[0];

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[0, 0].Value = "Date: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[0, 0].Value = "Datum: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[0, 0].Value = "Data: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[0, 0].Value = "Fecha: ";
                    else
                        worksheet.Cells[0, 0].Value = "Date: ";
                    // The row layout is fixed: row 0 is the date, rows 2 to 6 the tool, row 8 the
                    // worksite heading, rows 10 to 17 the worksite contact, rows 19 to 21 the
                    // counts, row 23 "Results", row 25 the column headers, and rows 26 onward one
                    // row per history entry. Rows 1, 7, 9, 18, 22 and 24 are left blank as
                    // separators.
                    worksheet.Cells[0, 1].Value = history.historydate;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[2, 0].Value = "Outil: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[2, 0].Value = "Werkzeug: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[2, 0].Value = "Strumento: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[2, 0].Value = "Herramienta: ";
                    else
                        worksheet.Cells[2, 0].Value = "Tool: ";

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[3, 0].Value = "Nom de l'outil: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[3, 0].Value = "Werkzeugname: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[3, 0].Value = "Nome di Strumento: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[3, 0].Value = "Nombre de la Herramienta: ";
                    else
                        worksheet.Cells[3, 0].Value = "Name of the tool: ";
                    worksheet.Cells[3, 1].Value = history.toolName;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[4, 0].Value = "Numéro de série: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[4, 0].Value = "Seriennummer: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[4, 0].Value = "Numero di serie: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[4, 0].Value = "Número de serie: ";
                    else
                        worksheet.Cells[4, 0].Value = "Serial number: ";
                    worksheet.Cells[4, 1].Value = history.toolID;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[5, 0].Value = "Version: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[5, 0].Value = "Version: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[5, 0].Value = "Versione: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[5, 0].Value = "Version: ";
                    else
                        worksheet.Cells[5, 0].Value = "Version: ";
                    worksheet.Cells[5, 1].Value = history.toolVersion;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[6, 0].Value = "Cycles de l'outil: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[6, 0].Value = "Werkzeugzyklen: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[6, 0].Value = "Cicli di strumento: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[6, 0].Value = "Ciclos de la herramienta: ";
                    else
                        worksheet.Cells[6, 0].Value = "Cycles of the tool: ";
                    // nb_tool is assigned as its own value rather than a formatted string, unlike
                    // the "{0:0}" text used in the PDF tool table.
                    worksheet.Cells[6, 1].Value = history.nb_tool;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[8, 0].Value = "Chantier: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[8, 0].Value = "Beustelle: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[8, 0].Value = "Cantiere: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[8, 0].Value = "Sito de Trabajo: ";
                    else
                        worksheet.Cells[8, 0].Value = "Worksite: ";
                    // Unlike the PDF, this block includes the worksite contact's name and all
                    // three address lines. Zip, city and country are joined with single spaces,
                    // with the country always appended.
                    worksheet.Cells[10, 0].Value = history.worksite.firstname + " " + history.worksite.lastname;
                    worksheet.Cells[11, 0].Value = history.worksite.company_name;
                    worksheet.Cells[12, 0].Value = history.worksite.company_address1;
                    worksheet.Cells[13, 0].Value = history.worksite.company_address2;
                    worksheet.Cells[14, 0].Value = history.worksite.company_address3;
                    worksheet.Cells[15, 0].Value = history.worksite.company_zip + " " + history.worksite.company_city + " " + history.worksite.company_country;
                    worksheet.Cells[16, 0].Value = "email: ";
                    worksheet.Cells[16, 1].Value = history.worksite.mail;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[17, 0].Value = "téléphone: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[17, 0].Value = "telefone: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[17, 0].Value = "telefono: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[17, 0].Value = "teléfono: ";
                    else
                        worksheet.Cells[17, 0].Value = "phone: ";
                    worksheet.Cells[17, 1].Value = history.worksite.phone;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[19, 0].Value = "Nombre de cycles total: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[19, 0].Value = "Anzahl der Zyklen: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[19, 0].Value = "Numero totale di cicli: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[19, 0].Value = "Número total de ciclos: ";
                    else
                        worksheet.Cells[19, 0].Value = "Total number of cycles: ";
                    // The three counters are written as raw values in column 1, next to their
                    // localized labels in column 0.
                    worksheet.Cells[19, 1].Value = history.nb_records;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[20, 0].Value = "Nombre de cycles conformes: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[20, 0].Value = "Anzahl der Zyklen konform : ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[20, 0].Value = "Numero totale di cicli conforme: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[20, 0].Value = "Número total de ciclos cumple: ";
                    else
                        worksheet.Cells[20, 0].Value = "Total of conform cycles: ";
                    worksheet.Cells[20, 1].Value = history.nb_conform;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[21, 0].Value = "Nombre de cycles non conformes: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[21, 0].Value = "Anzahl der Zyklen nicht konform : ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[21, 0].Value = "Numero totale di cicli non conforme: ";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[21, 0].Value = "Número total de ciclos no cumple: ";
                    else
                        worksheet.Cells[21, 0].Value = "Total of not conform cycles: ";
                    worksheet.Cells[21, 1].Value = history.nb_notconform;

                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                        worksheet.Cells[23, 0].Value = "Résultats:";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                        worksheet.Cells[23, 0].Value = "Ergebnisse:";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                        worksheet.Cells[23, 0].Value = "Risultati:";
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                        worksheet.Cells[23, 0].Value = "Resultados:";
                    else
                        worksheet.Cells[23, 0].Value = "Results:";

                    // The header row at index 25 defines seven columns, 0 to 6. Each data row
                    // below writes exactly these seven indices.
                    if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                    {
                        worksheet.Cells[25, 0].Value = "Numéro Cycle";
                        worksheet.Cells[25, 1].Value = "Date";
                        worksheet.Cells[25, 2].Value = "Conformité";
                        worksheet.Cells[25, 3].Value = "Courant";
                        worksheet.Cells[25, 4].Value = "Force";
                        worksheet.Cells[25, 5].Value = "Batterie";
                        worksheet.Cells[25, 6].Value = "Température";
                    }
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                    {
                        worksheet.Cells[25, 0].Value = "Zyklusnummer";
                        worksheet.Cells[25, 1].Value = "Datum";
                        worksheet.Cells[25, 2].Value = "Compliance";
                        worksheet.Cells[25, 3].Value = "Strom";
                        worksheet.Cells[25, 4].Value = "Kraft";
                        worksheet.Cells[25, 5].Value = "Batterie";
                        worksheet.Cells[25, 6].Value = "Temperatur";
                    }
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                    {
                        worksheet.Cells[25, 0].Value = "Numero di cicli";
                        worksheet.Cells[25, 1].Value = "Data";
                        worksheet.Cells[25, 2].Value = "Compliance";
                        worksheet.Cells[25, 3].Value = "Corrente";
                        worksheet.Cells[25, 4].Value = "Forza";
                        worksheet.Cells[25, 5].Value = "Batteria";
                        worksheet.Cells[25, 6].Value = "Temperatura";
                    }
                    else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                    {
                        worksheet.Cells[25, 0].Value = "Número de ciclos";
                        worksheet.Cells[25, 1].Value = "Fecha";
                        worksheet.Cells[25, 2].Value = "Cumplimiento";
                        worksheet.Cells[25, 3].Value = "Corriente";
                        worksheet.Cells[25, 4].Value = "Fuerza";
                        worksheet.Cells[25, 5].Value = "Batería";
                        worksheet.Cells[25, 6].Value = "Temperatura";
                    }
                    else
                    {
                        worksheet.Cells[25, 0].Value = "Cycle Number";
                        worksheet.Cells[25, 1].Value = "Date";
                        worksheet.Cells[25, 2].Value = "Conformity";
                        worksheet.Cells[25, 3].Value = "Current";
                        worksheet.Cells[25, 4].Value = "Force";
                        worksheet.Cells[25, 5].Value = "Battery";
                        worksheet.Cells[25, 6].Value = "Temperature";
                    }
                    // r starts one row below the headers. number gives a 1-based cycle number, so
                    // the third entry lands on row 28 with number "3".
                    int r = 26;
                    int number = 0;
                    foreach (HistoryClass s in history.historic)
                    {
                        number++;
                        string comp = "";
                        // Compliance here is decided by crimp_state alone. warning is not
                        // consulted, so an entry with warning 170 gets a yes or no label rather
                        // than the calibration label used in the PDF table.
                        if (s.crimp_state == 0)
                        {
                            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                                comp = "OUI";
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                                comp = "JA";
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                                comp = "SI";
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                                comp = "SI";
                            else
                                comp = "YES";
                        }
                        else
                        {
                            if (CrimpConnect.Properties.Settings.Default.language.Contains("fr"))
                                comp = "NON";
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("de"))
                                comp = "NEIN";
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("it"))
                                comp = "NO";
                            else if (CrimpConnect.Properties.Settings.Default.language.Contains("es"))
                                comp = "NO";
                            else
                                comp = "NO";
                        }

                        worksheet.Cells[r, 0].Value = number.ToString();
                        // Dates here use year/month/day with the invariant culture, a different
                        // order from the month/day/year text in the PDF detail table.
                        worksheet.Cells[r, 1].Value = string.Format("{0}", s.datetime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));

                        worksheet.Cells[r, 2].Value = comp;
                        // Raw readings are scaled by fixed divisors and stored as numbers. For
                        // example, imax 153 becomes 15.3, fmax 1234 becomes 12.34 and vbat 182
                        // becomes 18.2, while tbat is written unscaled.
                        worksheet.Cells[r, 3].Value = s.imax / 10.0;
                        worksheet.Cells[r, 4].Value = s.fmax / 100.0;
                        worksheet.Cells[r, 5].Value = s.vbat / 10.0;
                        worksheet.Cells[r, 6].Value = s.tbat;
                        r++;
                    }
                    // The file is written once, after all cells are filled. A failure here or in
                    // any earlier step of the try block lands in the catch below.
                    workbook.WriteXLS(sfd.FileName);
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown. The method then returns normally, and
                    // the file may be missing or incomplete.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Starts as true and is reassigned at the start of every CreateCertificate call.
        /// CreateTableDetailCycles reads it to choose between its three- and four-column layouts.
        /// </summary>
        private static bool showforce = true;
    }

}
