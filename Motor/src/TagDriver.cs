using System;

class TagDriver
{
    private String p_value;
    private String p_estado;
    private String p_tipo;
    /// <summary>
    /// The path is stored verbatim, with no normalisation and no existence check.
    /// </summary>
    private String p_ruta;
    private String p_sha1;
    /// <summary>
    /// Size is held as text, so no numeric range applies here. A caller parsing it must handle
    /// non-numeric or empty strings.
    /// </summary>
    private String p_tamBytes;
    private String p_nombre;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetEstado(String Estado)
    {
        p_estado = Estado;
    }

    public String GetEstado()
    {
        return p_estado;
    }

    public void SetTipo(String Tipo)
    {
        p_tipo = Tipo;
    }

    public String GetTipo()
    {
        return p_tipo;
    }

    public void SetRuta(String Ruta)
    {
        p_ruta = Ruta;
    }

    public String GetRuta()
    {
        return p_ruta;
    }

    public void SetSha1(String Sha1)
    {
        p_sha1 = Sha1;
    }

    public String GetSha1()
    {
        return p_sha1;
    }

    public void SetTamBytes(String TamBytes)
    {
        p_tamBytes = TamBytes;
    }

    public String GetTamBytes()
    {
        return p_tamBytes;
    }

    public void SetNombre(String Nombre)
    {
        p_nombre = Nombre;
    }

    public String GetNombre()
    {
        return p_nombre;
    }
}
