/*
 * Holds one saved history entry: tool identity, a date, cycle counts and remarks, together with
 * the HistoryCollection, worksite and user it was built from. The constructors that take a
 * HistoryCollection compute nb_records, nb_conform and nb_notconform from it once. The counts are
 * therefore a snapshot and do not follow later changes to historic. Fields are public and a
 * parameterless constructor exists so XmlSerializer can write the object and rebuild it through
 * LoadFromXML.
 */
using System;
using System.IO;
using System.Xml.Serialization;
namespace CrimpConnect
{
    public class HistoryRecordClass
    {
        //keys
        public string toolName;
        public string toolVersion;
        public string toolID;
        public string historydate;
        /// <summary>
        /// Cycle count taken from the device settings (Crimps_number) or passed in as tool_cycle;
        /// the parameterless constructor leaves it at its default of 0.
        /// </summary>
        public int nb_tool;
        public int nb_records;
        public int nb_conform;
        public int nb_notconform;
        /// <summary>
        /// The parameterless constructor fills six empty strings, while the other constructors keep
        /// a reference to the caller's array as given.
        /// </summary>
        public string[] remarks;
        //records
        public HistoryCollection historic = new HistoryCollection();
        public WorksiteClass worksite = new WorksiteClass();
        public UserDataClass user = new UserDataClass();
        //constructor
        public HistoryRecordClass()
        {
            // Field initializers run before this body, so this replaces the initializer's
            // WorksiteClass with one built from "default".
            this.worksite = new WorksiteClass("default");
            this.toolName = "";
            this.toolVersion = "";
            this.toolID = "";
            this.historydate = "";
            this.nb_records = 0;
            this.nb_conform = 0;
            this.nb_notconform = 0;
            this.remarks = new string[]{"","","","","",""};
        }
        //constructor
        public HistoryRecordClass(HistoryCollection historyCollection, string name, string version, string ID, int tool_cycle, WorksiteClass worksite, string date, string[] remarks)
        {
            this.worksite = worksite;
            this.historic = historyCollection;
            this.toolName = name;
            this.toolVersion = version;
            this.toolID = ID;
            this.historydate = date;
            this.nb_tool = tool_cycle;
            // The counts are read after historic is assigned, so they describe the collection
            // passed in; the same argument 0 is used for both conformity queries.
            this.nb_records = this.historic.GetTotalCycleHistory();
            this.nb_conform = this.historic.GetConformityHistory(0).Count;
            this.nb_notconform = this.historic.GetUnConformityHistory(0).Count;
            this.remarks = remarks;
        }
        //constructor
        public HistoryRecordClass(HistoryCollection historyCollection, DeviceDocument doc, WorksiteClass worksite, UserDataClass user, string date, string[] remarks)
        {
            this.worksite = worksite;
            this.historic = historyCollection;
            // Only this constructor stores a user; the other constructors keep the empty
            // UserDataClass from the field initializer.
            this.user = user;
            this.toolName = doc.mName;
            this.toolVersion = doc.mVersion;
            this.toolID = doc.mID;
            this.historydate = date;
            this.nb_tool = doc.mSettingsDoc.Crimps_number;
            this.nb_records = this.historic.GetTotalCycleHistory();
            this.nb_conform = this.historic.GetConformityHistory(0).Count;
            this.nb_notconform = this.historic.GetUnConformityHistory(0).Count;
            this.remarks = remarks;
        }
        //constructor
        public HistoryRecordClass(HistoryCollection historyCollection, DeviceDocument doc, WorksiteClass worksite, string[] remarks)
        {
            this.worksite = worksite;
            this.historic = historyCollection;
            this.toolName = doc.mName;
            this.toolVersion = doc.mVersion;
            this.toolID = doc.mID;
            // Uses the current date in the current culture's short date pattern, so the stored
            // text depends on the machine's culture.
            this.historydate = DateTime.Now.ToShortDateString();
            this.nb_tool = doc.mSettingsDoc.Crimps_number;
            this.nb_records = this.historic.GetTotalCycleHistory();
            this.nb_conform = this.historic.GetConformityHistory(0).Count;
            this.nb_notconform = this.historic.GetUnConformityHistory(0).Count;
            this.remarks = remarks;
        }
        //load XML
        public static HistoryRecordClass LoadFromXML(System.IO.Stream s)
        {
            return LoadFromXML(s, typeof(HistoryRecordClass));
        }
        //load XML
        protected static HistoryRecordClass LoadFromXML(System.IO.Stream s, System.Type t)
        {
            XmlSerializer serializer = new XmlSerializer(t);
            try
            {
                return (HistoryRecordClass)serializer.Deserialize(s);
            }
            catch
            {
                return null;
            }
        }
    }
}
