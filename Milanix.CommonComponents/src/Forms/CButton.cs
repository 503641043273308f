using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Button that shows errors and tips through the ErrorProvider and ToolTip of the CForm it sits
	/// on. On any other form, or before it is placed on a form, these calls do nothing.
	/// </summary>
	public class CButton: System.Windows.Forms.Button
	{
		#region zmienne prywatne

		private string toolTipTitle = "";
		private string toolTipText = "";
		private ToolTipIcon toolTipIcon = ToolTipIcon.Info;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region constructors

		public CButton():base()
		{
			InitializeComponent();
		}

		#endregion
		
		#region metody publiczne

		/// <summary>
		/// Metoda umozliwia wyswietlenie podpowiedzi dla danego komponentu w oknie "chamorobota".
		/// </summary>
		/// <param name="pText">Tekst wyswietlany w podpowiedzi.</param>
		public void SetError(string pText)
		{
			// FindForm is null until the control is on a form, so an error set earlier is ignored,
			// not kept.
			if (this.FindForm() is CForm)
			{
				CForm frm = (CForm)this.FindForm();

				frm.ErrorProvider.SetError(this, pText);
			}
		}

		/// <summary>
		/// 2012.01.30<br/>
		/// Metoda pozwala na ustawienie podpowiedzi wyświetlanej po najechaniu myszką na kontrolkę.
		/// </summary>
		/// <param name="pTitle">Tytuł podpowiedzi.</param>
		/// <param name="pText">Treść podpowiedzi.</param>
		public void SetTip(string pTitle, string pText)
		{
			this.SetTip(pTitle, pText, ToolTipIcon.Info);
		}

		/// <summary>
		/// 2012.01.30<br/>
		/// Metoda pozwala na ustawienie podpowiedzi wyświetlanej po najechaniu myszką na kontrolkę.
		/// </summary>
		/// <param name="pTitle">Tytuł podpowiedzi.</param>
		/// <param name="pText">Treść podpowiedzi.</param>
		/// <param name="pIcon">Ikona podpowiedzi.</param>
		public void SetTip(string pTitle, string pText, ToolTipIcon pIcon)
		{
			// An empty title or text throws instead of clearing the tip.
			if ( string.IsNullOrEmpty( pTitle ) )
				throw new ArgumentNullException("pTitle");
			if (string.IsNullOrEmpty(pText))
				throw new ArgumentNullException("pText");

			this.toolTipTitle = pTitle.Trim();
			this.toolTipText = pText.Trim();
			this.toolTipIcon = pIcon;

			// Handlers are attached only if the control is already on a CForm. Each call attaches
			// another set, and all of them read the latest stored text.
			if (this.FindForm() is CForm)
			{
				this.Enter += delegate(object sender, EventArgs e)
				{
					CForm frm = (CForm)this.FindForm();

					frm.ToolTip.ToolTipIcon = this.toolTipIcon;
					frm.ToolTip.ToolTipTitle = this.toolTipTitle;
					// The Width, Height offset puts the tip at the control's lower-right corner.
					frm.ToolTip.Show(this.toolTipText, this, this.Width, this.Height);

					// 2013.01.16 Zdublowana instrukcja, bez tego w przypadku uzywania dwoch podpowiedzi
					// jedna nie zapali sie za pierwszym razem (musze najechac, ktoras nei wyswietli, dopiero
					// potem 2 i potem normalnie).
					frm.ToolTip.Show(this.toolTipText, this, this.Width, this.Height);
				};

				// This subscribes to the form found now. Hiding on move keeps the tip from staying
				// at the old screen position, and errors are ignored, such as when the control has
				// since left the form.
				this.FindForm().Move += delegate(object sender, EventArgs e)
				{
					try
					{
						CForm frm = (CForm)this.FindForm();

						frm.ToolTip.Hide(this);
					}
					catch
					{}
				};

				this.Leave += delegate(object sender, EventArgs e)
				{
					CForm frm = (CForm)this.FindForm();
					if (frm != null && frm.ToolTip != null)
					{
						frm.ToolTip.Hide(this);
					}
				};
			}
		}

		#endregion
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CButton
			// 
			this.ResumeLayout(false);
		}
		#endregion
	}
}
