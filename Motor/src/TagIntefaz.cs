using System;

class TagIntefaz
{
    private String p_descripcion;
    /// <summary>
    /// MAC, DHCP, DNS, internal IP and gateway are all plain text, so any separator or format
    /// passes through. Several DNS entries must fit into this one string.
    /// </summary>
    private String p_mac;
    private String p_dhcp;
    private String p_dns;
    private String p_ipInterna;
    private String p_value;
    private String p_puertaEnlace;
    /// <summary>
    /// ValueType boxes a bool or other struct and also accepts null, so callers cast the result of
    /// GetIsFirewalled.
    /// </summary>
    private ValueType p_isFirewalled;

    public void SetValue(String Value)
    {
        p_value = Value;
    }

    public String GetValue()
    {
        return p_value;
    }

    public void SetDescripcion(String Descripcion)
    {
        p_descripcion = Descripcion;
    }

    public String GetDescripcion()
    {
        return p_descripcion;
    }

    public void SetMac(String Mac)
    {
        p_mac = Mac;
    }

    public String GetMac()
    {
        return p_mac;
    }

    public void SetDhcp(String Dhcp)
    {
        p_dhcp = Dhcp;
    }

    public String GetDhcp()
    {
        return p_dhcp;
    }

    public void SetDns(String Dns)
    {
        p_dns = Dns;
    }

    public String GetDns()
    {
        return p_dns;
    }

    public void SetIpInterna(String IpInterna)
    {
        p_ipInterna = IpInterna;
    }

    public String GetIpInterna()
    {
        return p_ipInterna;
    }

    public void SetPuertaEnlace(String PuertaEnlace)
    {
        p_puertaEnlace = PuertaEnlace;
    }

    public String GetPuertaEnlace()
    {
        return p_puertaEnlace;
    }

    public void SetIsFirewalled(ValueType IsFirewalled)
    {
        p_isFirewalled = IsFirewalled;
    }

    public ValueType GetIsFirewalled()
    {
        return p_isFirewalled;
    }
}
