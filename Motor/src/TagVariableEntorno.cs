using System;

/// <summary>
/// Pairs an environment variable name with its value, both kept exactly as passed, null included.
/// </summary>
class TagVariableEntorno
{
    private String p_nombreValor;
    private String p_value;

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
}
