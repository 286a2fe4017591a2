using System;

class TagUnidadLogica
{
    private String p_tipo;
    private String p_etiqueta;
    private String p_tipoParticion;
    /// <summary>
    /// The three space fields are independent text. Nothing ensures that user-available space is at
    /// most total available space, or that either is at most the total size.
    /// </summary>
    private String p_espacioDispUsu;
    private String p_espacioDispTot;
    /// <summary>
    /// Because sizes are strings, they carry no unit or numeric range here. Callers that parse them
    /// must handle empty or non-numeric text.
    /// </summary>
    private String p_espacioTotal;
    private String p_value;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetTipo(String Tipo)
    {
        p_tipo = Tipo;
    }

    public String GetTipo()
    {
        return p_tipo;
    }

    public void SetEtiqueta(String Etiqueta)
    {
        p_etiqueta = Etiqueta;
    }

    public String GetEtiqueta()
    {
        return p_etiqueta;
    }

    public void SetTipoParticion(String TipoParticion)
    {
        p_tipoParticion = TipoParticion;
    }

    public String GetTipoParticion()
    {
        return p_tipoParticion;
    }

    public void SetEspacioDispUsu(String EspacioDispUsu)
    {
        p_espacioDispUsu = EspacioDispUsu;
    }

    public String GetEspacioDispUsu()
    {
        return p_espacioDispUsu;
    }

    public void SetEspacioDispTot(String EspacioDispTot)
    {
        p_espacioDispTot = EspacioDispTot;
    }

    public String GetEspacioDispTot()
    {
        return p_espacioDispTot;
    }

    public void SetEspacioTotal(String EspacioTotal)
    {
        p_espacioTotal = EspacioTotal;
    }

    public String GetEspacioTotal()
    {
        return p_espacioTotal;
    }
}
