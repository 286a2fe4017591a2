/*
 * Reads the hotfix records that WMI's Win32_QuickFixEngineering class reports for the local
 * machine and keeps each one as a record of strings. FillHotFixes queries that class, passes each
 * returned ManagementObject to the constructor that takes one, and returns the results as a list.
 * That constructor copies ten properties, trimming each value and turning null values into empty
 * strings. The parameterless constructor leaves every field null until the setters fill them.
 * Getters return the stored strings unchanged.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;

internal class HotFix
{
    /// <summary>
    /// When filled from WMI, each field holds the trimmed text of the property with the matching
    /// name, or an empty string if that property was null.
    /// </summary>
    private string m_hotFixID;
    private string m_description;
    private string m_servicePackInEffect;
    private string m_caption;
    private string m_cSName;
    private string m_installDate;
    private string m_fixComments;
    private string m_installedBy;
    private string m_installedOn;
    private string m_status;

    public HotFix(ManagementObject instance)
    {
        // Each property is read twice: once to test for null and once to convert it. A value of "
        // X1 " is stored as "X1", and a null InstallDate is stored as "".
        m_hotFixID = instance.Properties["HotFixID"].Value != null ? instance.Properties["HotFixID"].Value.ToString().Trim() : "";
        m_description = instance.Properties["Description"].Value != null ? instance.Properties["Description"].Value.ToString().Trim() : "";
        m_servicePackInEffect = instance.Properties["ServicePackInEffect"].Value != null ? instance.Properties["ServicePackInEffect"].Value.ToString().Trim() : "";
        m_caption = instance.Properties["Caption"].Value != null ? instance.Properties["Caption"].Value.ToString().Trim() : "";
        m_cSName = instance.Properties["CSName"].Value != null ? instance.Properties["CSName"].Value.ToString().Trim() : "";
        m_installDate = instance.Properties["InstallDate"].Value != null ? instance.Properties["InstallDate"].Value.ToString().Trim() : "";
        m_fixComments = instance.Properties["FixComments"].Value != null ? instance.Properties["FixComments"].Value.ToString().Trim() : "";
        m_installedBy = instance.Properties["InstalledBy"].Value != null ? instance.Properties["InstalledBy"].Value.ToString().Trim() : "";
        m_installedOn = instance.Properties["InstalledOn"].Value != null ? instance.Properties["InstalledOn"].Value.ToString().Trim() : "";
        m_status = instance.Properties["Status"].Value != null ? instance.Properties["Status"].Value.ToString().Trim() : "";
    }
    /// <summary>
    /// Every field stays null here until its setter runs.
    /// </summary>
    public HotFix()
    {

    }
    public void SetHotFixID(string HotFixID)
    {
        m_hotFixID = HotFixID;
    }
    public void SetDescription(string Description)
    {
        m_description = Description;
    }
    public void SetServicePackInEffect(string ServicePackInEffect)
    {
        m_servicePackInEffect = ServicePackInEffect;
    }
    public void SetCaption(string Caption)
    {
        m_caption = Caption;
    }
    public void SetCSName(string CSName)
    {
        m_cSName = CSName;
    }
    public void SetInstallDate(string InstallDate)
    {
        m_installDate = InstallDate;
    }
    public void SetFixComments(string FixComments)
    {
        m_fixComments = FixComments;
    }
    public void SetInstalledOn(string InstalledOn)
    {
        m_installedOn = InstalledOn;
    }
    public void SetStatus(string Status)
    {
        m_status = Status;
    }
    public string GetHotFixID()
    {
        return m_hotFixID;
    }
    public string GetDescription()
    {
        return m_description;
    }
    public string GetServicePackInEffect()
    {
        return m_servicePackInEffect;
    }
    public string GetCaption()
    {
        return m_caption;
    }
    public string GetCSName()
    {
        return m_cSName;
    }
    public string GetInstallDate()
    {
        return m_installDate;
    }
    public string GetFixComments()
    {
        return m_fixComments;
    }
    public string GetInstalledOn()
    {
        return m_installedOn;
    }
    public string Getstatus()
    {
        return m_status;
    }
    public static List<HotFix> FillHotFixes()
    {
        // For a machine named HOST the path is \\HOST\root\cimv2:Win32_QuickFixEngineering.
        // GetInstances returns every instance of that class.
        ManagementObjectCollection instances = new ManagementClass(@"\\" + Environment.MachineName + @"\root\cimv2:Win32_QuickFixEngineering").GetInstances();
        // Callers must handle a null result as well as an empty list.
        if (instances == null) { return null; }

        List<HotFix> lstHotFixes = new List<HotFix>();

        // Each WMI object becomes one HotFix, added in the order the collection yields them.
        foreach (ManagementObject instance in instances)
        {
            lstHotFixes.Add(new HotFix(instance));
        }

        return lstHotFixes;

    }
}
