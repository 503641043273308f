using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Okno edycji właściwości obiektu w siatce właściwości (PropertyGrid).
	/// </summary>
	public class CPropertysBrowser : CForm
	{
		private PropertyGrid propertyGrid;

		public CPropertysBrowser(object pObject) : base()
		{
			InitializeComponent();
			this.propertyGrid.SelectedObject = pObject;
		}

		private void InitializeComponent()
		{
			this.propertyGrid = new PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.TabIndex = 0;
			// 
			// CPropertysBrowser
			// 
			this.ClientSize = new System.Drawing.Size(420, 520);
			this.Controls.Add(this.propertyGrid);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "CPropertysBrowser";
			this.ResumeLayout(false);
		}
	}
}
