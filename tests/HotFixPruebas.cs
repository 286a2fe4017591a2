/*
 * Writes a Win32_QuickFixEngineering listing in wmic list format to a new folder and points
 * WMI_DATOS at it. It then checks that FillHotFixes returns one entry per instance, trims values,
 * and turns empty or absent properties into "".
 */
using System;
using System.IO;
using Xunit;

namespace Pruebas
{
	public class HotFixPruebas
	{
		[Fact]
		public void FillHotFixes_UnaPorInstanciaRecortadasYVaciasComoCadenaVacia()
		{
			string carpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(carpeta);
			// Leading blank lines and several blank lines between instances must not create empty
			// entries. " Update " tests trimming, and "Status=" tests an empty value.
			File.WriteAllText(Path.Combine(carpeta, "Win32_QuickFixEngineering.txt"),
				"\r\n\r\nCaption=http://support.microsoft.com/?kbid=5001\r\nCSName=PC01\r\nDescription= Update \r\nHotFixID=KB5001\r\nInstalledOn=3/1/2021\r\nStatus=\r\n\r\n\r\n" +
				"CSName=PC01\r\nDescription=Security Update\r\nHotFixID=KB5002\r\n");
			Environment.SetEnvironmentVariable("WMI_DATOS", carpeta);

			var hotfixes = HotFix.FillHotFixes();

			Assert.Equal(2, hotfixes.Count);
			Assert.Equal("KB5001", hotfixes[0].GetHotFixID());
			Assert.Equal("Update", hotfixes[0].GetDescription());
			Assert.Equal("3/1/2021", hotfixes[0].GetInstalledOn());
			Assert.Equal("", hotfixes[0].Getstatus());
			Assert.Equal("KB5002", hotfixes[1].GetHotFixID());
			Assert.Equal("", hotfixes[1].GetCaption());
		}
	}
}
