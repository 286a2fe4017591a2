using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using net;
using ServidorInformes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pruebas
{
	/// <summary>
	/// El stand-in del servidor de informes, en un puerto libre, mientras duran las pruebas de una clase.
	/// </summary>
	public class Entorno : IDisposable
	{
		public readonly Servidor Servidor;
		public readonly string Url;
		public readonly string VersionActual;
		public readonly string Instalador = typeof(Servidor).Assembly.Location;	// un ejecutable que termina enseguida

		public Entorno()
		{
			using (var sha = System.Security.Cryptography.SHA1.Create())
			{
				VersionActual = BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(Instalador))).Replace("-", "");
			}
			int puerto = PuertoLibre();
			Servidor = new Servidor(puerto, Instalador, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "usuarios.txt"));
			Servidor.Iniciar();
			Url = "http://localhost:" + puerto + "/";
		}

		public Comunicaciones NuevaComunicacion()
		{
			return new Comunicaciones(Url, "interfaz_cliente", Url + "login_usuario");
		}

		public static int PuertoLibre()
		{
			TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
			libre.Start();
			int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
			libre.Stop();
			return puerto;
		}

		/// <summary>
		/// Ejecuta "accion" contestando "respuesta" a cada cuadro de mensaje que abra; deja en "titulos"
		/// el título de cada uno.
		/// </summary>
		public static T Contestando<T>(DialogResult respuesta, System.Collections.Generic.List<string> titulos, Func<T> accion)
		{
			using (Timer reloj = new Timer { Interval = 50 })
			{
				reloj.Tick += (s, e) =>
				{
					foreach (Form cuadro in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
					{
						titulos.Add(cuadro.Text);
						cuadro.DialogResult = respuesta;
					}
				};
				reloj.Start();
				return accion();
			}
		}

		public void Dispose()
		{
			Servidor.Detener();
		}
	}
}
