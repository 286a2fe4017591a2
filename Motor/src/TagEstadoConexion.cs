using System;

class TagEstadoConexion
{
    private String p_value;
    private String p_ipLocal;
    /// <summary>
    /// Ports are strings, so nothing limits them to 0 through 65535 or requires digits; callers
    /// must parse and range-check them.
    /// </summary>
    private String p_puertoLocal;
    private String p_ipRemota;
    private String p_puertoRemoto;
    /// <summary>
    /// Kept as free text; nothing here resolves or checks it.
    /// </summary>
    private String p_proceso;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetIpLocal(String IpLocal)
    {
        p_ipLocal = IpLocal;
    }

    public String GetIpLocal()
    {
        return p_ipLocal;
    }

    public void SetPuertoLocal(String PuertoLocal)
    {
        p_puertoLocal = PuertoLocal;
    }

    public String GetPuertoLocal()
    {
        return p_puertoLocal;
    }

    public void SetIpRemota(String IpRemota)
    {
        p_ipRemota = IpRemota;
    }

    public String GetIpRemota()
    {
        return p_ipRemota;
    }

    public void SetPuertoRemoto(String PuertoRemoto)
    {
        p_puertoRemoto = PuertoRemoto;
    }

    public String GetPuertoRemoto()
    {
        return p_puertoRemoto;
    }

    public void SetProceso(String Proceso)
    {
        p_proceso = Proceso;
    }

    public String GetProceso()
    {
        return p_proceso;
    }
}
