/*
 * Holds one worksite's contact and company details as public string fields, which XmlSerializer
 * maps to XML elements, and reads such a record back from a stream. Both constructors set every
 * field, so a new record holds no null strings, and XmlSerializer uses the parameterless one when
 * it builds the object.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace CrimpConnect
{
	public class WorksiteClass
	{
		public string title;
		
		public string firstname;
		public string lastname;
		public string company_name;
		public string company_address1;
		public string company_address2;
		public string company_address3;
		public string company_zip;
		public string company_city;
		public string company_country;
		public string mail;
		public string phone;
		public string mobile;

		
		public WorksiteClass()
		{
			title = "new Worksite";
			firstname = "";
			lastname = "";
			company_name = "";
			company_address1 = "";
			company_address2 = "";
			company_address3 = "";
			company_zip = "";
			company_city = "";
			company_country = "";
			mail = "";
			phone = "";
			mobile = "";
		}
		public WorksiteClass(string title)
		{
			this.title = title;

			firstname = "";
			lastname = "";
			company_name = "";
			company_address1 = "";
			company_address2 = "";
			company_address3 = "";
			company_zip = "";
			company_city = "";
			company_country = "";
			mail = "";
			phone = "";
			mobile = "";
		}

		public static WorksiteClass LoadFromXML (Stream s)
		{
			return LoadFromXML (s,typeof (WorksiteClass));
		}
		/// <summary>
		/// Takes the type to deserialize as a parameter, and casts the result back to
		/// WorksiteClass.
		/// </summary>
		protected static WorksiteClass LoadFromXML (Stream s, Type t)
		{
			XmlSerializer serial = new XmlSerializer (t);
			try {
				// Any failure to read the stream returns null instead of throwing, so callers must
				// check for null.
				return (WorksiteClass)serial.Deserialize (s);
			} catch {
				return null;
			}
		}
	}
}
