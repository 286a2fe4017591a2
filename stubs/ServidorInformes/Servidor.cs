// Stand-in del servidor web de informes (servidor + script_interfaz_cliente, y la página login_usuario),
// que estas máquinas no tienen. Escucha en http://localhost:<puerto>/ y responde a cada petición según
// su "action", con los usuarios de usuarios.txt y lo que guarda en memoria: sesiones, incidencias y
// errores. La versión actual es el SHA-1 del fichero de instalación que se le da al arrancar.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace ServidorInformes
{
	public class Servidor
	{
		public const int PuertoPorDefecto = 8088;

		private readonly HttpListener escucha = new HttpListener();
		private readonly Dictionary<string, string[]> usuarios = new Dictionary<string, string[]>();	// usuario: contraseña, nombre
		private readonly Dictionary<string, string> sesiones = new Dictionary<string, string>();	// sesión: usuario
		private readonly Dictionary<string, string> incidencias = new Dictionary<string, string>();	// usuario/id del cliente: id propio
		private readonly Dictionary<string, byte[]> informes = new Dictionary<string, byte[]>();	// id propio: fichero
		public readonly List<string> Errores = new List<string>();
		private readonly byte[] instalador;
		private readonly string versionActual;

		public Servidor(int puerto, string ficheroVersion, string ficheroUsuarios)
		{
			instalador = File.ReadAllBytes(ficheroVersion);
			using (SHA1 sha = SHA1.Create())
			{
				versionActual = BitConverter.ToString(sha.ComputeHash(instalador)).Replace("-", "");
			}
			foreach (string linea in File.ReadAllLines(ficheroUsuarios))
			{
				string[] campos = linea.Split(';');
				if (campos.Length == 3)
				{
					usuarios[campos[0]] = new string[] { campos[1], campos[2] };
				}
			}
			escucha.Prefixes.Add("http://localhost:" + puerto + "/");
		}

		public void Iniciar()
		{
			escucha.Start();
			new Thread(Escuchar) { IsBackground = true }.Start();
		}

		public void Detener()
		{
			escucha.Close();
		}

		private void Escuchar()
		{
			while (true)
			{
				HttpListenerContext contexto;
				try
				{
					contexto = escucha.GetContext();
				}
				catch (Exception)
				{
					return;	// detenido
				}
				HttpListenerResponse respuesta = contexto.Response;
				byte[] datos = Responder(contexto.Request, respuesta);
				if (datos != null)
				{
					respuesta.OutputStream.Write(datos, 0, datos.Length);
				}
				respuesta.Close();
			}
		}

		private byte[] Responder(HttpListenerRequest peticion, HttpListenerResponse respuesta)
		{
			NameValueCollection campos = new NameValueCollection(peticion.QueryString);
			byte[] fichero = null;
			string tipo = peticion.ContentType ?? "";
			byte[] cuerpo;
			using (MemoryStream memoria = new MemoryStream())
			{
				peticion.InputStream.CopyTo(memoria);
				cuerpo = memoria.ToArray();
			}
			if (tipo.StartsWith("multipart/form-data"))
			{
				fichero = LeerMultiparte(cuerpo, tipo.Substring(tipo.IndexOf("boundary=") + 9), campos);
			}
			else
			{
				campos.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(cuerpo)));
			}

			string usuario = campos["username"] ?? "";
			string error = ComprobarUsuario(usuario, campos["password"]);
			string texto;
			if (peticion.Url.AbsolutePath.EndsWith("login_usuario"))
			{
				// La página de un informe, para una sesión abierta.
				byte[] informe;
				if (sesiones.ContainsKey(campos["PHPSESSID"] ?? "") && informes.TryGetValue(campos["id"] ?? "", out informe))
				{
					respuesta.ContentType = "text/xml";
					return informe;
				}
				respuesta.StatusCode = 404;
				return null;
			}
			switch (campos["action"])
			{
				case "check_conectivity":
					texto = "1";
					break;
				case "check_user":
					texto = error;
					if (error == null)
					{
						texto = Guid.NewGuid().ToString("N");
						sesiones[texto] = usuario;
					}
					break;
				case "receive_username":
					texto = error ?? usuarios[usuario][1];
					break;
				case "check_version":
					texto = error ?? (string.Equals(campos["sha1"], versionActual, StringComparison.OrdinalIgnoreCase) ? "1" : "0");
					break;
				case "upgrade_conan":
					if (!sesiones.ContainsKey(campos["PHPSESSID"] ?? ""))
					{
						respuesta.StatusCode = 403;
						return null;
					}
					respuesta.ContentType = "application/octet-stream";
					return instalador;
				case "receive_incidence":
					texto = error;
					if (error == null)
					{
						if (fichero == null || campos["id"] == null)
						{
							respuesta.StatusCode = 400;
							return null;
						}
						texto = (informes.Count + 1).ToString();
						informes[texto] = fichero;
						incidencias[usuario + "/" + campos["id"]] = texto;
					}
					break;
				case "check_incidence":
					if (error != null || !incidencias.TryGetValue(usuario + "/" + campos["incidencia"], out texto))
					{
						texto = "-1";
					}
					break;
				case "report_issue":
					Errores.Add(campos["error_info"]);
					texto = Errores.Count.ToString();
					break;
				default:
					respuesta.StatusCode = 400;
					return null;
			}
			return Encoding.UTF8.GetBytes(texto);
		}

		/// <summary>
		/// "u" si el usuario no existe, "c" si la contraseña no es la suya, null si son correctos.
		/// </summary>
		private string ComprobarUsuario(string usuario, string contrasena)
		{
			if (!usuarios.ContainsKey(usuario))
			{
				return "u";
			}
			return usuarios[usuario][0] == contrasena ? null : "c";
		}

		/// <summary>
		/// Añade a "campos" los campos de un cuerpo multipart/form-data y devuelve el fichero que lleve.
		/// </summary>
		private static byte[] LeerMultiparte(byte[] cuerpo, string limite, NameValueCollection campos)
		{
			Encoding bytes = Encoding.GetEncoding("ISO-8859-1");	// conserva cada byte
			byte[] fichero = null;
			foreach (string parte in bytes.GetString(cuerpo).Split(new string[] { "--" + limite }, StringSplitOptions.None))
			{
				int separacion = parte.IndexOf("\r\n\r\n");
				if (separacion < 0)
				{
					continue;
				}
				string cabecera = parte.Substring(0, separacion);
				string contenido = parte.Substring(separacion + 4, parte.Length - separacion - 6);	// sin el \r\n final
				int nombre = cabecera.IndexOf("name=\"") + 6;
				if (cabecera.Contains("filename=\""))
				{
					fichero = bytes.GetBytes(contenido);
				}
				else
				{
					campos.Add(cabecera.Substring(nombre, cabecera.IndexOf('"', nombre) - nombre), Encoding.UTF8.GetString(bytes.GetBytes(contenido)));
				}
			}
			return fichero;
		}

		public static void Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("Uso: mono ServidorInformes.exe <fichero de la versión actual> [puerto]");
				Environment.Exit(1);
			}
			int puerto = args.Length > 1 ? int.Parse(args[1]) : PuertoPorDefecto;
			Servidor servidor = new Servidor(puerto, args[0], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usuarios.txt"));
			servidor.Iniciar();
			Console.WriteLine("Servidor de informes en http://localhost:" + puerto + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
