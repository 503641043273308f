using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Date picker that uses yyyy-MM-dd by default and shows errors and tips through the CForm it
	/// sits on.
	/// </summary>
	public class CDateTimePicker: System.Windows.Forms.DateTimePicker
	{
		#region zmienne prywatne

		private string toolTipTitle = "";
		private string toolTipText = "";
		private ToolTipIcon toolTipIcon = ToolTipIcon.Info;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region constructors

		public CDateTimePicker():base()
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
			if (string.IsNullOrEmpty(pTitle))
				throw new ArgumentNullException("pTitle");
			if (string.IsNullOrEmpty(pText))
				throw new ArgumentNullException("pText");

			this.toolTipTitle = pTitle.Trim();
			this.toolTipText = pText.Trim();
			this.toolTipIcon = pIcon;

			// Handlers are attached only if the control is already on a CForm. Repeated calls
			// stack more handlers, each reading the latest text.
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

				// This subscribes to the form found at call time. Errors are ignored, for example
				// when the control has left the form.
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
		/// DefaultValue matches InitializeComponent, so the designer writes this property only when
		/// it differs.
		/// </summary>
		[DefaultValue("yyyy-MM-dd")]
		public new string CustomFormat
		{
			get { return base.CustomFormat; }
			set { base.CustomFormat = value; }
		}

		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// Must match the Size set in InitializeComponent for the designer to treat 80 x 20
				// as the default.
				return new System.Drawing.Size(80, 20);
			}
		}

		/// <summary>
		/// Pobiera lub ustawia format wyświetlania daty. Wartość domyślna to <b>DateTimePickerFormat.Custom</b>.
		/// </summary>
		[DefaultValue(DateTimePickerFormat.Custom)]
		public new DateTimePickerFormat Format
		{
			get { return base.Format; }
			// CustomFormat is applied only while Format is Custom, so changing this default hides
			// the yyyy-MM-dd format.
			set { base.Format = value; }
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
			// 
			// CDateTimePicker
			// 
			this.SuspendLayout();
			this.CustomFormat = "yyyy-MM-dd";
			this.Format = DateTimePickerFormat.Custom;
			this.Size = new System.Drawing.Size(80, 20);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
