// Part of the FastReport stand-in (see Report.cs): the PDF export writes the report's title,
// column headers and rows as lines of text on A4 pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace FastReport.Export
{
	/// <summary>Eksport raportu do pliku.</summary>
	public abstract class ExportBase
	{
		public abstract void Export(Report pReport, List<string[]> pRows, string pFileName);
	}
}

namespace FastReport.Export.Pdf
{
	/// <summary>Eksport do PDF: tekst raportu na stronach A4 (Helvetica).</summary>
	public class PDFExport : FastReport.Export.ExportBase
	{
		private const int LinesPerPage = 60;

		public override void Export(Report pReport, List<string[]> pRows, string pFileName)
		{
			List<string> lines = new List<string> { pReport.Title, string.Join(" | ", pReport.Headers) };
			lines.AddRange(pRows.Select(r => string.Join(" | ", r)));
			List<List<string>> pages = new List<List<string>>();
			for (int i = 0; i < lines.Count; i += LinesPerPage)
				pages.Add(lines.Skip(i).Take(LinesPerPage).ToList());

			// Objects: 1 catalog, 2 pages, 3 font, then a page and its content stream for each page.
			List<string> objects = new List<string>
			{
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
			};
			for (int i = 0; i < pages.Count; i++)
			{
				StringBuilder content = new StringBuilder("BT /F1 9 Tf 12 TL 40 800 Td\n");
				foreach (string line in pages[i])
					content.Append("(" + Escape(line) + ") Tj T*\n");
				content.Append("ET");
				objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
				objects.Add("<< /Length " + Latin1.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
			}

			using (FileStream file = File.Create(pFileName))
			{
				List<long> offsets = new List<long>();
				Write(file, "%PDF-1.4\n");
				for (int i = 0; i < objects.Count; i++)
				{
					offsets.Add(file.Position);
					Write(file, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
				}
				long xref = file.Position;
				Write(file, "xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
				Write(file, "trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			}
		}

		private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

		private static void Write(Stream pStream, string pText)
		{
			byte[] bytes = Latin1.GetBytes(pText);
			pStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>Tekst dla łańcucha PDF: polskie litery bez ogonków, nawiasy i \ poprzedzone \.</summary>
		private static string Escape(string pText)
		{
			string plain = new string(pText.Normalize(NormalizationForm.FormD).Where(c => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark).ToArray());
			plain = plain.Replace('ł', 'l').Replace('Ł', 'L');
			return new string(plain.Select(c => c > 255 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
		}
	}
}
