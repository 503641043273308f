using System;
using System.ComponentModel;

namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// 2014.01.15<br/>
	/// Rozszerzona kontrolka typu <a cref="CMaskedTextBox">CMaskedTextBox</a> pozwalajaca obsługiwac pola z datami.
	/// </summary>
	public class CDateTextBox : CMaskedTextBox
	{
		/// <summary>
		/// DateTimeManipulator.Empty marks "no date" and is shown as empty text.
		/// </summary>
		private DateTime day = DateTimeManipulator.Empty;

		/// <summary>
		/// 2013.12.17<br/>
		/// Konstruktor domyślny.
		/// </summary>
		public CDateTextBox()
			: base()
		{
			// Digits with '/' literals. For example, 10 February 2005 is typed as 2005/02/10.
			base.Mask = "0000/00/00";

			//ustaw tryb wyświetlania masek na taki, który gwarantuje dobre wyświetlanie wartości i daty bez przesunięć
			this.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
		}

		/// <summary>
		/// 2013.12.17<br/>
		/// Właściwość zwraca datę wprowdzoną przez użytkownika do kontrolki.
		/// </summary>
		public DateTime Day
		{
			get { return day; }
			// The text shows the new day, so validation parses it back to the same day.
			set { day = value; this.Text = _Day; }
		}

		#region private

		/// <summary>
		/// 2013.12.17<br/>
		/// Właściwość służaca do łatwiejszej obsługi daty w warunkach bindowania.
		/// </summary>
		public string _Day
		{
			get
			{
				if (day == DateTimeManipulator.Empty)
				{
					return string.Empty;
				}
				else
				{
					return DateTimeManipulator.GetDateString(day, DateTimeFormat.Date);
				}
			}
			set
			{
				// konwersja do daty z zabezpieczeniem
				if (string.IsNullOrEmpty(value) || !DateTime.TryParse(value, out day))
				{
					// TryParse assigns day even when it fails, so the value is reset to Empty
					// explicitly. Parsing uses the current culture.
					day = DateTimeManipulator.Empty;
				}
			}
		}

		/// <summary>
		/// 2013.12.17<br/>
		/// Właściwość reprezentuje maskę edycyjną kontrolki, w tym przypadku "0000/00/00".<br/>
		/// 10 lutego 2005 = 2005/02/10 = "0000/00/00".<br/>
		/// </summary>
		[DefaultValue("0000/00/00")]
		public new string Mask
		{
			// Always reports the fixed mask. There is no setter, and base.Mask is set in the
			// constructor.
			get { return "0000/00/00"; }
		}

		/// <summary>
		/// 2014.01.15<br/>
		/// Właściwość pozwala na zablokowanie wprowadzania uszkodzonych danych do pola z datą.
		/// </summary>
		/// <param name="e">Parametry zdarzenia.</param>
		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			// The base call runs first, so Validating handlers still see the previous Day.
			base.OnValidating(e);

			// Parsing and then writing back normalizes the text. Unparsable input becomes empty,
			// and valid input is reformatted by GetDateString.
			_Day = this.Text;
			this.Text = _Day;
		}

		[DefaultValue(System.Windows.Forms.MaskFormat.IncludePromptAndLiterals)]
		public new System.Windows.Forms.MaskFormat TextMaskFormat
		{
			get
			{
				return base.TextMaskFormat;
			}
			set
			{
				base.TextMaskFormat = value;
			}
		}

		#endregion
	}
}
