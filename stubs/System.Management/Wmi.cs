// Stand-in de WMI para las máquinas que no lo tienen (Mono no trae WMI detrás de System.Management).
// Sólo los miembros que usa HotFix. Las instancias de una clase se leen del fichero <clase>.txt en la
// carpeta que indica la variable de entorno WMI_DATOS (por defecto, la carpeta actual), en el formato
// de lista de wmic: líneas Nombre=Valor y una línea en blanco entre instancias. Una propiedad vacía o
// que no figura vale null.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementClass
    {
        private readonly string clase;

        public ManagementClass(string path)
        {
            clase = path.Substring(path.LastIndexOf(':') + 1);
        }

        public ManagementObjectCollection GetInstances()
        {
            string carpeta = Environment.GetEnvironmentVariable("WMI_DATOS") ?? ".";
            ManagementObjectCollection instancias = new ManagementObjectCollection();
            ManagementObject instancia = new ManagementObject();
            foreach (string linea in File.ReadAllLines(Path.Combine(carpeta, clase + ".txt")))
            {
                int igual = linea.IndexOf('=');
                if (igual > 0)
                {
                    string valor = linea.Substring(igual + 1);
                    instancia.Properties.valores[linea.Substring(0, igual).Trim()] = valor.Length > 0 ? valor : null;
                }
                else if (linea.Trim().Length == 0 && instancia.Properties.valores.Count > 0)
                {
                    instancias.Add(instancia);
                    instancia = new ManagementObject();
                }
            }
            if (instancia.Properties.valores.Count > 0)
            {
                instancias.Add(instancia);
            }
            return instancias;
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        public readonly PropertyDataCollection Properties = new PropertyDataCollection();
    }

    public class PropertyDataCollection
    {
        internal readonly Dictionary<string, string> valores = new Dictionary<string, string>();

        public PropertyData this[string nombre]
        {
            get
            {
                string valor;
                valores.TryGetValue(nombre, out valor);
                return new PropertyData { Value = valor };
            }
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
