using System;

/// <summary>
/// One hosts file entry, kept as a host name plus a value string, with no format check.
/// </summary>
class TagEntradaHost
{
    private String p_value;
    private String p_host;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetHost(String Host)
    {
        p_host = Host;
    }

    public String GetHost()
    {
        return p_host;
    }
}
