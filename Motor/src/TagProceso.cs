using System;

class TagProceso
{
    private String p_value;
    private String p_md5;
    private String p_sha1;
    /// <summary>
    /// The original and current file names are separate fields and may differ; neither is derived
    /// from the other.
    /// </summary>
    private String p_nom_archivo_original;
    private String p_nom_archivo;
    private String p_nombre;
    private String p_version;
    /// <summary>
    /// Size is text, so there is no numeric range or parsing here; callers convert it and handle
    /// bad input.
    /// </summary>
    private String p_tamBytes;
    private String p_idioma;
    private String p_fabricante;
    /// <summary>
    /// Invoker is free text stored as given; nothing here resolves it to another record.
    /// </summary>
    private String p_invocador;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetMd5(String Md5)
    {
        p_md5 = Md5;
    }

    public String GetMd5()
    {
        return p_md5;
    }

    public void SetSha1(String Sha1)
    {
        p_sha1 = Sha1;
    }

    public String GetSha1()
    {
        return p_sha1;
    }

    public void SetNom_archivo_original(String Nom_archivo_original)
    {
        p_nom_archivo_original = Nom_archivo_original;
    }

    public String GetNom_archivo_original()
    {
        return p_nom_archivo_original;
    }

    public void SetNom_archivo(String Nom_archivo)
    {
        p_nom_archivo = Nom_archivo;
    }

    public String GetNom_archivo()
    {
        return p_nom_archivo;
    }

    public void SetNombre(String Nombre)
    {
        p_nombre = Nombre;
    }

    public String GetNombre()
    {
        return p_nombre;
    }

    public void SetVersion(String Version)
    {
        p_version = Version;
    }

    public String GetVersion()
    {
        return p_version;
    }

    public void SetTamBytes(String TamBytes)
    {
        p_tamBytes = TamBytes;
    }

    public String GetTamBytes()
    {
        return p_tamBytes;
    }

    public void SetIdioma(String Idioma)
    {
        p_idioma = Idioma;
    }

    public String GetIdioma()
    {
        return p_idioma;
    }

    public void SetFabricante(String Fabricante)
    {
        p_fabricante = Fabricante;
    }

    public String GetFabricante()
    {
        return p_fabricante;
    }

    public void SetInvocador(String Invocador)
    {
        p_invocador = Invocador;
    }

    public String GetInvocador()
    {
        return p_invocador;
    }
}
