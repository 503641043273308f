namespace Milanix.CommonComponents.Forms
{
	/// <summary>
	/// Menu kontekstowe okien dokumentów - <a cref="CContextMenuStrip">CContextMenuStrip</a> pod inną nazwą.
	/// </summary>
	public class DContextMenuStrip : CContextMenuStrip
	{
		public DContextMenuStrip() : base() { }

		public DContextMenuStrip(System.ComponentModel.IContainer container) : base(container) { }
	}
}
