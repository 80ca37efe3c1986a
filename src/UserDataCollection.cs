/*
 * A list of UserDataClass records that saves itself to and loads itself from XML, like
 * SettingsCollection, and can list its users' display names.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;

namespace CrimpConnect
{
	public class UserDataCollection: CollectionBase
	{
		public UserDataClass this[int index]
		{
			get { return((UserDataClass) List[index]); }
			set { List[index] = value; }
		}
		public int Add(UserDataClass value)
		{
			return(List.Add(value));
		}
		public void SaveAsXML (Stream s) {
			XmlSerializer serial = new XmlSerializer (this.GetType());
			serial.Serialize (s,this);
		}
		public static UserDataCollection LoadFromXML (Stream s) {
			return LoadFromXML (s,typeof (UserDataCollection));
		}
		protected static UserDataCollection LoadFromXML (Stream s, Type t) {
			XmlSerializer serial = new XmlSerializer (t);
			try {
				// Any failure while reading gives null, not an exception.
				return (UserDataCollection) serial.Deserialize (s);
			} catch {
				return null;
			}
		}

		public string[] GetUserNames()
		{
			string[] names = new string[Count];
			// Each name is firstname, a space, then lastname, so "A" and "B" give "A B". An empty
			// collection gives an empty array.
			for (int i=0; i<Count; i++) names[i]=this[i].firstname + " " + this[i].lastname;
			return names;
		}
	}
}
