/*
 * Keeps an ordered, typed list of WorksiteClass records on top of CollectionBase, writes the whole
 * list to a stream as XML, reads it back, and looks records up by title. The serializer is built
 * from the runtime type, so a subclass is written with its own type.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.IO;

namespace CrimpConnect
{
	public class WorksiteCollection: CollectionBase
	{
		public WorksiteClass this[int index]
		{
			get { return((WorksiteClass) List[index]); }
			set { List[index] = value; }
		}
		public int Add(WorksiteClass value)
		{
			return(List.Add(value));
		}
		public int IndexOf(WorksiteClass value) 
		{
			return(List.IndexOf(value));
		}
		public void Insert(int index, WorksiteClass value) 
		{
			List.Insert(index, value);
		}
		public void Remove(WorksiteClass value) 
		{
			List.Remove(value);
		}
		public bool Contains(WorksiteClass value) 
		{
			return(List.Contains(value));
		}
		public void SaveAsXML (Stream s) {
			XmlSerializer serial = new XmlSerializer (this.GetType());
			serial.Serialize (s,this);
		}
		public static WorksiteCollection LoadFromXML (Stream s) {
			return LoadFromXML (s,typeof (WorksiteCollection));
		}
		protected static WorksiteCollection LoadFromXML (Stream s, Type t) {
			XmlSerializer serial = new XmlSerializer (t);
			try {
				// As with the single-record loader, any failure returns null instead of throwing.
				return (WorksiteCollection) serial.Deserialize (s);
			} catch {
				return null;
			}
		}
		
		public WorksiteClass  GetFromTitle(string title)
		{
			// Returns the first record whose title matches exactly (case-sensitive), or null if
			// none matches.
			if (Count>0)
				foreach (WorksiteClass t in this)
				if (t.title.Equals(title))
					return t;
			return null;
		}
		
		public string[] GetTitles()
		{
			// An empty collection returns null, not an empty array. Otherwise the titles come back
			// in list order.
			if (Count>0)
			{
				string[] titles = new string[Count];
				for (int i=0; i<Count; i++) titles[i]=this[i].title;
				return titles;
			}
			else
				return null;
		}

	}
}
