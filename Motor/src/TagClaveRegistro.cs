using System;

/// <summary>
/// Registry key name and value as plain strings; the setters start lowercase, unlike the getters.
/// </summary>
class TagClaveRegistro
{
    private String p_nombreClave;
    private String p_valorClave;

    public void setNombreClave(String nombreClave)
    {
        p_nombreClave = nombreClave;
    }

    public String GetNombreClave()
    {
        return p_nombreClave;
    }

    public void setValorClave(String valorClave)
    {
        p_valorClave = valorClave;
    }

    public String GetValorClave()
    {
        return p_valorClave;
    }
}
