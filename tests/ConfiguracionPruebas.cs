/*
 * Drives the configuration form built the same way as at startup. Each test finds the proxy
 * controls by name, fills them, clicks one button and answers any message boxes through
 * Entorno.Contestando. It then checks the form's DialogResult, whether it is still visible, its
 * proxy fields, and the titles of the boxes shown. A fresh class instance per test keeps titulos
 * empty at the start.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Motor;
using Xunit;

namespace Pruebas
{
	public class ConfiguracionPruebas : IClassFixture<Entorno>
	{
		private readonly Entorno entorno;
		private readonly List<string> titulos = new List<string>();

		public ConfiguracionPruebas(Entorno entorno)
		{
			this.entorno = entorno;
		}

		/// <summary>
		/// Abre el formulario como el arranque, escribe el proxy y pulsa "boton", contestando
		/// "respuesta" a los cuadros de mensaje.
		/// </summary>
		private FormConfiguracion Pulsar(string boton, string direccion, string puerto, DialogResult respuesta, string servidor)
		{
			FormConfiguracion formulario = Programa.CrearFormConfiguracion(new net.Comunicaciones(servidor, "interfaz_cliente", ""));
			formulario.Show();
			((CheckBox)formulario.Controls.Find("checkBoxProxy", true)[0]).Checked = direccion != null;
			formulario.Controls.Find("textBoxDir", true)[0].Text = direccion;
			formulario.Controls.Find("textBoxPuerto", true)[0].Text = puerto;
			Entorno.Contestando(respuesta, titulos, () =>
			{
				((Button)formulario.Controls.Find(boton, true)[0]).PerformClick();
				// The return value is ignored; it is there only because Contestando takes a
				// Func<T>.
				return 0;
			});
			return formulario;
		}

		[Fact]
		public void Aceptar_SinProxy_CierraConOK()
		{
			FormConfiguracion formulario = Pulsar("botonOK", null, "", DialogResult.None, entorno.Url);
			Assert.Equal(DialogResult.OK, formulario.DialogResult);
			Assert.False(formulario.usaProxy);
			Assert.Empty(titulos);
		}

		[Fact]
		public void Aceptar_ProxyQueLlegaAlServidor_CierraConOK()
		{
			FormConfiguracion formulario = Pulsar("botonOK", "localhost", entorno.Url.Split(':')[2].TrimEnd('/'), DialogResult.None, entorno.Url);
			Assert.Equal(DialogResult.OK, formulario.DialogResult);
			Assert.True(formulario.usaProxy);
			Assert.Equal("localhost", formulario.proxydir);
			Assert.Empty(titulos);
		}

		[Fact]
		public void Aceptar_ServidorQueNoResponde_PreguntaYConNoSigueAbierto()
		{
			string servidor = "http://localhost:" + Entorno.PuertoLibre() + "/";
			// Both the server and the proxy point at ports with nothing listening, so the
			// connectivity check fails. Answering No keeps the form open.
			FormConfiguracion formulario = Pulsar("botonOK", "localhost", Entorno.PuertoLibre().ToString(), DialogResult.No, servidor);
			Assert.Equal(new[] { "Problema conectividad." }, titulos);
			Assert.True(formulario.Visible);
			// The form stayed open, so it is disposed here.
			formulario.Dispose();
		}

		[Fact]
		public void Aceptar_PuertoVacio_AvisaDeDatosIncorrectosYSigueAbierto()
		{
			FormConfiguracion formulario = Pulsar("botonOK", "localhost", "", DialogResult.OK, entorno.Url);
			Assert.Equal(new[] { "Configuración incorrecta del proxy." }, titulos);
			Assert.True(formulario.Visible);
			// The empty port is rejected and the field keeps what was typed.
			Assert.Equal("", formulario.proxyport);
			formulario.Dispose();
		}

		[Fact]
		public void Cancelar_CierraConCancel()
		{
			Assert.Equal(DialogResult.Cancel, Pulsar("buttonCancel", null, "", DialogResult.None, entorno.Url).DialogResult);
		}
	}
}
