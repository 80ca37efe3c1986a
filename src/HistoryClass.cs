using System;

using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;

namespace CrimpConnect
{
    /// <summary>
    /// La classe de gestion d'un enregisterement unitaire d'historique 
    /// </summary>
    public class HistoryClass
    {
        public DateTime datetime;
        public int imax;
        public int fmax;
        public int vbat;
        public int tbat;
        public int crimp_state;
        public int warning;

        // Structure de décodage de la chaine de date
        private String dateFmt = "yyyy/MM/dd HH:mm:ss";


        /// <summary>
        /// Utilisation de CultureInfo pour gérer le format Anglais pour la description de la chaine de date
        /// </summary>
        CultureInfo us = new CultureInfo("en-US");

        /// <summary>
        /// Constructeur par défaut : si rien  n'est rempli
        /// </summary>
        public HistoryClass()
        {
            String datePreset = "2015/06/01 14:20:05";
            datetime = DateTime.ParseExact(datePreset, dateFmt, us, DateTimeStyles.AllowWhiteSpaces);

            imax = 100;
            fmax = 50;
            vbat = 210;
            tbat = 20;
            crimp_state = 0;
            warning = 0;
        }

        /// <summary>
        /// Constructeur avec valeur sous forme string et int 
        /// </summary>
        /// <param name="im"></param>
        /// <param name="fm"></param>
        /// <param name="vb"></param>
        /// <param name="tb"></param>
        /// <param name="crimp_s"></param>
        public HistoryClass(String datetimeStr, int im, int fm, int vb, int tb, int crimp_s,int warn)
        {
            datetime = DateTime.ParseExact(datetimeStr, dateFmt, us, DateTimeStyles.AllowWhiteSpaces);
            imax = im;
            fmax = fm;
            vbat = vb;
            tbat = tb;
            crimp_state = crimp_s;
            warning = warn;
        }


        /// <summary>
        /// Constructeur avec valeurs sous forme string
        /// </summary>
        /// <param name="im"></param>
        /// <param name="fm"></param>
        /// <param name="vb"></param>
        /// <param name="tb"></param>
        /// <param name="crimp_s"></param>
        public HistoryClass(String datetimeStr,String imStr, String fmStr, String vbStr, String tbStr, String crimp_Str,String warnStr)
        {
            datetime = DateTime.ParseExact(datetimeStr, dateFmt, us, DateTimeStyles.AllowWhiteSpaces);
            imax = Int32.Parse(imStr);
            fmax = Int32.Parse(fmStr);
            vbat = Int32.Parse(vbStr);
            tbat = Int32.Parse(tbStr);
            crimp_state = Int32.Parse(crimp_Str);
            warning = Int32.Parse(warnStr);

        }

        /// <summary>
        /// Contructeur avec une table de chaine de caractères
        /// </summary>
        /// <param name="im"></param>
        /// <param name="fm"></param>
        /// <param name="vb"></param>
        /// <param name="tb"></param>
        /// <param name="crimp_s"></param>
        public HistoryClass(String[] historyString)
        {
            // Attention au nombre d'octets reçus (erratum!!!)
            if (historyString.Length >= 7)
            {
                datetime = DateTime.ParseExact(historyString[0], dateFmt, us, DateTimeStyles.AllowWhiteSpaces);
                crimp_state = Int32.Parse(historyString[1]);
                imax = Int32.Parse(historyString[2]);
                fmax = (int)(Int32.Parse(historyString[3])*1.103 );
                vbat = Int32.Parse(historyString[4]);
                tbat = Int32.Parse(historyString[5]);
                warning = Int32.Parse(historyString[6]);
            }
        }



        // methodes

        /// <summary>
        /// Méthode pour importer la classe 'HistoryClass'  dans un flux (lecture d'un fichier)
        /// Si l'opération échoue, on retourne null
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        ///
        public static HistoryClass LoadFromXML(Stream s)
        {
            return LoadFromXML(s, typeof(HistoryClass));
        }

        /// <summary>
        /// Generic loader
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        protected static HistoryClass LoadFromXML(Stream s, Type t)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(t);
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(s, settings))
                {
                    return (HistoryClass)xmlSerializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }


    }
}
