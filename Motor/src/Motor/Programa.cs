using System;
using System.Windows.Forms;
using net;

namespace Motor
{
    /// <summary>
    ///   Arranque de la aplicación: abre la configuración del acceso a internet.
    /// </summary>
    internal static class Programa
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(CrearFormConfiguracion(new Comunicaciones()));
        }

        /// <summary>
        ///   El formulario de configuración sin proxy, con la opción de recordar datos activa y
        ///   "cnx" para comprobar la conectividad.
        /// </summary>
        internal static FormConfiguracion CrearFormConfiguracion(Comunicaciones cnx)
        {
            FormConfiguracion formulario = new FormConfiguracion(false, "", "", true, false);
            formulario.cnx = cnx;
            return formulario;
        }
    }
}
