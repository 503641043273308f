using System;
using System.Collections;
using System.Windows.Forms;

namespace Milanix.DataComponents
{
	/// <summary>
	/// Form that shows a collection in a DataGridView or an object in a PropertyGrid.
	/// </summary>
	public class FBrowse : Milanix.CommonComponents.Forms.CForm
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FBrowse()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public FBrowse(object pDataSource)
		{
			InitializeComponent();

			// With a null source no control is added and the form stays empty.
			if (pDataSource != null)
			{				
				// Any ICollection goes to the grid; every other object is shown in a property
				// sheet. The grid takes only lists, so a collection that is not one (a hashtable,
				// a queue) is copied into a list first.
				if (pDataSource is ICollection)
				{
					System.Windows.Forms.DataGridView lTable = new System.Windows.Forms.DataGridView();
					this.Controls.Add(lTable);
					lTable.Dock = DockStyle.Fill;
					lTable.DataSource = pDataSource is IList ? pDataSource : new ArrayList((ICollection)pDataSource);
				}
				else
				{
					PropertyGrid lProperties = new PropertyGrid();
					this.Controls.Add(lProperties);
					lProperties.Dock = DockStyle.Fill;
					lProperties.SelectedObject = pDataSource;
				}				
			}
		}

		/// <summary>
		/// Browse.
		/// </summary>
		public static void Browse (object pDataSource)
		{
			FBrowse lForm = new FBrowse (pDataSource);
			lForm.ShowIcon = true;
			lForm.ShowInTaskbar = true;
			lForm.StartPosition = FormStartPosition.CenterScreen;
			
			if (pDataSource != null)
				lForm.Text = pDataSource.ToString();

			try
			{
				lForm.ShowDialog();
			}
			catch (Exception ex)
			{
				// Errors raised while the dialog is open are reported here and not passed to the
				// caller.
				Milanix.CommonComponents.ExceptionHandler.Handle (ex);
			}
			finally
			{
				// A modal form is not disposed when it closes, so it is released here, also after
				// a handled error.
				lForm.Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FBrowse
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(494, 454);
			this.MaximizeBox = true;
			this.MaximumSize = new System.Drawing.Size(0, 0);
			this.Name = "FBrowse";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
