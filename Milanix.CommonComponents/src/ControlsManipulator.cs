using System;
using System.Windows.Forms;

namespace Milanix.CommonComponents
{
	/// <summary>
	/// 2016.03.10<br/>
	/// Klasa zawiera metody manipulujące kontrolkami na formach Windows Forms.
	/// </summary>
	public class ControlsManipulator
	{
		/// <summary>
		/// 2016.03.11<br/>
		/// Metoda zwalnia kontrolki z funkcjonalności.<br/>
		/// Kontrolki, które będą miały wyłączaną funkcjonalność: TextBox => ReadOnly = true; ComboBox => Enabled = false.
		/// </summary>
		/// <param name="pControl">Kontrolka podlegająca "zwolnieniu".</param>
		public static void DismantleControls(Control pControl)
		{
			if (pControl == null)
				throw new ArgumentException("pControl");
			
			// Only direct children are visited. Recursion happens only into the container types
			// listed below, and controls of any other type are left unchanged.
			foreach (Control vControl in pControl.Controls)
			{
				if (vControl is TextBox)
				{ ((TextBox)vControl).ReadOnly = true; }
				else if (vControl is ComboBox)
				{ ((ComboBox)vControl).Enabled = false; }
				else if (vControl is DateTimePicker)
				{ ((DateTimePicker)vControl).Enabled = false; }
				else if (vControl is CheckBox)
				{ ((CheckBox)vControl).Enabled = false; }
				else if (vControl is MaskedTextBox)
				{ ((MaskedTextBox)vControl).ReadOnly = true; }
				else if (vControl is Button)
				{ ((Button)vControl).Enabled = false; }
				else if (vControl is RadioButton)
				{ ((RadioButton)vControl).Enabled = false; }
				else if (vControl is TabControl)
				{ DismantleControls(vControl); }
				else if (vControl is TabPage)
				{ DismantleControls(vControl); }
				else if (vControl is Panel)
				{ DismantleControls(vControl); }
				else if (vControl is GroupBox)
				{ DismantleControls(vControl); }
				else if (vControl is UserControl)
				{
					((UserControl)vControl).Enabled = false;
					// The UserControl is disabled and its children are also changed, so they stay
					// read-only or disabled even if the UserControl is enabled again.
					DismantleControls(vControl);
				}
			}
		}
	}
}
