using System;

class TagServicio
{
    /// <summary>
    /// The service name is separate from Nombre below; both are set independently and nothing
    /// requires them to match.
    /// </summary>
    private String p_nombreServicio;
    /// <summary>
    /// The path is stored verbatim, and no field is derived from it; Nom_archivo is not extracted
    /// from Ruta here.
    /// </summary>
    private String p_ruta;
    private String p_descripcion;
    private String p_nom_archivo_original;
    private String p_nom_archivo;
    private String p_nombre;
    private String p_version;
    private String p_idioma;
    private String p_fabricante;
    /// <summary>
    /// Sizes in both groups are strings, so no overflow or range check applies until a caller
    /// parses them.
    /// </summary>
    private String p_tamBytes;
    private String p_md5;
    private String p_sha1;
    /// <summary>
    /// Invoker is plain text kept as given.
    /// </summary>
    private String p_invocador;
    /// <summary>
    /// From here down, the DLL group mirrors the file fields above but has no idioma or fabricante.
    /// Each DLL field has its own accessor pair.
    /// </summary>
    private String p_dll_nom_archivo_original;
    private String p_dll_nom_archivo;
    private String p_dll_nombre;
    private String p_dll_version;
    private String p_dll_tamBytes;
    private String p_dll_md5;
    private String p_dll_sha1;
    /// <summary>
    /// Stored independently of every other field; nothing fills it from the DLL file names or
    /// hashes.
    /// </summary>
    private String p_dllValue;

    public void SetNombreServicio(String NombreServicio)
    {
        p_nombreServicio = NombreServicio;
    }

    public String GetNombreServicio()
    {
        return p_nombreServicio;
    }

    public void SetRuta(String Ruta)
    {
        p_ruta = Ruta;
    }

    public String GetRuta()
    {
        return p_ruta;
    }

    public void SetDescripcion(String Descripcion)
    {
        p_descripcion = Descripcion;
    }

    public String GetDescripcion()
    {
        return p_descripcion;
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

    public void SetTamBytes(String TamBytes)
    {
        p_tamBytes = TamBytes;
    }

    public String GetTamBytes()
    {
        return p_tamBytes;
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

    public void SetInvocador(String Invocador)
    {
        p_invocador = Invocador;
    }

    public String GetInvocador()
    {
        return p_invocador;
    }

    /// <summary>
    /// Each DLL setter writes only its Dll_ field, so calling a main-file setter such as SetMd5
    /// never touches p_dll_md5.
    /// </summary>
    public void SetDll_nom_archivo_original(String Dll_nom_archivo_original)
    {
        p_dll_nom_archivo_original = Dll_nom_archivo_original;
    }

    public String GetDll_nom_archivo_original()
    {
        return p_dll_nom_archivo_original;
    }

    public void SetDll_nom_archivo(String Dll_nom_archivo)
    {
        p_dll_nom_archivo = Dll_nom_archivo;
    }

    public String GetDll_nom_archivo()
    {
        return p_dll_nom_archivo;
    }

    public void SetDll_nombre(String Dll_nombre)
    {
        p_dll_nombre = Dll_nombre;
    }

    public String GetDll_nombre()
    {
        return p_dll_nombre;
    }

    public void SetDll_version(String Dll_version)
    {
        p_dll_version = Dll_version;
    }

    public String GetDll_version()
    {
        return p_dll_version;
    }

    public void SetDll_tamBytes(String Dll_tamBytes)
    {
        p_dll_tamBytes = Dll_tamBytes;
    }

    public String GetDll_tamBytes()
    {
        return p_dll_tamBytes;
    }

    public void SetDll_md5(String Dll_md5)
    {
        p_dll_md5 = Dll_md5;
    }

    public String GetDll_md5()
    {
        return p_dll_md5;
    }

    public void SetDll_sha1(String Dll_sha1)
    {
        p_dll_sha1 = Dll_sha1;
    }

    public String GetDll_sha1()
    {
        return p_dll_sha1;
    }

    public void SetDllValue(String DllValue)
    {
        p_dllValue = DllValue;
    }

    public String GetDllValue()
    {
        return p_dllValue;
    }
}
