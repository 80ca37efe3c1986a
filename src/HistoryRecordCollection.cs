/*
 * Typed list of HistoryRecordClass built on CollectionBase, saved and loaded as one XML document.
 * XmlSerializer writes an ICollection through its integer indexer and reads items back through
 * Add, so these typed members set the element type in the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
namespace CrimpConnect
{
    public class HistoryRecordCollection : System.Collections.CollectionBase
    {
        public HistoryRecordClass this[int index]
        {
            get
            {
                return ((HistoryRecordClass)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }
        public int Add(HistoryRecordClass value)
        {
            // Returns the index the record was placed at, which is also its order when the
            // collection is saved.
            return (List.Add(value));
        }
        public int IndexOf(HistoryRecordClass value)
        {
            return (List.IndexOf(value));
        }
        public void Insert(int index, HistoryRecordClass value)
        {
            List.Insert(index, value);
        }
        public void Remove(HistoryRecordClass value)
        {
            List.Remove(value);
        }
        public bool Contains(HistoryRecordClass value)
        {
            return (List.Contains(value));
        }
        public void SaveAsXML(System.IO.Stream s)
        {
            // GetType is used so a derived collection is serialized as its own type.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(s, this);
        }
        public static HistoryRecordCollection LoadFromXML(System.IO.Stream s)
        {
            return LoadFromXML(s, typeof(HistoryRecordCollection));
        }
        /// <summary>
        /// Returns null on any deserialization failure, so callers must check the result before
        /// touching Count or the indexer.
        /// </summary>
        protected static HistoryRecordCollection LoadFromXML(System.IO.Stream s, System.Type t)
        {
            XmlSerializer serializer = new XmlSerializer(t);
            try
            {
                return (HistoryRecordCollection)serializer.Deserialize(s);
            }
            catch
            {
                return null;
            }
        }
    }
}
