/*
 * Sends a file to the server as a hand-built multipart/form-data POST and returns the reply as
 * text. The text fields and the file's part header are encoded as UTF-8, the file's raw bytes
 * follow, then the closing boundary. Content-Length is set to the sum of the three before the
 * request stream is opened. The shared dirProxy field decides whether a proxy is used.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace net
{
	public partial class Comunicaciones
	{
		/// <summary>
		/// Envía el fichero en un POST multipart/form-data, con cada par de "valores" como campo y el
		/// fichero en el campo "campoFichero". Devuelve la respuesta del servidor; una WebException sale.
		/// </summary>
		private string UploadFileEx(string fichero, string url, string campoFichero, string tipoContenido, NameValueCollection valores, CookieContainer cookies)
		{
			// Every part starts with "--" plus this boundary, and the body ends with "--" on both
			// sides of it. The value is ten dashes and the current tick count in hex.
			string limite = "----------" + System.DateTime.Now.Ticks.ToString("x");
			HttpWebRequest peticion = (HttpWebRequest)WebRequest.Create(url);
			// If dirProxy is empty or only blanks, the request keeps its default proxy. Otherwise
			// the address is used exactly as given.
			if (dirProxy.Trim().Length > 0)
			{
				peticion.Proxy = new WebProxy(dirProxy);
			}
			// Cookies in the caller's container are sent, and any cookies set by the reply are
			// stored back into it.
			peticion.CookieContainer = cookies;
			peticion.Method = "POST";
			peticion.ContentType = "multipart/form-data; boundary=" + limite;

			StringBuilder cabecera = new StringBuilder();
			foreach (string nombre in valores.Keys)
			{
				cabecera.Append("--" + limite + "\r\nContent-Disposition: form-data; name=\"" + nombre + "\"\r\n\r\n" + valores[nombre] + "\r\n");
			}
			cabecera.Append("--" + limite + "\r\nContent-Disposition: form-data; name=\"" + campoFichero + "\"; filename=\"" + Path.GetFileName(fichero) + "\"\r\n");
			cabecera.Append("Content-Type: " + tipoContenido + "\r\n\r\n");

			byte[] inicio = Encoding.UTF8.GetBytes(cabecera.ToString());
			byte[] contenido = File.ReadAllBytes(fichero);
			byte[] fin = Encoding.ASCII.GetBytes("\r\n--" + limite + "--\r\n");
			// Content-Length must equal exactly the bytes written below. That is why all three
			// arrays are built before the stream is opened.
			peticion.ContentLength = inicio.Length + contenido.Length + fin.Length;
			using (Stream flujo = peticion.GetRequestStream())
			{
				flujo.Write(inicio, 0, inicio.Length);
				flujo.Write(contenido, 0, contenido.Length);
				flujo.Write(fin, 0, fin.Length);
			}
			using (WebResponse respuesta = peticion.GetResponse())
			using (StreamReader lector = new StreamReader(respuesta.GetResponseStream()))
			{
				return lector.ReadToEnd();
			}
		}
	}
}
