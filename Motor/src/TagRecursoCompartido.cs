using System;

/// <summary>
/// One shared resource, kept as a share name plus a free-form value string.
/// </summary>
class TagRecursoCompartido
{
    private String p_value;
    private String p_share;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetShare(String Share)
    {
        p_share = Share;
    }

    public String GetShare()
    {
        return p_share;
    }
}
