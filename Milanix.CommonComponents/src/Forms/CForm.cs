using System.ComponentModel;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Formularz bazowy: udostępnia kontrolkom C* wspólny ErrorProvider i ToolTip, którymi pokazują
	/// błędy (SetError) i podpowiedzi (SetTip). Domyślnie jest oknem dialogowym bez ikony i bez
	/// przycisku na pasku zadań.
	/// </summary>
	public class CForm : System.Windows.Forms.Form
	{
		private ErrorProvider errorProvider;
		private ToolTip toolTip;
		private IContainer components = null;

		public CForm() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Dostawca błędów wspólny dla kontrolek formularza.
		/// </summary>
		[Browsable(false)]
		public ErrorProvider ErrorProvider
		{
			get { return this.errorProvider; }
		}

		/// <summary>
		/// Podpowiedź wspólna dla kontrolek formularza.
		/// </summary>
		[Browsable(false)]
		public ToolTip ToolTip
		{
			get { return this.toolTip; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.errorProvider = new ErrorProvider(this.components);
			this.toolTip = new ToolTip(this.components);
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// toolTip
			// 
			this.toolTip.IsBalloon = true;
			// 
			// CForm
			// 
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Icon = Properties.Resources.Main;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
