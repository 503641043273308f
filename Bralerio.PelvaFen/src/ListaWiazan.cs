namespace Bralerio.PelvaFen
{
    /// <summary>
    /// Lista wiązań (do powiązania z kontrolkami) - <a cref="SortableBindingList{T}">SortableBindingList</a> pod polską nazwą.
    /// </summary>
    public class ListaWiazan<T> : SortableBindingList<T>
        where T : class
    {
    }
}
