/*
 * Talks to a server script over HTTP POST with WebClient; each request goes to servidor +
 * script_interfaz_cliente, through dirProxy when it is set, and names its operation in an "action"
 * field. ComprobarDatos checks credentials and, given a version hash, may download an upgrade,
 * launch it and exit the application. Its check_user path stores username and password, which
 * ExisteInforme, EnviarInforme and EnviarError then send. ExisteInforme stores idincidenciabd,
 * which VerInforme puts in its URL, so VerInforme only opens a valid report after ExisteInforme
 * has succeeded.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Net;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace net
{
	public partial class Comunicaciones
	{
		private string servidor;
		private string script_interfaz_cliente;
		private string login_usuario;
		private string url_upgrade;
		private string file_upgrade;
		private string username;
		private string password;
		/// <summary>
		/// Server-side report id, as returned in the body of ExisteInforme's response.
		/// </summary>
		private string idincidenciabd;
		/// <summary>
		/// An empty or blank value means requests go direct, without a proxy.
		/// </summary>
		private string dirProxy;

		public Comunicaciones(string servidor, string script_interfaz_cliente, string login_usuario)
		{
			this.servidor = servidor;
			this.login_usuario = login_usuario;
			this.script_interfaz_cliente = script_interfaz_cliente;
			file_upgrade = "Upgrade_Conan.exe";
			dirProxy = "";
		}

		/// <summary>
		/// Leaves script_interfaz_cliente and login_usuario null, so concatenated URLs reduce to
		/// servidor alone.
		/// </summary>
		public Comunicaciones(string servidor)
		{
			this.servidor = servidor;
			file_upgrade = "Upgrade_Conan.exe";
			dirProxy = "";
		}

		/// <summary>
		/// Reads the three values from appSettings; a missing key leaves its field null.
		/// </summary>
		public Comunicaciones()
		{
			servidor = ConfigurationManager.AppSettings["servidor"];

			script_interfaz_cliente = ConfigurationManager.AppSettings["script_interfaz_cliente"];

			login_usuario = ConfigurationManager.AppSettings["login_usuario"];

			file_upgrade = "Upgrade_Conan.exe";
			dirProxy = "";
		}

		/// <summary>
		/// Opens login_usuario with the id from the idincidenciabd field, not from the idincidencia
		/// argument, plus the session id.
		/// </summary>
		public bool VerInforme(string idincidencia, string idsesion)
		{
			try
			{
				Process.Start(login_usuario + "?id=" + idincidenciabd + "&PHPSESSID=" + idsesion );
				return true;
			}
			catch(Exception)
			{
				// If the shell cannot open the URL, Internet Explorer is started with it; false is
				// returned only when both attempts throw.
				try
				{
					Process.Start("IExplore.exe", login_usuario + "?id=" + idincidenciabd + "&PHPSESSID=" + idsesion );
					return true;
				}
				catch(Exception)
				{
					return false;
				}
			}
		}

		public bool ExisteInforme(string idincidencia)
		{
			string script = script_interfaz_cliente;

			// Initialization.

			WebClient websClient = new WebClient();

			if (dirProxy.Trim().Length > 0)
			{
				// Create a proxy object
				WebProxy p = new WebProxy(dirProxy);
				websClient.Proxy = p;
			}

			NameValueCollection postValues = new NameValueCollection();

			postValues.Add("incidencia",idincidencia);

			postValues.Add("username", username);

			postValues.Add("password", password);

			postValues.Add("action", "check_incidence");
			byte[] respuesta = null; 
			bool salir = true;

			string url_script_check = servidor + script;

			// Sets the process-wide certificate policy, so it also affects every other request in
			// the process.
			ServicePointManager.CertificatePolicy = new Certificado();

			bool devolver = false;
			try
			{
				respuesta = websClient.UploadValues(url_script_check, "POST", postValues);
				salir = false;
			}
			catch (WebException ew)
			{
				salir = true;
				MessageBox.Show(ew.Message, "Error");
			}
			catch(ArgumentException ex)
			{
				salir = true;
				MessageBox.Show(ex.Message, "Error");
			}
			// A failed request has already shown its message box, so the caller only sees false.
			if (salir)
				return false;//Hubo un error, no la pudo pasar
			else
			{
				// The body "-1" means the server has no such report; any other body is taken as
				// its id.
				if (Encoding.ASCII.GetString(respuesta) == "-1")
				{
					devolver = false;
				}
				else
				{
					idincidenciabd = Encoding.ASCII.GetString(respuesta);
					devolver = true;
				}
			}

			return devolver;
		}



		public int EnviarInforme(string idincidencia, string idusuariostr, string passstr, string fileName)
		{
			string sha = "";
			string idsesion = "", nombreusuario = "";
			// With sha empty, ComprobarDatos takes the check_user path, which returns 1, 2 or 3; a
			// 2 or 3 is passed straight back to the caller.
			int resultado = ComprobarDatos( idusuariostr, passstr,sha,ref idsesion, ref nombreusuario);
			switch(resultado)
			{
				case 1:
					break;
				case 4://Upgrade
					break;
				default:
					return resultado;
			}
			string url_script = servidor + script_interfaz_cliente + "?id="+idincidencia;

			// Initialization.

			WebClient websClient = new WebClient();

			if (dirProxy.Trim().Length > 0)
			{
				// Create a proxy object
				WebProxy p = new WebProxy(dirProxy);
				websClient.Proxy = p;
			}



			ServicePointManager.CertificatePolicy = new Certificado();
			try
			{	
				NameValueCollection postValues = new NameValueCollection();
				postValues.Add("action", "receive_incidence");
				postValues.Add("username", username);
				postValues.Add("password", password);
		
				// Sends the file as multipart field "file" with type text/xml, along with the
				// credentials stored by ComprobarDatos.
				UploadFileEx(fileName, url_script, "file", "text/xml", postValues, new System.Net.CookieContainer());

				return 1;
			}
			catch(System.Net.WebException)
			{
				// Only WebException is mapped to 2; other exceptions reach the caller.
				return 2;
			}
		}

		/// <summary>
		/// Returns 1 for valid and current, 2 for a network error, 3 when the server answers "c" or
		/// "u", and 4 when an upgrade was offered, whatever the user chose.
		/// </summary>
		public int ComprobarDatos(string idusuariostr, string passstr,string sha, ref string idsesion, ref string nombreusuario)
		{
			// Initialization.
			bool salir = false;

			string url_script = servidor + script_interfaz_cliente;

			// Initialization.
			WebClient websClient = new WebClient();

			if (dirProxy.Trim().Length > 0)
			{
				// Create a proxy object
				WebProxy p = new WebProxy(dirProxy);
				websClient.Proxy = p;
			}

			NameValueCollection postValues = new NameValueCollection();
			postValues.Add("password", passstr);
			postValues.Add("username", idusuariostr);
			bool upgrade = false;
			// Null, "" and "100" all skip the version check; for example sha "100" sends only
			// action check_user.
			if (sha != null && sha != "" && sha != "100")
			{
				upgrade = true;
				postValues.Add("action", "check_version");
				postValues.Add("sha1", sha);
			}
			else
			{
				postValues.Add("action", "check_user");
			}

			ServicePointManager.CertificatePolicy = new Certificado();
			byte[] respuesta = null; 
			if (!upgrade)
			{
			
				try
				{
					respuesta = websClient.UploadValues(url_script, "POST", postValues);
				}
				catch (WebException ew)
				{
					salir = true;
					MessageBox.Show(ew.Message, "Error");
				}
				catch(ArgumentException ex)
				{
					salir = true;
					MessageBox.Show(ex.Message, "Error");
				}

				if (salir)
					return 2;//Hubo un error, no la pudo pasar
				// Any body other than "c" or "u" counts as success, and only then are the
				// credentials kept for later requests.
				if (Encoding.ASCII.GetString(respuesta) == "c" || Encoding.ASCII.GetString(respuesta) == "u")
					return 3;
				else
				{
					username = idusuariostr;
					password = passstr;
					return 1;
				}
			}

			/*antes de saber si puede hacer el upgrade debe saber si el usuario y contraseña que va a utilizar son correctos*/
			try
			{
				NameValueCollection loginValues = new NameValueCollection();

				loginValues.Add("password", passstr);
				loginValues.Add("username", idusuariostr);
				loginValues.Add("action", "check_user");

				respuesta = websClient.UploadValues(url_script, "POST", loginValues);	


				// idsesion is set before the body is tested, so on a return of 3 it holds "c" or
				// "u".
				idsesion = System.Text.Encoding.ASCII.GetString(respuesta);
			}
			catch (WebException)
			{
				salir = true;
			}
			if (salir)
				return 2;//Hubo un error, no la pudo pasar

	
			if (Encoding.ASCII.GetString(respuesta) == "c" || Encoding.ASCII.GetString(respuesta) == "u")
				return 3;
			else			//IF: hacemos un recibir nombre usuario
			{
				NameValueCollection nombrevalues = new NameValueCollection();
				nombrevalues.Add("password", passstr);
				nombrevalues.Add("username", idusuariostr);
				nombrevalues.Add("action", "receive_username");
				try
				{
					respuesta = websClient.UploadValues(url_script, "POST", nombrevalues);
					// The name is decoded with the system default encoding; if the request fails,
					// the name becomes "" and the version check still runs.
					nombreusuario = Encoding.Default.GetString(respuesta);
				}
				catch(WebException)
				{
					nombreusuario = "";
				}
	
				if (nombreusuario == "c" || nombreusuario == "u")
				{
					return 3;
				}
				else
				{	
					try
					{
						// postValues still carries action check_version and the sha1 hash built
						// above.
						respuesta = websClient.UploadValues(url_script, "POST", postValues);
					}
					catch (WebException)
					{
						salir = true;
					}
				}

				if (salir)
					return 2;//Hubo un error, no la pudo pasar
				else
				{
					// Only the exact body "1" means the installed version is current; any other
					// body is treated as an available upgrade.
					if (System.Text.Encoding.ASCII.GetString(respuesta) == "1")
					{
						return 1;
					}
					else					//IF: existe un upgrade
					{
						DialogResult dr;
						dr = MessageBox.Show("Existe una versión actualizada de ConAn.\n" +
						"¿Desea descargar la nueva versión y desinstalar la actual ahora?", "Configuración y Análisis", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dr == DialogResult.Yes)	//BOTON YES
						{
							bool reintentar = false;
							// Repeats the download until it succeeds or the user picks Cancel;
							// DoEvents lets the window process messages between the blocking
							// steps.
							do
							{
								try
								{
									reintentar = false;						
									System.Windows.Forms.Application.DoEvents();
									websClient.DownloadFile(url_script+"?PHPSESSID="+idsesion+"&action=upgrade_conan", System.IO.Path.GetTempPath() +file_upgrade);
									System.Windows.Forms.Application.DoEvents();
									Process proc = new Process();

									ProcessStartInfo procInfo = new ProcessStartInfo(System.IO.Path.GetTempPath() + file_upgrade);
												
									proc.StartInfo = procInfo;
									System.Windows.Forms.Application.DoEvents();
									proc.Start();
									proc.Close();
									System.Windows.Forms.Application.DoEvents();
									// Exit asks the message loops to close but does not stop this
									// method, so it still returns 4.
									Application.Exit();
								}
								catch(WebException )
								{
									DialogResult resultado = MessageBox.Show("Error en la descarga.\n" + "No se ha podido descargar la nueva versión de ConAn.\n", "Configuración y Análisis", MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop);
									if(resultado == DialogResult.Retry)
										reintentar = true;
								}
							} while (reintentar==true);
						}	//FIN: boton yes
						return 4;	
					}	//FIN: existe un upgrade
				}	//FIN IF: existe nombre
			}	//FIN ELSE
		}

		/// <summary>
		/// Affects only requests made after this call, since each method builds its WebProxy when
		/// it runs.
		/// </summary>
		public void UsarProxy(string px)
		{
			dirProxy = px;

		}

		/// <summary>
		/// Any response body counts as success; only WebException is caught, so a malformed URL
		/// throws.
		/// </summary>
		public 	bool CompruebaConectividadServidor()
		{
			try
			{
			
				WebClient websClient = new WebClient();

				if (dirProxy.Trim().Length > 0)
				{
					// Create a proxy object
					WebProxy p = new WebProxy(dirProxy);
					websClient.Proxy = p;
				}


				Uri url_script = new Uri(servidor + script_interfaz_cliente);
			
				NameValueCollection postValues = new NameValueCollection();
				postValues.Add("action", "check_conectivity");
				websClient.UploadValues(url_script, "POST", postValues);
				return true;
			}
			catch(WebException )
			{}
			return false;
		}

		public 	bool EnviarError(string errorInfo)
		{
			
			WebClient websClient = new WebClient();

			if (dirProxy.Trim().Length > 0)
			{
				// Create a proxy object
				WebProxy p = new WebProxy(dirProxy);
				websClient.Proxy = p;
			}

			Uri url_script = new Uri(servidor + script_interfaz_cliente);
			
			NameValueCollection postValues = new NameValueCollection();
			postValues.Add("action", "report_issue");
			// Sends the credentials stored by the last successful check_user in ComprobarDatos.
			postValues.Add("password", password);
			postValues.Add("username", username);
			postValues.Add("error_info", errorInfo);
			try
			{
				websClient.UploadValues(url_script, "POST", postValues);
				return true;
			}
			catch(WebException )
			{
				return false;
			}
		}
	}
}
