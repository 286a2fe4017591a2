/*
 * Tests Comunicaciones against the report server that the Entorno fixture starts once for the
 * whole class. The server's reports and errors persist between tests, so each test uses a
 * different report id. Each test builds its own Comunicaciones. Dialogs are answered through
 * Entorno.Contestando, which also records their titles. Result codes checked here: 1 for success,
 * 3 for wrong credentials, 2 for an unreachable server, 4 for an outdated version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using net;
using Xunit;

namespace Pruebas
{
	public class ComunicacionesPruebas : IClassFixture<Entorno>
	{
		private readonly Entorno entorno;
		/// <summary>
		/// xUnit builds a new instance for each test, so these ref targets start empty every time.
		/// A successful ComprobarDatos fills them with the session and the user's display name.
		/// </summary>
		private string sesion = "", nombre = "";

		public ComunicacionesPruebas(Entorno entorno)
		{
			this.entorno = entorno;
		}

		private static Comunicaciones Inalcanzable()
		{
			// The port was free when probed and its listener is then stopped, so nothing answers
			// there and requests to it fail.
			return new Comunicaciones("http://localhost:" + Entorno.PuertoLibre() + "/", "interfaz_cliente", "");
		}

		private string InformeEnviado(Comunicaciones cnx, string id)
		{
			string fichero = Path.GetTempFileName();
			File.WriteAllText(fichero, "<informe id=\"" + id + "\"/>");
			// The temporary file's path is returned so a test can later compare it with what the
			// server serves.
			Assert.Equal(1, cnx.EnviarInforme(id, "ana", "clave1", fichero));
			return fichero;
		}

		[Fact]
		public void ComprobarDatos_UsuarioConocido_Devuelve1()
		{
			Assert.Equal(1, entorno.NuevaComunicacion().ComprobarDatos("ana", "clave1", "", ref sesion, ref nombre));
		}

		[Fact]
		public void ComprobarDatos_ContrasenaErronea_Devuelve3()
		{
			Assert.Equal(3, entorno.NuevaComunicacion().ComprobarDatos("ana", "otra", "", ref sesion, ref nombre));
		}

		[Fact]
		public void ComprobarDatos_ServidorInalcanzable_Devuelve2TrasElError()
		{
			var titulos = new List<string>();
			Comunicaciones cnx = Inalcanzable();
			// The Error box is answered OK by the timer in Contestando. Exactly one such box must
			// appear before 2 comes back.
			Assert.Equal(2, Entorno.Contestando(DialogResult.OK, titulos, () => cnx.ComprobarDatos("ana", "clave1", "", ref sesion, ref nombre)));
			Assert.Equal(new[] { "Error" }, titulos);
		}

		[Fact]
		public void ComprobarDatos_VersionAntigua_OfreceActualizacionYDevuelve4AlRechazarla()
		{
			var titulos = new List<string>();
			Comunicaciones cnx = entorno.NuevaComunicacion();
			// "0123" does not match the SHA-1 the server computed from the installer, so one
			// update prompt appears. Answering No gives 4, yet the login has still filled the
			// session and the name.
			Assert.Equal(4, Entorno.Contestando(DialogResult.No, titulos, () => cnx.ComprobarDatos("ana", "clave1", "0123", ref sesion, ref nombre)));
			Assert.Single(titulos);
			Assert.NotEmpty(sesion);
			Assert.Equal("Ana García", nombre);
		}

		[Fact]
		public void ComprobarDatos_VersionAntigua_AlAceptarlaDescargaElInstaladorYLoEjecuta()
		{
			var titulos = new List<string>();
			string descargado = Path.Combine(Path.GetTempPath(), "Upgrade_Conan.exe");
			File.Delete(descargado);
			// Una ventana abierta anula el cierre de la aplicación, que cerraría los cuadros de las demás pruebas.
			bool cierre = false;
			using (Form ventana = new Form())
			{
				// Records whether the close came from Application.Exit and cancels every close
				// request.
				ventana.FormClosing += (s, e) => { cierre |= e.CloseReason == CloseReason.ApplicationExitCall; e.Cancel = true; };
				ventana.Show();
				Assert.Equal(4, Entorno.Contestando(DialogResult.Yes, titulos, () => entorno.NuevaComunicacion().ComprobarDatos("ana", "clave1", "0123", ref sesion, ref nombre)));
			}
			// Accepting must both request the application's exit and leave Upgrade_Conan.exe in
			// the temp folder, byte-equal to the installer the server holds.
			Assert.True(cierre);
			Assert.Single(titulos);
			Assert.Equal(File.ReadAllBytes(entorno.Instalador), File.ReadAllBytes(descargado));
		}

		[Fact]
		public void ComprobarDatos_VersionActual_Devuelve1()
		{
			// This is the same SHA-1 hex the server computes from the same file, so no prompt
			// appears.
			Assert.Equal(1, entorno.NuevaComunicacion().ComprobarDatos("ana", "clave1", entorno.VersionActual, ref sesion, ref nombre));
		}

		[Fact]
		public void EnviarInforme_UsuarioCorrecto_ElServidorLoTiene()
		{
			Comunicaciones cnx = entorno.NuevaComunicacion();
			InformeEnviado(cnx, "41");
			Assert.True(cnx.ExisteInforme("41"));
		}

		[Fact]
		public void EnviarInforme_UsuarioDesconocido_Devuelve3()
		{
			// "nadie" is not in usuarios.txt. An empty temporary file is enough for the call.
			Assert.Equal(3, entorno.NuevaComunicacion().EnviarInforme("42", "nadie", "x", Path.GetTempFileName()));
		}

		[Fact]
		public void ExisteInforme_NuncaEnviado_DevuelveFalse()
		{
			Comunicaciones cnx = entorno.NuevaComunicacion();
			// The login runs first, so the lookup of id 43, which was never sent, runs with an
			// open session.
			Assert.Equal(1, cnx.ComprobarDatos("ana", "clave1", "", ref sesion, ref nombre));
			Assert.False(cnx.ExisteInforme("43"));
		}

		[Fact]
		public void VerInforme_AbreElNavegadorEnElInformeDelServidor()
		{
			string carpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(carpeta);
			string visto = Path.Combine(carpeta, "visto");
			// Mono 6.8 no llega a ejecutar xdg-open con Process.Start(url): VerInforme acaba en su
			// alternativa, IExplore.exe con la dirección, y ese navegador es aquí un guion que la anota.
			string navegador = Path.Combine(carpeta, "IExplore.exe");
			// The script writes to a .tmp file and then renames it, so the polling loop below
			// never reads a half-written address.
			File.WriteAllText(navegador, "#!/bin/sh\necho \"$1\" > " + visto + ".tmp && mv " + visto + ".tmp " + visto + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + navegador).WaitForExit();
			// ":" is the Unix PATH separator, and the folder is put first so this script is found
			// before any other IExplore.exe.
			Environment.SetEnvironmentVariable("PATH", carpeta + ":" + Environment.GetEnvironmentVariable("PATH"));

			Comunicaciones cnx = entorno.NuevaComunicacion();
			string informe = InformeEnviado(cnx, "44");
			Assert.True(cnx.ExisteInforme("44"));
			Assert.Equal(1, cnx.ComprobarDatos("ana", "clave1", entorno.VersionActual, ref sesion, ref nombre));

			Assert.True(cnx.VerInforme("44", sesion));
			// Polls at most 100 times 50 ms, about 5 seconds, because the script runs in another
			// process.
			for (int i = 0; i < 100 && !File.Exists(visto); i++)
			{
				Thread.Sleep(50);
			}
			string direccion = File.ReadAllText(visto).Trim();
			Assert.StartsWith(entorno.Url + "login_usuario?id=", direccion);
			Assert.EndsWith("&PHPSESSID=" + sesion, direccion);
			// Fetching that address must return the report's exact contents, which the server only
			// does for an open session.
			Assert.Equal(File.ReadAllText(informe), new System.Net.WebClient().DownloadString(direccion));
		}

		[Fact]
		public void EnviarError_ElServidorGuardaElTexto()
		{
			Assert.True(entorno.NuevaComunicacion().EnviarError("fallo al analizar"));
			Assert.Contains("fallo al analizar", entorno.Servidor.Errores);
		}

		[Fact]
		public void EnviarError_ServidorInalcanzable_DevuelveFalse()
		{
			Assert.False(Inalcanzable().EnviarError("fallo"));
		}
	}
}
