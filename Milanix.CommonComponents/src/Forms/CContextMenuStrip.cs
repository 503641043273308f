using System.ComponentModel;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// 2012.09.27<br/>
	/// Klasa reprezentuje rozszerzoną wersję standardowej kontrolki <a cref="System.Windows.Forms.ContextMenuStrip">ContextMenuStrip</a>. 
	/// </summary>
	public class CContextMenuStrip : System.Windows.Forms.ContextMenuStrip
	{
		/// <summary>
		/// Holds components owned by this menu. It is disposed before the base menu.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region constructor & destructor

		/// <summary>
		/// Konstruktor domyślny.
		/// </summary>
		public CContextMenuStrip()
            : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Konstruktor dodający nowy obiekt do wskazanego pojemnika.
		/// </summary>
		/// <param name="container">Pojemnik, do którego zostanie dodany nowy obiekt.</param>
		public CContextMenuStrip(System.ComponentModel.IContainer container)
            : base()
		{
			// Registering with the container lets the menu be disposed together with it. A null
			// container throws a NullReferenceException here.
			container.Add(this);
			InitializeComponent();
		}

		#endregion
		#region metody protected

		/// <summary>
		/// Metoda służy do zwalniania zasobów.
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
		#region metody prywatne Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
