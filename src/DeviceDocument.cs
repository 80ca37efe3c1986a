/*
 * Holds a device's name, version, identifier and a settings object, and moves the whole object to
 * and from XML through a stream. LoadFromXML takes the type to deserialize as a parameter, so a
 * derived type can reuse the protected overload, and a failed read yields null instead of an
 * exception. GetVersionIDs splits the version text into major and minor numbers, and
 * SettingsEquals compares two documents' settings field by field.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace CrimpConnect
{
    public class DeviceDocument
    {
        public SettingsClass mSettingsDoc;
        public string mName;
        public string mVersion;
        public string mID;

        public DeviceDocument()
        {
            // Text fields start as "-" rather than null, and GetVersionIDs parses that default as
            // version 0.0.
            this.mSettingsDoc = new SettingsClass();
            this.mName = "-";
            this.mVersion = "-";
            this.mID = "-";
        }

        public void SaveAsXML(Stream s)
        {
            // Using GetType() rather than typeof writes the runtime type, so a derived instance is
            // serialized with its own fields.
            XmlSerializer ser = new XmlSerializer(this.GetType());
            ser.Serialize(s, this);
        }

        public static DeviceDocument LoadFromXML(Stream s)
        {
            return LoadFromXML(s, typeof(DeviceDocument));
        }

        protected static DeviceDocument LoadFromXML(Stream s, Type t)
        {
            XmlSerializer ser = new XmlSerializer(t);
            // Any failure, such as malformed XML or an unexpected root element, is swallowed and
            // returns null, so callers must test the result before use.
            try
            {
                return (DeviceDocument)ser.Deserialize(s);
            }
            catch
            {
                return null;
            }
        }

        public int[] GetVersionIDs()
        {
            // The appended "." guarantees at least two parts, so s[1] exists: "3" gives {3,0},
            // "2.5" gives {2,5}, and "-" gives {0,0} because TryParse leaves 0 on failure.
            string[] s = (this.mVersion + ".").Split('.');
            int major, minor;
            int.TryParse(s[0], out major);
            int.TryParse(s[1], out minor);

            int[] versions = { major, minor };
            return versions;
        }

        /// <summary>
        /// Checks if the settings between two settings documents is identical
        /// </summary>
        /// <param name="obj">The other settings document</param>
        /// <returns>True if all settings are identical</returns>
        public bool SettingsEquals(DeviceDocument obj)
        {
            // Each comparison is ANDed into temp, so one mismatch makes the result false.
            bool temp = true;

            // Scaling by 10 and casting to int truncates toward zero, so values match to one
            // decimal place: 12.34 and 12.39 both become 123 and count as equal.
            temp &= (int)(this.mSettingsDoc.Battery_U_Cutoff * 10) == (int)(obj.mSettingsDoc.Battery_U_Cutoff * 10);
            temp &= (int)(this.mSettingsDoc.Battery_U_High * 10) == (int)(obj.mSettingsDoc.Battery_U_High * 10);
            temp &= (int)(this.mSettingsDoc.Battery_U_Low * 10) == (int)(obj.mSettingsDoc.Battery_U_Low * 10);
            temp &= (int)(this.mSettingsDoc.Battery_U_Nominal * 10) == (int)(obj.mSettingsDoc.Battery_U_Nominal * 10);

            temp &= this.mSettingsDoc.Crimps_blocking == obj.mSettingsDoc.Crimps_blocking;
            temp &= this.mSettingsDoc.Crimps_servicing == obj.mSettingsDoc.Crimps_servicing;

            temp &= (int)(this.mSettingsDoc.Motor_dI_High * 10) == (int)(obj.mSettingsDoc.Motor_dI_High * 10);
            temp &= (int)(this.mSettingsDoc.Motor_dI_Low * 10) == (int)(obj.mSettingsDoc.Motor_dI_Low * 10);
            temp &= (int)(this.mSettingsDoc.Motor_I_High * 10) == (int)(obj.mSettingsDoc.Motor_I_High * 10);
            temp &= (int)(this.mSettingsDoc.Motor_I_Over * 10) == (int)(obj.mSettingsDoc.Motor_I_Over * 10);

            // Temperature and time settings are compared exactly, without scaling.
            temp &= this.mSettingsDoc.Temperature_Max == obj.mSettingsDoc.Temperature_Max;
            temp &= this.mSettingsDoc.Temperature_Min == obj.mSettingsDoc.Temperature_Min;

            temp &= this.mSettingsDoc.Time_Crimp_Start == obj.mSettingsDoc.Time_Crimp_Start;
            temp &= this.mSettingsDoc.Time_Cycle_End == obj.mSettingsDoc.Time_Cycle_End;
            temp &= this.mSettingsDoc.Time_Cycle_Start == obj.mSettingsDoc.Time_Cycle_Start;
            temp &= this.mSettingsDoc.Time_Disjunction == obj.mSettingsDoc.Time_Disjunction;
            temp &= this.mSettingsDoc.Time_Led == obj.mSettingsDoc.Time_Led;
            temp &= this.mSettingsDoc.Time_Measure == obj.mSettingsDoc.Time_Measure;
            temp &= this.mSettingsDoc.Time_OverProtection == obj.mSettingsDoc.Time_OverProtection;
            temp &= this.mSettingsDoc.Time_Shutdown == obj.mSettingsDoc.Time_Shutdown;

            return temp;
        }
    }
}
