using System;

class TagFirefox
{
    private String p_version;
    /// <summary>
    /// Directory and executable are set separately, so nothing keeps the executable inside the
    /// directory.
    /// </summary>
    private String p_directorio;
    private String p_ejecutable;
    /// <summary>
    /// The start page is stored as given, with no URL parsing or check.
    /// </summary>
    private String p_pagina_inicio;
    private String p_value;

    public void SetVersion(String version)
    {
        p_version = version;
    }

    public String GetVersion()
    {
        return p_version;
    }

    public void setDirectorio(String directorio)
    {
        p_directorio = directorio;
    }

    public String GetDirectorio()
    {
        return p_directorio;
    }

    public void SetEjecutable(String ejecutable)
    {
        p_ejecutable = ejecutable;
    }

    public String GetEjecutable()
    {
        return p_ejecutable;
    }

    public void SetPaginaInicio(String pagina_inicio)
    {
        p_pagina_inicio = pagina_inicio;
    }

    public String GetPaginaInicio()
    {
        return p_pagina_inicio;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetValue(String value)
    {
        p_value = value;
    }
}
