using System;
using System.Diagnostics;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Wywołania powłoki systemu dla plików dokumentów.
	/// </summary>
	internal static class ShellHelper
	{
		/// <summary>
		/// Pokazuje okno "Otwórz za pomocą" dla pliku. Poza Windows plik otwiera aplikacja
		/// przypisana mu w systemie (xdg-open).
		/// </summary>
		/// <param name="pOwner">Uchwyt okna właściciela.</param>
		/// <param name="pFileName">Ścieżka pliku.</param>
		public static void OpenAs(IntPtr pOwner, string pFileName)
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				Process.Start("rundll32.exe", "shell32.dll,OpenAs_RunDLL " + pFileName);
			else
				Process.Start("xdg-open", "\"" + pFileName + "\"");
		}
	}
}
