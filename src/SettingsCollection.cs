/*
 * Keeps SettingsClass records in a typed list and round-trips the whole collection through an XML
 * stream, with SaveAsXML writing it and LoadFromXML reading it back.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;

namespace CrimpConnect
{
	public class SettingsCollection: CollectionBase
	{
		public SettingsClass this[int index]
		{
			get { return((SettingsClass) List[index]); }
			set { List[index] = value; }
		}
		public int Add(SettingsClass value)
		{
			return(List.Add(value));
		}
		public void SaveAsXML (Stream s) {
			XmlSerializer serial = new XmlSerializer (this.GetType());
			serial.Serialize (s,this);
		}
		public static SettingsCollection LoadFromXML (Stream s) {
			return LoadFromXML (s,typeof (SettingsCollection));
		}
		protected static SettingsCollection LoadFromXML (Stream s, Type t) {
			XmlSerializer serial = new XmlSerializer (t);
			try {
				// Any failure while reading, such as malformed XML or an empty stream, returns
				// null instead of throwing, so callers must check for null.
				return (SettingsCollection) serial.Deserialize (s);
			} catch {
				return null;
			}
		}
	}
}
