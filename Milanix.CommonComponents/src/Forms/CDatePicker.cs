using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Klasa reprezentująca kontrolkę wykonaną jako spersonalizowana wersja <see cref="System.Windows.Forms.MaskedTextBox"/>, służącą do obsługi dat.
	/// </summary>
	public class CDatePicker : CMaskedTextBox
	{
		#region pola prywatne
		
		/// <summary>
		/// DateTimeManipulator.Empty marks "no date". Whenever date equals it, the text is shown
		/// empty.
		/// </summary>
		private DateTime date = DateTimeManipulator.Empty;
		private bool selectOnEntry = true;
		private System.ComponentModel.IContainer components = null;

		#endregion
		#region constructors

		/// <summary>
		/// Konstruktor domyślny.
		/// </summary>
		public CDatePicker()
			: base()
		{
			// The components container is created first. The mask and format are set after it.
			InitializeComponent();

			// ustaw maskę edycji na ISO 8601 (P-format)
			this.Mask = "0000-00-00";

			// ustaw typ weryfikacji na datę
			this.ValidatingType = typeof(DateTime);

			// ustaw tryb wyświetlania masek na taki, który gwarantuje dobre wyświetlanie wartości i daty bez przesunięć
			base.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
		}

		#endregion
		#region metody protected

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (this.selectOnEntry)
			{
				// Selecting on both Enter and GotFocus applies the selection whichever of the two
				// events arrives last.
				this.SelectAll();
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (this.selectOnEntry)
			{
				this.SelectAll();
			}
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			// ValidateText returns null for text that does not parse. That null and any time part
			// both reduce to a plain date, with Empty used for null.
			DateTime parsedDate = ((DateTime?)this.ValidateText() ?? DateTimeManipulator.Empty).Date;

			// Dates earlier than Empty are clamped to Empty and the text cleared, so date never
			// drops below Empty.
			if (parsedDate < DateTimeManipulator.Empty.Date)
			{
				this.date = DateTimeManipulator.Empty.Date;
				this.Text = string.Empty;
			}
			else
				if (parsedDate == DateTimeManipulator.Empty.Date)
				{
					this.date = parsedDate;
					this.Text = string.Empty;
				}
				else
				{
					this.date = parsedDate;
				}

			// sprawdź czy kontrolka posiada bindowanie do właściwości Date
			foreach (Binding bnd in this.DataBindings)
			{
				// A binding on Date is written to its source before base.OnValidating raises
				// Validating. The property name is compared case-sensitively.
				if (bnd != null && bnd.PropertyName == "Date")
				{
					bnd.WriteValue();
				}
			}

			base.OnValidating(e);
		}

		#endregion
		#region właściwości

		/// <summary>
		/// Właściwość pozwala na ustawienie daty rozliczeniowej wyświetlanej w kontrolce. Typ zwracanej wartości jest taki sam jak dla właściwości <b>Value</b>. Właściwość jest przydatna przy wiązaniu danych, ponieważ Microsoft nie wykonał standardowej kontrolki <see cref="System.Windows.Forms.MonthCalendar"/> do wykorzystania w module <see cref="System.Windows.Forms.DataGridView">DataGridView</see>.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return this.date.Date;
			}
			set
			{
				// zapewnij odpowiednio sformatowaną wartość wczytanej daty
				value = value.Date;

				if (value < DateTimeManipulator.Empty.Date)
				{
					this.date = DateTimeManipulator.Empty.Date;
					this.Text = string.Empty;
				}
				else
					if (value == DateTimeManipulator.Empty.Date)
					{
						this.date = value;
						this.Text = string.Empty;
					}
					else
					{
						this.date = value;
						// Month and day are padded to two digits. For example, 10 February 2005
						// gives "2005-02-10", which fits the mask.
						this.Text = this.date.Year.ToString() + '-' + this.date.Month.ToString().PadLeft(2, '0') + '-' + this.date.Day.ToString().PadLeft(2, '0');
					}
			}
		}

		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// Default width 69 and height 20, used when no size is set.
				return new System.Drawing.Size(69, 20);
			}
		}

		/// <summary>
		/// Właściwość reprezentuje maskę edycyjną kontrolki, domyślnie "0000-00-00".
		/// 
		/// Maska edycyjna akceptuje tylko wejściowe znaki cyfrowe (ISO 8601, P-format).
		/// </summary>
		[DefaultValue("0000-00-00")]
		public new string Mask
		{
			get
			{
				return base.Mask;
			}
			// The setter is private, so the mask set in the constructor cannot be changed from
			// outside.
			private set
			{
				base.Mask = value;
			}
		}

		/// <summary>
		/// Właściwość określa czy tekst w kontrolce ma być automatycznie zaznaczony podczas wejścia kursorem myszy w kontrolkę.
		/// </summary>
		public bool SelectOnEntry
		{
			get { return this.selectOnEntry; }
			set { this.selectOnEntry = value; }
		}

		/// <summary>
		/// Właściwość definiuje tryb wyświetlania masek, domyślne IncludePromptAndLiterals.
		/// 
		/// Właściwość nie pozwala na modyfikację. Właściwość jest przysłonięta po to, aby pokazać, że nie powinno się na nią wpływać.
		/// </summary>
		[DefaultValue(MaskFormat.IncludePromptAndLiterals)]
		public new MaskFormat TextMaskFormat
		{
			// Read-only. The value is fixed by the constructor, which sets base.TextMaskFormat.
			get
			{
				return base.TextMaskFormat;
			}
		}
		#endregion
		#region prywatne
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
