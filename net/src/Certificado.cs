using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace net
{
	/// <summary>
	/// Política de certificados para las peticiones al servidor propio: acepta su certificado.
	/// </summary>
	internal class Certificado : ICertificatePolicy
	{
		public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem)
		{
			return true;
		}
	}
}
