using System;

/// <summary>
/// One security policy setting: its name, its value and a description, all stored as given.
/// </summary>
class TagPoliticaSeguridad
{
    private String p_value;
    private String p_nombreValor;
    private String p_descripcion;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetNombreValor(String NombreValor)
    {
        p_nombreValor = NombreValor;
    }

    public String GetNombreValor()
    {
        return p_nombreValor;
    }

    public void SetDescripcion(String Descripcion)
    {
        p_descripcion = Descripcion;
    }

    public String GetDescripcion()
    {
        return p_descripcion;
    }
}
