/*
 * Holds one antivirus record in four fields, each written and read through its own setter and
 * getter with no checks. A field stays null until it is set, and any value passed, null included,
 * is kept as given.
 */
using System;

class TagAntivirus
{
    private String p_nombre;
    /// <summary>
    /// ValueType fields box any struct passed in, such as a bool, and may hold null. Callers cast
    /// the getter's result back to the type they stored.
    /// </summary>
    private ValueType p_actualizado;
    private String p_product_state;
    private ValueType p_on_access_scanning_enabled;

    public void SetNombre(String nombre)
    {
        p_nombre = nombre;
    }

    public String GetNombre()
    {
        return p_nombre;
    }

    public void SetActualizado(ValueType actualizado)
    {
        p_actualizado = actualizado;
    }

    public ValueType GetActualizado()
    {
        return p_actualizado;
    }

    public void SetProductState(String productState)
    {
        p_product_state = productState;
    }

    public String GetProductState()
    {
        return p_product_state;
    }

    public void SetOnAccessScanningEnabled(ValueType on_access_scanning_enabled)
    {
        p_on_access_scanning_enabled = on_access_scanning_enabled;
    }

    public ValueType GetOnAccessScanningEnabled()
    {
        return p_on_access_scanning_enabled;
    }

}
