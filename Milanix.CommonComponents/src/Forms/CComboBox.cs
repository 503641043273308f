using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Combo box that is a drop-down list by default, where arrow keys can be turned off, and that
	/// shows errors and tips through the CForm it sits on.
	/// </summary>
	public class CComboBox: System.Windows.Forms.ComboBox
	{
		#region zmienne prywatne

		// 2018.06.11 nowa właściwość
		private bool allowArrowSelect = false;

		private string toolTipTitle = "";
		private string toolTipText = "";
		private ToolTipIcon toolTipIcon = ToolTipIcon.Info;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region constructors

		public CComboBox():base()
		{
			InitializeComponent();
		}

		#endregion
		#region metody publiczne

		// 2018.06.11 nowe zdarzenie
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The base call runs first, so KeyDown subscribers still see Up and Down before the
			// key is marked handled.
			base.OnKeyDown(e);

			// jeżeli podano, że strzałki mogą zmieniać wartość, system domyślny
			if (this.allowArrowSelect)
			{
				// nic dodatkowego nie robimy
			}
			// w przeciwnym razie zaprzecz domyślnej obsłudze klawiszy oraz wyślij info do przerwania przetwarzania
			else
			{
				// obsluga klawisza Up
				if (e.KeyCode == Keys.Up)
				    e.Handled = true;

				//obsłużenie klawisza Down
				if (e.KeyCode == Keys.Down)
				    e.Handled = true;
			}
		}

		/// <summary>
		/// Metoda umozliwia wyswietlenie podpowiedzi dla danego komponentu w oknie "chamorobota".
		/// </summary>
		/// <param name="pText">Tekst wyswietlany w podpowiedzi.</param>
		public void SetError(string pText)
		{
			// FindForm is null until the control is on a form, so an error set earlier is ignored.
			if(this.FindForm() is CForm)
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
			this.SetTip( pTitle, pText, ToolTipIcon.Info );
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

			// Handlers are attached only if the control is already on a CForm. Repeated calls
			// stack more handlers, each reading the latest text.
			if( this.FindForm() is CForm)
			{
				this.Enter += 
					delegate(object sender, EventArgs e)
						{
							CForm frm = (CForm)this.FindForm();

							frm.ToolTip.ToolTipIcon = this.toolTipIcon;
							frm.ToolTip.ToolTipTitle = this.toolTipTitle;
							// The Width, Height offset puts the tip at the control's lower-right
							// corner.
							frm.ToolTip.Show(this.toolTipText, this, this.Width, this.Height);

							// 2013.01.16 Zdublowana instrukcja, bez tego w przypadku uzywania dwoch podpowiedzi
							// jedna nie zapali sie za pierwszym razem (musze najechac, ktoras nei wyswietli, dopiero
							// potem 2 i potem normalnie).
							frm.ToolTip.Show(this.toolTipText, this, this.Width, this.Height);
						};

				// This subscribes to the form found at call time. Errors are ignored, for example
				// when FindForm now returns null.
				this.FindForm().Move +=
					delegate(object sender, EventArgs e)
						{
							try
							{
								CForm frm = (CForm)this.FindForm();

								frm.ToolTip.Hide(this);
							}
							catch
							{}
						};

				this.Leave += 
					delegate(object sender, EventArgs e)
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

		// 2018.06.11 nowa właściwość
		[System.ComponentModel.DefaultValue(false)]
		public bool AllowArrowSelect
		{
			// When false, only the Up and Down keys are blocked. The drop-down list can still
			// change the selection.
			get { return allowArrowSelect; }
			set { this.allowArrowSelect = value; }
		}

		/// <summary>
		/// DefaultValue matches InitializeComponent, so by default free text cannot be typed and
		/// the designer writes this property only when it differs.
		/// </summary>
		[DefaultValue(ComboBoxStyle.DropDownList)]
		public new ComboBoxStyle DropDownStyle
		{
			get { return base.DropDownStyle; }
			set { base.DropDownStyle = value; }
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
			// CComboBox
			// 
			DropDownStyle = ComboBoxStyle.DropDownList;
			this.ResumeLayout( false );
		}
		#endregion
	}
}
