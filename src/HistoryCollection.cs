using System;
using System.Collections.Generic;
using System.Collections;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace CrimpConnect
{
    /// <summary>
    /// Classe de gestion d'une collection de données pour l'historique
    /// </summary>
    public class HistoryCollection : CollectionBase
    {
        /// <summary>
        /// La propriété par défaut de la classe, permet l'accès [x[ aux données de la collection
        /// </summary>
        public HistoryClass this[int index]
        {
            get { return (HistoryClass)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Ajoute un élément à la fin de la collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(HistoryClass value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// Trouve l'élément dans la collection, et retourne l'index approprié.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(HistoryClass value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Insère un élément dans la collection à une position spécifique.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, HistoryClass value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Enlève un élément de la collection.
        /// </summary>
        /// <param name="value"></param>
        public void Remove(HistoryClass value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// Vérifie si la propriété est présente dans la collection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(HistoryClass value)
        {
            return (List.Contains(value));
        }

        /// <summary>
        /// Retourne la liste l'historique des cycles à partir d'un index précis
        /// </summary>
        /// <param name="index_start"></param>
        /// <returns></returns>
        public HistoryCollection GetHistoryFromIndex(int index_start)
        {

            if ((Count > 0) && (Count > index_start))
            {
                HistoryCollection x = new HistoryCollection();

                for (int z = index_start; z < Count ; z++)
                {
                    x.Add(this[z]);
                }
                return x;
            }
            else
                return new HistoryCollection();
        }

        /// <summary>
        /// retourne une collection contenant la liste des historiques de cycle dont la propriété crimp_state est égale au paramètre d'entrée
        /// </summary>
        /// <param name="cycle_conformity"></param>
        /// <returns></returns>
        public HistoryCollection GetConformityHistory(int cycle_conformity)
        {
            if (Count > 0)
            {
                HistoryCollection x = new HistoryCollection();

                // parcours de la collection, pour recherche 
                foreach (HistoryClass hc in this)
                {
                    if (hc.crimp_state == cycle_conformity)
                    {
                        x.Add(hc);
                    }
                }

                return x;
            }
            else
                return new HistoryCollection();
        }

        /// <summary>
        /// retourne une collection contenant la liste des historiques de cycle 
        /// dont la propriété crimp_state n'est pas égale au paramètre d'entrée
        /// </summary>
        /// <param name="cycle_conformity"></param>
        /// <returns></returns>
        public HistoryCollection GetUnConformityHistory(int cycle_conformity)
        {
            if (Count > 0)
            {
                HistoryCollection x = new HistoryCollection();

                // parcours de la collection, pour recherche 
                foreach (HistoryClass hc in this)
                {
                    if (hc.crimp_state != cycle_conformity)
                    {
                        x.Add(hc);
                    }
                }

                return x;
            }
            else
                return new HistoryCollection();
        }

        /// <summary>
        /// retourne une collection contenant la liste des historiques de cycle dont la propriété warning est égale à 0xAA
        /// </summary>
        /// <returns></returns>
        public HistoryCollection GetCalibrationHistory()
        {
            if (Count > 0)
            {
                HistoryCollection x = new HistoryCollection();

                // parcours de la collection, pour recherche 
                foreach (HistoryClass hc in this)
                {
                    if (hc.warning == 0xAA)
                    {
                        x.Add(hc);
                    }
                }

                return x;
            }
            else
                return new HistoryCollection();
        }


        /// <summary>
        /// Retourne le nombre de cycles total contenu dans la collection
        /// </summary>
        /// <returns></returns>
        public int GetTotalCycleHistory()
        {

            return Count;

        }

        /// <summary>
        /// Méthode pour exporter la classe 'HistoryCollection'  dans un flux (écriture dans un fichier)
        /// </summary>
        /// <param name="s"></param>
        public void SaveAsXML(Stream s)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(GetType());
            xmlSerializer.Serialize(s, this);
        }

        /// <summary>
        /// Méthode pour importer la classe 'HistoryCollection'  dans un flux (lecture d'un fichier)
        /// Si l'opération échoue, on retourne null
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static HistoryCollection LoadFromXML(Stream s)
        {
            return LoadFromXML(s, typeof(HistoryCollection));
        }

        /// <summary>
        /// générique Loader
        /// </summary>
        /// <param name="s"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        protected static HistoryCollection LoadFromXML(Stream s, Type t)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(t);
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(s, settings))
                {
                    return (HistoryCollection)xmlSerializer.Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
