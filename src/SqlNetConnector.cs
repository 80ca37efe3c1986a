/*
 * Sends tool settings, serial checks, registrations and access-code requests to web scripts on a
 * remote server, and pulls a settings collection back from it. SqlNetConnector builds every script
 * URL as serverName + serverPath + script name. Its constructors first try to replace both parts
 * from a database.xml beside the executable, then decide whether requests carry an explicit proxy.
 * Form-encoded calls go through Post, XML uploads go through PostXml, and GetXMLfromSQL reads XML
 * back into a DataSet. Methods that need the server first probe it with ConnectionAvailable and
 * show a warning in the stored language when it does not answer. SqlNetOptions carries proxy
 * choices between the options form and its callers.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Data;
using System.Text;
using System.Net.Mail;
using System.Net.Mime;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization; 

namespace CrimpConnect
{
	class SqlNetConnector
	{
        /// <summary>
        /// When true, every request built here is sent through the proxy field; when false,
        /// HttpWebRequest keeps its own default proxy.
        /// </summary>
        bool hasProxy;
        string uname = "user";
        string upass = "1234";
        System.Net.WebProxy proxy;
        string proxyAddress;
        /// <summary>
        /// Joined as serverName + serverPath + script file, so serverName is expected to end in a
        /// slash and serverPath to end in one too. Both defaults are overwritten by database.xml
        /// when it can be read.
        /// </summary>
        string serverPath = "seltevo/scripts/";
        string serverName = "http://www.melronix.example/";
        #region constructor

		/// <summary>
		/// Leaves the proxy field null, so SetProxyCredentials must not be called on an instance
		/// built this way.
		/// </summary>
		public SqlNetConnector()
		{
			SetDataBaseOptions();
			hasProxy = false;
		}
        /// <summary>
        /// Uses the system default proxy but attaches the given credentials; uname and upass keep a
        /// copy of them.
        /// </summary>
        public SqlNetConnector(string username, string userpass)
        {
            SetDataBaseOptions();
            hasProxy = true;
            uname = username;
            upass = userpass;
            proxy = WebProxy.GetDefaultProxy();
            proxy.Credentials = new NetworkCredential(username, userpass);

        }

        public SqlNetConnector(string proxyAddress, string username, string userpass)
        {
            SetDataBaseOptions();
            hasProxy = true;
            this.proxyAddress = proxyAddress;
            uname = username;
            upass = userpass;
            // A malformed proxy address throws UriFormatException here, out of the constructor.
            System.Uri uri = new System.Uri(this.proxyAddress);
            proxy = new WebProxy();
            proxy.Address = uri;
            proxy.Credentials = new NetworkCredential(username, userpass);

        }
        #endregion constructor
        /// <summary>
        /// Directory of the running assembly's first module, where database.xml and tmp.xml are
        /// read and written.
        /// </summary>
        private string GetPath()
        {
            string filepath = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            return Path.GetDirectoryName(filepath);
 
        }

        /// <summary>
        /// Returns the first two columns of the first row of the first table in database.xml as
        /// {path, server}. Any failure returns null, for example a missing file, an empty table or
        /// a row with fewer than two columns.
        /// </summary>
        public string[] ReadDataBaseOptions()
        {
            string[] retVal = new string[2];
            System.Data.DataSet dst = new DataSet();
            try
            {
                dst.ReadXml(GetPath()+"\\database.xml");
                retVal[0] = dst.Tables[0].Rows[0].ItemArray[0].ToString();
                retVal[1] = dst.Tables[0].Rows[0].ItemArray[1].ToString();
                return retVal;
            
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Must run before any request because it sets the URL parts; with null options the field
        /// defaults stay in place.
        /// </summary>
        public void SetDataBaseOptions()
        {
            string[] op = ReadDataBaseOptions();
            if (op == null)
            {
                return;
            }
            this.serverPath = op[0];
            this.serverName = op[1];     
        }
        
        /// <summary>
        /// Replaces the proxy credentials for later requests; one of the proxy constructors must
        /// have created the proxy first.
        /// </summary>
        public void SetProxyCredentials(string username, string userpass)
        {
            uname = username;
            upass = userpass;
            proxy.Credentials = new NetworkCredential(username, userpass);
        }
        
        /// <summary>
        /// Asks the system proxy settings which proxy serves the fixed server address and returns
        /// its absolute URI. GetProxy returns the destination itself when that address bypasses the
        /// proxy, so the result may be the server address rather than a proxy. Returns an empty
        /// string only when no system proxy object exists.
        /// </summary>
        public string CheckProxy()
        { 
            // Process-wide setting: stops requests from sending an Expect: 100-continue header and
            // waiting for the server's interim reply before sending the body.
            ServicePointManager.Expect100Continue = false;    
            System.Net.IWebProxy p = WebRequest.GetSystemWebProxy();
            if (p != null)
            {
                System.Uri proxyURI = new Uri("http://www.melronix.example");
                proxyURI = WebRequest.GetSystemWebProxy().GetProxy(proxyURI);
                return proxyURI.AbsoluteUri;
            }
            return "";
        }
        
        /// <summary>
        /// True only when a GET to strServer answers HTTP 200. Any WebException yields false, such
        /// as no network, a timeout, or an error status that HttpWebRequest raises as an exception.
        /// </summary>
        public bool ConnectionAvailable(string strServer)
		{
			ServicePointManager.Expect100Continue = false;
			try
			{
				HttpWebRequest httpReq = (HttpWebRequest) HttpWebRequest.Create(strServer);
                if (hasProxy)
                {
                    httpReq.Proxy = proxy;
                }

				HttpWebResponse httpRsp = (HttpWebResponse) httpReq.GetResponse();

				if (HttpStatusCode.OK == httpRsp.StatusCode)
				{
					// HTTP = 200 - Internet connection available, server online
					httpRsp.Close();
					return true;
				}
				else
				{
					// Other status - Server or connection not available
					httpRsp.Close();
					return false;
				}
			}
			catch (WebException)
			{
				// Exception - connection not available
				return false;
			}

		}
        
        /// <summary>
        /// Posts form-encoded data and returns the trimmed response body plus one newline; for
        /// example, a body of " 42\r\n" becomes "42\n". Any exception is logged and turned into the
        /// marker "Failed\n", which the callers compare against.
        /// </summary>
        private string Post(string url, string data)
		{
						
			string ret = null;
			try
			{
				ServicePointManager.Expect100Continue = false;
				// ASCII encoding, so callers escape values with Uri.EscapeDataString before
				// building data.
				byte[] byteArray = Encoding.ASCII.GetBytes (data);
                HttpWebRequest httpReq = (HttpWebRequest) HttpWebRequest.Create(url);
                if (hasProxy)
                {
                    httpReq.Proxy = proxy;
                }
                httpReq.Method = "POST" ;
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = byteArray.Length;
                
				// Insert post data
				Stream requestStream = httpReq.GetRequestStream ();
				requestStream.Write (byteArray, 0, byteArray.Length);
				requestStream.Close ();

				// Retrieve response
				HttpWebResponse httpRsp = (HttpWebResponse) httpReq.GetResponse ();

				if (httpRsp.StatusCode == HttpStatusCode.OK)
				{
					Stream responseStream = httpRsp.GetResponseStream ();
					StreamReader responseReader = new StreamReader (responseStream);
					ret = responseReader.ReadToEnd();
				}
				
			}
			catch(Exception e)
			{
				Logger.log("SqlNetConnector: error catched" + e.Message + " in Post");
				return "Failed\n";
			}
			return ret.Trim() + "\n";
		}

		/// <summary>
		/// Posts an XML string as UTF-8 text/xml and returns the trimmed body plus a newline. A
		/// WebException shows its message and returns just "\n". A non-200 reply throws
		/// ApplicationException, which is not a WebException and so reaches the caller.
		/// </summary>
		private string PostXml(string url, string xml)
		{
			Encoding encoding = new UTF8Encoding();
			string ret = null;
			byte[] byteArray = encoding.GetBytes(xml);
			HttpWebRequest httpReq = (HttpWebRequest)HttpWebRequest.Create(url);
            
			try
			{
				ServicePointManager.Expect100Continue = false;
                if (hasProxy)
                {
                    httpReq.Proxy = proxy;
                }

				httpReq.Method = "POST";
				httpReq.ContentLength = byteArray.Length;
				httpReq.ContentType = "text/xml";

				using (Stream requestStream = httpReq.GetRequestStream ()) 
				{
					requestStream.Write (byteArray, 0, byteArray.Length);
				}
				

				using (HttpWebResponse httpRsp = (HttpWebResponse)httpReq.GetResponse()) 
				{
					if (httpRsp.StatusCode != HttpStatusCode.OK) 
					{
						string message = String.Format("POST failed. Received HTTP {0}", httpRsp.StatusCode);
						throw new ApplicationException(message);
					}
				
					Stream responseStream = httpRsp.GetResponseStream();
					StreamReader responseReader = new StreamReader(responseStream);
					ret = responseReader.ReadToEnd();
				
				}
			}
			catch (WebException webEx)
			{
				MessageBox.Show(webEx.Message);
				return "\n";
			}
			return ret.Trim()+"\n";
		}

		/// <summary>
		/// Posts object=objectType, parses the reply as a DataSet and rewrites it into a memory
		/// stream. Only "ToolSetCollection" is turned into a SettingsCollection; every other type
		/// returns null. Errors are shown in a message box and also return null.
		/// </summary>
		public object GetXMLfromSQL(string objectType)
		{
			try
			{
				ServicePointManager.Expect100Continue = false;
				string data = "object=" + objectType;
				byte[] byteArray = Encoding.ASCII.GetBytes (data);
                HttpWebRequest httpReq = (HttpWebRequest) HttpWebRequest.Create(serverName+serverPath+"getXMLfromSQL.php");
                if (hasProxy)
                {
                    httpReq.Proxy = proxy;
                }
               
                httpReq.Method = "POST" ;
                httpReq.ContentType = "application/x-www-form-urlencoded";
                httpReq.ContentLength = byteArray.Length;
                
				// Insert post data
				Stream requestStream = httpReq.GetRequestStream ();
				requestStream.Write (byteArray, 0, byteArray.Length);
				requestStream.Close();

				// Retrieve response
				HttpWebResponse httpRsp = (HttpWebResponse) httpReq.GetResponse ();
				StreamReader sr = new StreamReader(httpRsp.GetResponseStream());
				// Load into dataset
				System.Data.DataSet responseDataSet = new DataSet();  
				responseDataSet.ReadXml(sr);

				// Creates an xml memory stream to hold XML from dataset
				MemoryStream xmlMemStream = new MemoryStream();
				// Write XML from dataset into the stream
				responseDataSet.Tables[0].DataSet.WriteXml(xmlMemStream);
				StreamWriter fout = new StreamWriter(xmlMemStream);
				// BaseStream is xmlMemStream itself, so this rewinds it to the start before the
				// collection is loaded from it.
				fout.BaseStream.Seek(0, SeekOrigin.Begin);
				fout.WriteLine("<?xml version=\"1.0\"?>");
				if (objectType == "ToolSetCollection")
				{
					SettingsCollection doc = SettingsCollection.LoadFromXML(xmlMemStream);
					xmlMemStream.Close();
					return doc;
				}
				xmlMemStream.Close();
				return null;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
				return null;
			}
		}

		/// <summary>
		/// Serializes doc as a one-item collection, reloads that through a DataSet to get its XML
		/// text, then inserts the serial, version, strength and leakage values as child elements
		/// right after the first opening SettingsClass tag before posting. For id "7" and ver "2",
		/// the text gains
		/// "\r\n&lt;serialid&gt;7&lt;/serialid&gt;\r\n&lt;version&gt;2&lt;/version&gt;" and the
		/// three data elements directly after "&lt;SettingsClass&gt;". Values are inserted as raw
		/// text, not escaped.
		/// </summary>
		public string ToolDataToSql(SettingsClass doc, string id, string ver, string strength, string leakage_min, string leakage_max)
		{

			SettingsCollection col = new SettingsCollection();
			col.Add(doc);
			
			// tmp.xml is overwritten on every call and shared with ToolSetToSql and
			// ToolSetChangeSql, so these calls must not overlap.
			FileStream fs = new FileStream(GetPath()+"\\tmp.xml", System.IO.FileMode.Create); 
			col.SaveAsXML(fs);
			fs.Close();
			
			System.Data.DataSet ds = new DataSet();
			ds.ReadXml(GetPath()+"\\tmp.xml");
			string strDoc = ds.GetXml();
			
			string documents = "";
			documents += "\r\n<serialid>" + id + "</serialid>";
			documents += "\r\n<version>" + ver + "</version>";
			documents += "\r\n<dataStrength>"+strength +"</dataStrength>";
			documents += "\r\n<dataLeakage_min>"+leakage_min+"</dataLeakage_min>";
			documents += "\r\n<dataLeakage_max>"+leakage_max+"</dataLeakage_max>";
			
			string searchKey = "<SettingsClass>";                                                                                                                 
			strDoc = strDoc.Insert(strDoc.IndexOf(searchKey, 0) + searchKey.Length, documents);
			return PostXml(serverName+serverPath+"ToolDataToSQL.php", strDoc);
			
		}

		/// <summary>
		/// Same serialization round trip as ToolDataToSql, without extra elements, posted to the
		/// tool-set insert script.
		/// </summary>
		public string ToolSetToSql(SettingsClass doc)
		{
			SettingsCollection col = new SettingsCollection();
			col.Add(doc);
			
			FileStream fs = new FileStream(GetPath()+"\\tmp.xml", System.IO.FileMode.Create); 
			col.SaveAsXML(fs);
			fs.Close();
			
			System.Data.DataSet ds = new DataSet();
			ds.ReadXml(GetPath()+"\\tmp.xml");
			string strDoc = ds.GetXml();
			return PostXml(serverName+serverPath+"ToolSetToSQL.php", strDoc);
		}

		/// <summary>
		/// Same round trip again, posted to the tool-set change script.
		/// </summary>
		public string ToolSetChangeSql(SettingsClass doc)
        {
            SettingsCollection col = new SettingsCollection();
            col.Add(doc);
            FileStream fs = new FileStream(GetPath()+"\\tmp.xml",
System.IO. FileMode.Create);
            col.SaveAsXML(fs);fs.Close();
            System.Data.DataSet ds = new
DataSet();ds.ReadXml(GetPath()+"\\tmp.xml");
            string strDoc=ds.GetXml();
            return
PostXml(serverName+serverPath+"ToolSetChangeSQL.php",strDoc);
        }




		/// <summary>
		/// True whenever Post returned anything other than "Failed\n", that is, whenever the
		/// request itself succeeded; the body text is not inspected.
		/// </summary>
		public bool SerialExistFromSql(string id)
		{
			string strret = Post(serverName+serverPath+"existIDfromSQL.php", "id="+Uri.EscapeDataString(id));
			if(strret != "Failed\n")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Posts id, name and version, each escaped; the result again only reflects whether the
		/// request went through.
		/// </summary>
		public bool NewToolToSql(string id, string name, string version)
		{
			string strret = Post(serverName+serverPath+"NewUserToSQL.php", "id="+Uri.EscapeDataString(id)+"&name="+Uri.EscapeDataString(name)+"&ver="+Uri.EscapeDataString(version));
			if(strret != "Failed\n")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the trimmed reply of the access-code script for login. When the server root does
		/// not answer 200, it shows a warning and returns an empty string.
		/// </summary>
		public string getAccessCode(string login)
		{			
			if (this.ConnectionAvailable(serverName))
			{
				string code = Post(serverName + serverPath + "GetEncrypted.php", "login=" + Uri.EscapeDataString(login));
				return code;
			}
			else
			{
				// The first language code contained in the setting wins, checked in the order fr,
				// de, it, es; anything else, including the empty default, gets English.
				if (Properties.Settings.Default.language.Contains("fr"))
				{
				MessageBox.Show("Connexion au serveur de données impossible!",
				"Connexion Réseau",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("de"))
				{
				MessageBox.Show("Verbindung zum Datenserver unmöglich!",
				"Netzwerkverbindung",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("it"))
				{
				MessageBox.Show("Connessione al server di dati impossibile!",
				"Connessione di rete",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("es"))
				{
				MessageBox.Show("La conexión al servidor de datos imposible!",
				"Conexión de red",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
				MessageBox.Show("Database Server connection impossible!",
				"Network Connection",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}

			return "";
		}

		/// <summary>
		/// toRegister is posted unchanged, so the caller must pass an already form-encoded string.
		/// </summary>
		public string RegisterUser(string toRegister)
		{
			if (this.ConnectionAvailable(serverName))
			{
				string code = Post(serverName + serverPath + "RegisterUserToSQL.php", toRegister);
				return code;
			}
			else
			{
				if(Properties.Settings.Default.language.Contains("fr"))
				{
				MessageBox.Show("Connexion au serveur de données impossible!",
				"Connexion Réseau",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("de"))
				{
				MessageBox.Show("Verbindung zum Datenserver unmöglich!",
				"Netzwerkverbindung",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("it"))
				{
				MessageBox.Show("Connessione al server di dati impossibile!",
				"Connessione di rete",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("es"))
				{
				MessageBox.Show("La conexión al servidor de datos imposible!",
				"Conexión de red",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{
				MessageBox.Show("Database Server connection impossible!",
				"Network Connection",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}

			}
			return "";
		}



		/// <summary>
		/// After a yes/no confirmation in the stored language, downloads the tool-set collection
		/// and overwrites the file at parameterPath with it; a null download leaves the file
		/// untouched.
		/// </summary>
		public void SynchronizeDatabase()
		{
			if (this.ConnectionAvailable(serverName))
			{
				string query = "Are you sure you want to synchronize with database?";

				if (Properties.Settings.Default.language.Contains("fr"))
				{
					query = "Etes vous sûr de vouloir synchroniser avec la base de données?";
				}
				// These checks are independent ifs, unlike the warnings below, so the last match
				// wins: a setting containing both "fr" and "de" gets the German question.
				if (Properties.Settings.Default.language.Contains("de"))
				{
					query = "Sind Sie sicher, dass Sie mit der Datenbank synchronisieren?";
				}
				if (Properties.Settings.Default.language.Contains("it"))
				{
					query = "Sei sicuro che si desidera sincronizzare con il database?";
				}
				if (Properties.Settings.Default.language.Contains("es"))
				{
					query = "¿Está seguro de que desea sincronizar con la base de datos?";
				}

				DialogResult result1 = MessageBox.Show(query, "Confirmation", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				if (result1 == DialogResult.Yes)
				{
					SettingsCollection col = (SettingsCollection)GetXMLfromSQL("ToolSetCollection");
					if (col != null)
					{
                    // FileMode.Truncate needs the file to exist and throws otherwise; nothing here
                    // catches that.
                    FileStream fs = new FileStream(Properties.Settings.Default.parameterPath, FileMode.Truncate);
					col.SaveAsXML(fs); fs.Close();
					}
				}
			}
			else
			{
				if (Properties.Settings.Default.language.Contains("fr"))
				{
					MessageBox.Show("Connexion au serveur de données impossible!",
						"Connexion Réseau", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("de"))
				{
					MessageBox.Show("Verbindung zum Datenserver unmöglich!",
						"Netzwerkverbindung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("it"))
				{
					MessageBox.Show("Connessione al server di dati impossibile!",
						"Connessione di rete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if (Properties.Settings.Default.language.Contains("es"))
				{
					MessageBox.Show("La conexión al servidor de datos imposible!",
						"Conexión de red", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("Database Server connection impossible!",
						"Network Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
	}

	/// <summary>
	/// Plain holder of proxy choices passed into and out of SqlNetOptionsForm.
	/// </summary>
	public class SqlNetOptions
	{
		public SqlNetOptions()
		{
			proxyUse = false;
			// Starts with the system proxy selected but proxy use off.
			proxyDefault = true;
			proxyAddress = "http://proxy.net.com:80";
			Username = "";
			Password = "";
            
		}
		
		public bool proxyUse;
		public bool proxyDefault;
		public string proxyAddress;
		public string Username;
		public string Password;
	}
}
