/*
 * One user's name, company address and contact details; the constructor sets every field to an
 * empty string, so none starts as null.
 */
using System;

namespace CrimpConnect
{
	public class UserDataClass
	{
		public string firstname;
		public string lastname;
		public string company;
		public string company_address1;
		public string company_zip;
		public string company_city;
		public string company_country;
		public string mail;
		public string phone;

		public UserDataClass()
		{
			firstname = "";
			lastname = "";
			company = "";
			company_address1 = "";
			company_zip = "";
			company_city = "";
			company_country = "";
			mail = "";
			phone = "";
		}
	}
}
