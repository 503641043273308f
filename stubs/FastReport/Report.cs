// Stand-in for the FastReport report engine, which no package registry serves. It rebuilds no
// template language: a template here is a plain XML file
//   <Report Title="..." DataSource="name"><Column Name="COLUMN" Header="..."/>...</Report>
// and a report lays out the rows of the first table of the DataSet registered under DataSource,
// in the listed columns: in a preview window (Show) or in a PDF file (Export).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Export;

namespace FastReport
{
	/// <summary>Opis raportu.</summary>
	public class ReportInfo
	{
		public string Author { get; set; }
	}

	/// <summary>Raport: szablon, zarejestrowane dane, podgląd i eksport.</summary>
	public class Report : IDisposable
	{
		private readonly Dictionary<string, DataSet> data = new Dictionary<string, DataSet>(StringComparer.OrdinalIgnoreCase);
		private XElement template = new XElement("Report");
		private List<string[]> prepared;

		public ReportInfo ReportInfo { get; } = new ReportInfo();

		public string FileName { get; set; }

		public string Title => (string)this.template.Attribute("Title") ?? string.Empty;

		/// <summary>Nagłówki kolumn szablonu.</summary>
		public string[] Headers => this.template.Elements("Column").Select(c => (string)c.Attribute("Header") ?? (string)c.Attribute("Name")).ToArray();

		public void Load(string pFileName)
		{
			this.template = XElement.Load(pFileName);
			this.FileName = pFileName;
		}

		public void RegisterData(DataSet pData, string pName)
		{
			this.data[pName] = pData;
		}

		/// <summary>Wiersze raportu: wartości kolumn szablonu z pierwszej tabeli źródła danych.</summary>
		public List<string[]> Prepare()
		{
			string[] columns = this.template.Elements("Column").Select(c => (string)c.Attribute("Name")).ToArray();
			this.prepared = new List<string[]>();
			if (this.data.TryGetValue((string)this.template.Attribute("DataSource") ?? string.Empty, out DataSet source) && source.Tables.Count > 0)
			{
				DataTable table = source.Tables[0];
				foreach (DataRow row in table.Rows)
					this.prepared.Add(columns.Select(c => table.Columns.Contains(c) ? Convert.ToString(row[c]) : string.Empty).ToArray());
			}
			return this.prepared;
		}

		/// <summary>Podgląd raportu w oknie; pModal - czeka na zamknięcie okna.</summary>
		public void Show(bool pModal)
		{
			Form preview = new Form { Text = this.Title, Width = 900, Height = 600, StartPosition = FormStartPosition.CenterScreen };
			ListView rows = new ListView { Name = "rows", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			foreach (string header in this.Headers)
				rows.Columns.Add(header, 120);
			foreach (string[] row in this.Prepare())
				rows.Items.Add(new ListViewItem(row));
			preview.Controls.Add(rows);
			if (pModal)
			{
				preview.ShowDialog();
				preview.Dispose();
			}
			else
				preview.Show();
		}

		public void Export(ExportBase pExport, string pFileName)
		{
			pExport.Export(this, this.prepared ?? this.Prepare(), pFileName);
		}

		public void Dispose()
		{
		}
	}
}
