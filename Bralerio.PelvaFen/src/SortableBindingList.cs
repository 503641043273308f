/*
 * Extends BindingList<T> with sorting on one property, reflection-based search, and two
 * independent text filters of the form [Property = value]. Filter rewrites this list in place and
 * keeps the full contents in a side list, which the ListChanged handler and RemoveItem keep in
 * step while a filter is active; clearing the filter puts those contents back. FiltrWidoku instead
 * fills a separate list, returned by Widok and AktualizujWidok, and leaves this list untouched.
 * Both filters parse the expression the same way and keep an item only when every parsed condition
 * matches it. Sorting reorders the backing List<T> and then raises a Reset notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;

namespace Bralerio.PelvaFen
{
    public class SortableBindingList<T> : BindingList<T>, IBindingListView
        where T : class
    {
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection = ListSortDirection.Ascending;
        /// <summary>
        /// Expression for the separate view list; changing it through FiltrWidoku rebuilds that
        /// list.
        /// </summary>
        private string _filtrWidoku = string.Empty;
        /// <summary>
        /// View list, created on first rebuild and then cleared and refilled, so callers holding it
        /// see later rebuilds.
        /// </summary>
        private SortableBindingList<T> _widok = null;
        /// <summary>
        /// Becomes true once ZastosujFiltr has run, even if it threw, and decides what
        /// ZawartoscNieFiltrowana returns.
        /// </summary>
        private bool _czyFiltrowanie = false;
        private string _filtr = string.Empty;
        /// <summary>
        /// Full contents saved while Filter is in effect; emptied again when the filter is cleared.
        /// </summary>
        private BindingList<T> _zawartoscNieFiltrowana = new BindingList<T>();

        public SortableBindingList()
            : base()
        {
            // Subscribes from the first constructor, so items added while a filter is active reach
            // the saved contents.
            this.ListChanged += GdyThisListChanged;
        }

        public SortableBindingList(IEnumerable<T> pKolekcja)
            : this()
        {
            // A null collection gives an empty list; items are added while no filter is set, so
            // the handler does nothing for them.
            if (pKolekcja != null)
            {
                foreach (T obj in pKolekcja)
                    base.Add(obj);
            }
        }

        /// <summary>
        /// Does nothing; AktualizujWidok detaches it before attaching it, so the view holds at most
        /// one subscription.
        /// </summary>
        private void DomyslnyWidokListChanged(object sender, ListChangedEventArgs e)
        {
        }

        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }

        protected override int FindCore(PropertyDescriptor prop, object key)
        {
            return FindCore(0, prop, key);
        }

        /// <summary>
        /// Matches with Equals on the boxed property value, so the key must have the property's
        /// exact type. For example, an int value 5 does not equal a decimal key 5m. A null key
        /// returns -1 without scanning, and an item whose value is null does not match. Returns
        /// the first hit at or after startIndex.
        /// </summary>
        protected int FindCore(int startIndex, PropertyDescriptor prop, object key)
        {
            // Values are read through the CLR property of T with the descriptor's name, not
            // through the descriptor itself.
            PropertyInfo propertyInfo = typeof(T).GetProperty(prop.Name);
            if (key != null)
            {
                T item;
                for (int i = startIndex; i < Count; i++)
                {
                    item = Items[i];
                    if (key.Equals(propertyInfo.GetValue(item, null))) return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The property name is matched ignoring case, and an unknown name returns -1; any
        /// startIndex of 0 or less searches from the start, so Find(-3, ...) scans from index 0.
        /// </summary>
        public int Find(int startIndex, string property, object key)
        {
            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties(typeof(T));
            PropertyDescriptor prop = properties.Find(property, true);
            if (null == prop) return -1;
            else
                if (startIndex <= 0) return FindCore(prop, key);
                else return FindCore(startIndex, prop, key);
        }

        protected override void ApplySortCore(PropertyDescriptor prop,
            ListSortDirection direction)
        {
            // Direction and property are stored first, because Compare reads these fields during
            // the sort.
            _sortProperty = prop;
            _sortDirection = direction;

            // BindingList's parameterless constructor stores items in a List<T>; with any other
            // store nothing is reordered and IsSorted stays false.
            List<T> list = Items as List<T>;
            if (list == null) return;

            // List.Sort is not stable, so items that compare equal may swap places.
            list.Sort(Compare);
            _isSorted = true;
            try
            {
                // Reset makes bound controls re-read the whole list; if a bound control was
                // already disposed the exception is traced, and the new order stays.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            catch (ObjectDisposedException ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Reverses the ascending result for a descending sort; comparing 3 with 5 gives a negative
        /// number ascending and a positive one descending.
        /// </summary>
        private int Compare(T lhs, T rhs)
        {
            var result = OnComparison(lhs, rhs);
            if (_sortDirection == ListSortDirection.Descending)
                result = -result;

            return result;
        }

        /// <summary>
        /// Checks run in this order: nulls, a left value that is IComparable, equal values, images,
        /// and finally text. A null value sorts before any non-null one, so when ascending, nulls
        /// come first.
        /// </summary>
        private int OnComparison(T lhs, T rhs)
        {
            object lhsValue = lhs == null ? null : _sortProperty.GetValue(lhs);
            object rhsValue = rhs == null ? null : _sortProperty.GetValue(rhs);

            IComparable lhsComparable = lhsValue as IComparable;

            if (lhsValue == null)
            {
                return (rhsValue == null) ? 0 : -1; //nulls are equal
            }

            if (rhsValue == null)
            {
                return 1; //first has value, second doesn't
            }

            else if (lhsComparable != null)
            {
                return lhsComparable.CompareTo(rhsValue);
            }

            else if (lhsValue.Equals(rhsValue))
            {
                return 0; //both are the same
            }

            else if (_sortProperty.PropertyType == typeof(Image))
            {
                Image f1 = lhsValue as Image;
                Image f2 = rhsValue as Image;

                if (f1.Tag is int && f2.Tag is int)
                {
                    int i1 = (int)f1.Tag;
                    int i2 = (int)f2.Tag;
                    return i1.CompareTo(i2);
                }
                else
                    return RozszerzeniaSrodowiska.Porownaj(f1, f2);
            }
            // Falls back to an ordinal comparison of the ToString texts, so "B" (code 66) sorts
            // before "a" (code 97).
            return string.Compare(lhsValue.ToString(), rhsValue.ToString(), StringComparison.Ordinal);
        }

        /// <summary>
        /// Only the sort state is reset; the items keep their sorted order.
        /// </summary>
        protected override void RemoveSortCore()
        {
            _isSorted = false;
            _sortDirection = ListSortDirection.Ascending;
            _sortProperty = null;
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        /// <summary>
        /// Sorting by several columns through IBindingListView is not offered: SortDescriptions
        /// returns null and ApplySort throws.
        /// </summary>
        public bool SupportsAdvancedSorting
        {
            get { return false; }
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get { return null; }
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Raised before the view list is rebuilt.
        /// </summary>
        public event EventHandler AktualizacjaWidoku;

        /// <summary>
        /// Raised after a rebuild that finished without an exception.
        /// </summary>
        public event EventHandler ZaktualizowanoWidok;

        /// <summary>
        /// Metoda wywołuje wszystkie zdarzenia (niejako pomocnicze): <see cref="AktualizacjaWidoku"/> i <see cref="ZaktualizowanoWidok"/>
        /// </summary>
        /// <returns>Widok po zfiltrowaniu (multiget platformy .NET)</returns>
        public SortableBindingList<T> AktualizujWidok()
        {
            if (AktualizacjaWidoku != null)
            {
                AktualizacjaWidoku(this, new EventArgs());
            }

            if (_widok == null)
            {
                // Created only once; later calls clear and refill the same instance.
                _widok = new SortableBindingList<T>();
            }
            else
            {
                _widok.Clear();
            }
            _widok.ListChanged -= DomyslnyWidokListChanged;
            _widok.ListChanged += DomyslnyWidokListChanged;
            // Notifications are off while filling and come back in finally with one ResetBindings,
            // even if parsing throws.
            _widok.RaiseListChangedEvents = false;

            try
            {
                if (!string.IsNullOrEmpty(_filtrWidoku))
                {
                    // Throws when no part of the text matches the Name = value pattern; one
                    // matching part anywhere in the text is enough to pass.
                    if (System.Text.RegularExpressions.Regex.Matches(
                        _filtrWidoku, @"[?[\w ]+]? ?[=] ?'?[\w|/: ]+'?", System.Text.RegularExpressions.RegexOptions.Singleline).Count == 0)
                    {
                        throw new ArgumentException("Filtr nie jest w postaciaci: [Wlasciwosc = wartosc][...");
                    }

                    // Cuts on commas and brackets, so "[Name = abc][Count = 5]" gives "Name = abc"
                    // and "Count = 5". A part that splits into other than two pieces on '=', such
                    // as "a=b=c", is skipped.
                    string[] filtry = _filtrWidoku.Split(new char[] { ',', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    List<ElementFiltrowania> zbiorFiltrów = new List<ElementFiltrowania>();
                    PropertyDescriptorCollection propDesc = TypeDescriptor.GetProperties(typeof(T));

                    foreach (string s in filtry)
                    {
                        string[] wlasciwoscWartosc = s.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (wlasciwoscWartosc.Length == 2)
                        {
                            //Sprawdzamy czy we właściwości znajduje się nazwa właściwości
                            PropertyDescriptor propertyDescriptor = propDesc[wlasciwoscWartosc[0].Trim()];

                            if (propertyDescriptor != null)
                            {
                                try
                                {
                                    //Konwertujmy Wartość właściwości na typ tej właściwości
                                    object o = Convert.ChangeType(wlasciwoscWartosc[1].Trim(), propertyDescriptor.PropertyType);

                                    zbiorFiltrów.Add(new ElementFiltrowania(propertyDescriptor, o));
                                }
                                catch
                                {
                                    throw new ArgumentException("Wartość: '" + wlasciwoscWartosc[1].Trim() + "', nie jest odpowiednia dla właściwości: '" + propertyDescriptor.Name + "'.");
                                }
                            }
                        }
                    }

                    // If no condition was parsed from a non-empty expression, nothing is added and
                    // the view stays empty.
                    if (zbiorFiltrów.Count > 0)
                    {
                        foreach (T x in this)
                        {
                            int ileSpelnionych = 0;

                            // A string condition counts when the value contains the text
                            // (case-sensitive), and an empty text never counts. Decimal, bool and
                            // int conditions count on equality. A condition on any other type
                            // never counts, so no item can pass it.
                            foreach (ElementFiltrowania filtr in zbiorFiltrów)
                            {
                                if (filtr.Wlasciwosc.PropertyType == typeof(string))
                                {
                                    string wlasciwosc = filtr.Wlasciwosc.GetValue(x) as string ?? string.Empty;
                                    string filtrWartoscWlasciwosci = filtr.Wartosc as string ?? string.Empty;
                                    if (!string.IsNullOrEmpty(filtrWartoscWlasciwosci) && wlasciwosc.Contains(filtrWartoscWlasciwosci))
                                    {
                                        ileSpelnionych++;
                                    }
                                }

                                if (filtr.Wlasciwosc.PropertyType == typeof(decimal))
                                {
                                    decimal wlasciwosc = (decimal)filtr.Wlasciwosc.GetValue(x);
                                    decimal filtrWartoscWlasciwosci = (decimal)filtr.Wartosc;
                                    if (filtrWartoscWlasciwosci == wlasciwosc)
                                    {
                                        ileSpelnionych++;
                                    }
                                }

                                if (filtr.Wlasciwosc.PropertyType == typeof(bool))
                                {
                                    bool wlasciwosc = (bool)filtr.Wlasciwosc.GetValue(x);
                                    bool filtrWartoscWlasciwosci = (bool)filtr.Wartosc;
                                    if (filtrWartoscWlasciwosci == wlasciwosc)
                                    {
                                        ileSpelnionych++;
                                    }
                                }

                                if (filtr.Wlasciwosc.PropertyType == typeof(int))
                                {
                                    int wlasciwosc = (int)filtr.Wlasciwosc.GetValue(x);
                                    int filtrWartoscWlasciwosci = (int)filtr.Wartosc;
                                    if (filtrWartoscWlasciwosci == wlasciwosc)
                                    {
                                        ileSpelnionych++;
                                    }
                                }
                            }

                            // An item is kept only if every condition counted; with two conditions
                            // and one match, 1 is not 2, so the item is left out.
                            if (ileSpelnionych == zbiorFiltrów.Count) _widok.Add(x);
                        }
                    }
                }
                else
                {
                    // With no expression, the view gets every item in the list's current order.
                    foreach (T x in this)
                    {
                        _widok.Add(x);
                    }
                }
            }
            finally
            {
                _widok.RaiseListChangedEvents = true;
                _widok.ResetBindings();
            }

            if (ZaktualizowanoWidok != null)
            {
                ZaktualizowanoWidok(this, new EventArgs());
            }

            // The instance stored in _widok is returned, the same one Widok gives.
            return _widok;
        }

        /// <summary>
        /// Opakowujemy oryginalna listę danych w listę tworząca widok po zfiltrowaniu danych rozpoznając wzorzec sterowania filtrem
        /// </summary>
        public SortableBindingList<T> Widok
        {
            get
            {
                // Builds the view on first access only; later reads return it as it is, without
                // filtering again, so changes to this list show only after AktualizujWidok runs.
                if (_widok == null)
                {
                    return AktualizujWidok();
                }
                else
                {
                    return _widok;
                }
            }
        }

        public string FiltrWidoku
        {
            get { return _filtrWidoku; }
            set
            {
                // Null counts as empty and outer spaces are cut, so setting the same text with
                // extra spaces does not rebuild. The new text is stored before the rebuild, so it
                // stays set even if parsing throws.
                value = (value ?? string.Empty).Trim();
                if (value != _filtrWidoku)
                {
                    _filtrWidoku = value;
                    AktualizujWidok();
                }
            }
        }

        /// <summary>
        /// While a filter is active, an item added to the list is added to the saved full contents
        /// too, so changing or removing the filter keeps it. Removals are taken in RemoveItem.
        /// </summary>
        private void GdyThisListChanged(object sender, ListChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_filtr))
                if (e.ListChangedType == ListChangedType.ItemAdded)
                    _zawartoscNieFiltrowana.Add(this[e.NewIndex]);
        }

        /// <summary>
        /// While a filter is active, a removed item leaves the saved full contents as well. The
        /// index in this filtered list is not its index there, so the item itself is removed.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            if (!string.IsNullOrEmpty(_filtr))
                _zawartoscNieFiltrowana.Remove(this[index]);
            base.RemoveItem(index);
        }

        public void RemoveFilter()
        {
            // The empty filter makes ZastosujFiltr put the saved full contents back.
            Filter = string.Empty;
        }

        public bool SupportsFiltering
        {
            get { return true; }
        }

        private void ZastosujFiltr()
        {
            // The flag is cleared while the filter runs and set again in finally, even after an
            // exception.
            _czyFiltrowanie = false;
            try
            {
                if (string.IsNullOrEmpty(_filtr))
                {
                    // Events stay off while the list is refilled; ResetBindings in finally sends
                    // one notification afterwards.
                    this.RaiseListChangedEvents = false;
                    try
                    {
                        if (_zawartoscNieFiltrowana.Count > 0)
                        {
                            // The saved items are copied and the saved list is emptied, so it is
                            // ready for the next filter. The restored order is the saved order, so
                            // a sort applied while filtering is lost.
                            BindingList<T> kopia = new BindingList<T>();

                            foreach (T item in _zawartoscNieFiltrowana)
                            {
                                kopia.Add(item);
                            }
                            _zawartoscNieFiltrowana.Clear();

                            Clear();
                            foreach (T item in kopia)
                            {
                                Add(item);
                            }
                        }
                    }
                    finally
                    {
                        this.RaiseListChangedEvents = true;
                        this.ResetBindings();
                    }
                }
                else
                {
                    if (System.Text.RegularExpressions.Regex.Matches(
                        _filtr, @"[?[\w ]+]? ?[=] ?'?[\w|/: ]+'?", System.Text.RegularExpressions.RegexOptions.Singleline).Count == 0)
                    {
                        throw new ArgumentException("Filtr nie jest w postaciaci: [Wlasciwosc = wartosc][...");
                    }
                    // Parsing follows the same rules as in AktualizujWidok, so the same expression
                    // gives the same conditions in both filters.
                    string[] filtry = _filtr.Split(new char[] { ',', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    List<ElementFiltrowania> zbiorFiltrów = new List<ElementFiltrowania>();
                    PropertyDescriptorCollection prop = TypeDescriptor.GetProperties(typeof(T));

                    foreach (string s in filtry)
                    {
                        string[] wlasciwoscWartosc = s.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                        if (wlasciwoscWartosc.Length == 2)
                        {
                            PropertyDescriptor propertyDescriptor = prop[wlasciwoscWartosc[0].Trim()];
                            if (propertyDescriptor != null)
                            {
                                try
                                {
                                    object o = Convert.ChangeType(wlasciwoscWartosc[1].Trim(), propertyDescriptor.PropertyType);

                                    zbiorFiltrów.Add(new ElementFiltrowania(propertyDescriptor, o));
                                }
                                catch
                                {
                                    throw new ArgumentException("Wartość: '" + wlasciwoscWartosc[1].Trim() + "', nie jest odpowiednia dla właściwości: '" + propertyDescriptor.Name + "'.");
                                }
                            }
                        }
                    }

                    // If no condition was parsed, the list and the saved contents are left
                    // unchanged.
                    if (zbiorFiltrów.Count > 0)
                    {
                        // With events off, Add raises no ItemAdded, so GdyThisListChanged does not
                        // append the refilled items to the saved contents a second time.
                        this.RaiseListChangedEvents = false;

                        // The full contents are saved only once, so moving from one filter to
                        // another filters all the items and not the result of the previous filter.
                        if (_zawartoscNieFiltrowana.Count == 0)
                        {
                            foreach (T x in this)
                            {
                                _zawartoscNieFiltrowana.Add(x);
                            }
                        }
                        try
                        {
                            // Clear goes through ClearItems and not RemoveItem, so the saved
                            // contents survive it.
                            Clear();

                            foreach (T x in _zawartoscNieFiltrowana)
                            {
                                int ileSpelnionych = 0;

                                foreach (ElementFiltrowania filtr in zbiorFiltrów)
                                {
                                    if (filtr.Wlasciwosc.PropertyType == typeof(string))
                                    {
                                        string wlasciwosc = filtr.Wlasciwosc.GetValue(x) as string ?? string.Empty;

                                        string filtrWartoscWlasciwosci = filtr.Wartosc as string ?? string.Empty;

                                        if (!string.IsNullOrEmpty(filtrWartoscWlasciwosci) && wlasciwosc.Contains(filtrWartoscWlasciwosci))
                                        {
                                            ileSpelnionych++;
                                        }
                                    }

                                    if (filtr.Wlasciwosc.PropertyType == typeof(decimal))
                                    {
                                        decimal wlasciwosc = (decimal)filtr.Wlasciwosc.GetValue(x);
                                        decimal filtrWartoscWlasciwosci = (decimal)filtr.Wartosc;
                                        if (filtrWartoscWlasciwosci == wlasciwosc)
                                        {
                                            ileSpelnionych++;
                                        }
                                    }

                                    if (filtr.Wlasciwosc.PropertyType == typeof(bool))
                                    {
                                        bool wlasciwosc = (bool)filtr.Wlasciwosc.GetValue(x);
                                        bool filtrWartoscWlasciwosci = (bool)filtr.Wartosc;
                                        if (filtrWartoscWlasciwosci == wlasciwosc)
                                        {
                                            ileSpelnionych++;
                                        }
                                    }

                                    if (filtr.Wlasciwosc.PropertyType == typeof(int))
                                    {
                                        int wlasciwosc = (int)filtr.Wlasciwosc.GetValue(x);
                                        int filtrWartoscWlasciwosci = (int)filtr.Wartosc;
                                        if (filtrWartoscWlasciwosci == wlasciwosc)
                                        {
                                            ileSpelnionych++;
                                        }
                                    }
                                }

                                if (ileSpelnionych == zbiorFiltrów.Count) this.Add(x);

                            }
                        }
                        finally
                        {
                            this.RaiseListChangedEvents = true;
                            this.ResetBindings();
                        }
                    }
                }
            }
            finally
            {
                _czyFiltrowanie = true;
            }
        }

        public string Filter
        {
            get { return _filtr; }
            set
            {
                // Same rule as FiltrWidoku: the text is trimmed, and the filter runs only when it
                // has changed.
                value = (value ?? string.Empty).Trim();
                if (value != _filtr)
                {
                    _filtr = value;
                    ZastosujFiltr();
                }
            }
        }
        public BindingList<T> ZawartoscNieFiltrowana
        {
            get
            {
                // Before the first filter change this gives the list itself. Afterwards it gives
                // the saved list, which is empty once the filter has been cleared.
                if (_czyFiltrowanie)
                {
                    return _zawartoscNieFiltrowana;
                }
                else
                {
                    return this;
                }
            }
        }
    }
}
