using System;

class TagFirewallThirdParty
{
    private String p_nombre;
    private String p_version;
    private String p_product_state;
    /// <summary>
    /// Typed as ValueType, so a bool passed in is boxed and the field may also be null.
    /// GetHabilitado returns the boxed object for callers to cast.
    /// </summary>
    private ValueType p_habilitado;

    public void SetNombre(String nombre)
    {
        p_nombre = nombre;
    }

    public String GetNombre()
    {
        return p_nombre;
    }

    public void SetVersion(String version)
    {
        p_version = version;
    }

    public String GetVersion()
    {
        return p_version;
    }

    public void SetProductState(String productState)
    {
        p_product_state = productState;
    }

    public String GetProductState()
    {
        return p_product_state;
    }

    public void SetHabilitado(ValueType habilitado)
    {
        p_habilitado = habilitado;
    }

    public ValueType GetHabilitado()
    {
        return p_habilitado;
    }

}
