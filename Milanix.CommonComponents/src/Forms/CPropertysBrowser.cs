/*
 * Shows the given object in a property grid that fills a resizable tool window, where its
 * properties can be edited.
 */
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Okno edycji właściwości obiektu w siatce właściwości (PropertyGrid).
	/// </summary>
	public class CPropertysBrowser : CForm
	{
		private PropertyGrid propertyGrid0;

		public CPropertysBrowser(object pObject) : base()
		{
			InitializeComponent();
			// This must come after InitializeComponent, which creates the grid.
			this.propertyGrid0.SelectedObject = pObject;
		}

		private void InitializeComponent()
		{
			this.propertyGrid0 = new PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid0
			// 
			this.propertyGrid0.Dock = DockStyle.Fill;
			this.propertyGrid0.Name = "propertyGrid0";
			this.propertyGrid0.TabIndex = 0;
			// 
			// CPropertysBrowser
			// 
			this.ClientSize = new System.Drawing.Size(420, 520);
			this.Controls.Add(this.propertyGrid0);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "CPropertysBrowser";
			this.ResumeLayout(false);
		}
	}
}
