using System;
using System.ComponentModel;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Check box that shows errors and tips through the CForm it sits on, and sizes itself to its
	/// content by default. On any other form, the error and tip calls do nothing.
	/// </summary>
	public class CCheckBox : System.Windows.Forms.CheckBox
	{
		#region zmienne prywatne

		private string toolTipTitle = "";
		private string toolTipText = "";
		private System.Windows.Forms.ToolTipIcon toolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region constructors

		public CCheckBox()
			: base()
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
			// FindForm is null until the control is on a form, so an error set earlier is ignored.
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
			this.SetTip(pTitle, pText, System.Windows.Forms.ToolTipIcon.Info);
		}

		/// <summary>
		/// 2012.01.30<br/>
		/// Metoda pozwala na ustawienie podpowiedzi wyświetlanej po najechaniu myszką na kontrolkę.
		/// </summary>
		/// <param name="pTitle">Tytuł podpowiedzi.</param>
		/// <param name="pText">Treść podpowiedzi.</param>
		/// <param name="pIcon">Ikona podpowiedzi.</param>
		public void SetTip(string pTitle, string pText, System.Windows.Forms.ToolTipIcon pIcon)
		{
			// An empty title or text throws instead of clearing the tip.
			if (string.IsNullOrEmpty(pTitle))
				throw new ArgumentNullException("pTitle");
			if (string.IsNullOrEmpty(pText))
				throw new ArgumentNullException("pText");

			this.toolTipTitle = pTitle.Trim();
			this.toolTipText = pText.Trim();
			this.toolTipIcon = pIcon;

			// Handlers are attached only if the control is already on a CForm. Repeated calls
			// attach more handlers, and all of them use the latest stored text.
			if (this.FindForm() is CForm)
			{
				this.Enter += delegate(object sender, EventArgs e)
				{
					CForm frm = (CForm)this.FindForm();

					frm.ToolTip.ToolTipIcon = this.toolTipIcon;
					frm.ToolTip.ToolTipTitle = this.toolTipTitle;
					// The Width, Height offset puts the tip below and to the right of the control.
					frm.ToolTip.Show(this.toolTipText, this, this.Width, this.Height);

					// 2013.01.16 Zdublowana instrukcja, bez tego w przypadku uzywania dwoch podpowiedzi
					// jedna nie zapali sie za pierwszym razem (musze najechac, ktoras nei wyswietli, dopiero
					// potem 2 i potem normalnie).
					frm.ToolTip.Show(this.toolTipText, this, this.Width, this.Height);
				};

				// This subscribes to the form found at call time. Errors are ignored, for example
				// when the control is no longer on a form.
				this.FindForm().Move += delegate(object sender, EventArgs e)
				{
					try
					{
						CForm frm = (CForm)this.FindForm();

						frm.ToolTip.Hide(this);
					}
					catch
					{ }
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
		#region właściwości

		/// <summary>
		/// Właściwość określa czy rozmiar kontrolki jest dopasowywany do zawartości, domyślnie <b>true</b>.
		/// </summary>
		[DefaultValue(true)]
		public new bool AutoSize
		{
			// DefaultValue(true) matches the value set in InitializeComponent, so the designer
			// writes AutoSize only when it is false.
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		#endregion
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
			this.components = new System.ComponentModel.Container();

			// domyślne dopasowywanie rozmiaru do zawartości zamiast proporcjonalnego przycinania zawartości
			// lub dopasowywania wielkości kontrolki do zawartości wyolrzona wielkościa kontrolki
			this.AutoSize = true;
		}

		#endregion
	}
}
