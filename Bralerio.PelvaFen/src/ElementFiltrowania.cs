/*
 * Holds an immutable pairing of a property descriptor and a value, both fixed by the constructor
 * and exposed only through read-only getters.
 */
using System.ComponentModel;

namespace Bralerio.PelvaFen
{
    /// <summary>
    /// Jeden warunek filtru SortableBindingList: właściwość i wartość, której szuka.
    /// </summary>
    public sealed class ElementFiltrowania
    {
        private PropertyDescriptor wlasciwosc;
        private object wartosc;

        /// <summary>
        /// Neither argument is checked, so a null descriptor or null value is stored and returned
        /// as given.
        /// </summary>
        public ElementFiltrowania(PropertyDescriptor pWlasciwosc, object pWartosc)
        {
            this.wlasciwosc = pWlasciwosc;
            this.wartosc = pWartosc;
        }

        public PropertyDescriptor Wlasciwosc
        {
            get { return this.wlasciwosc; }
        }

        public object Wartosc
        {
            get { return this.wartosc; }
        }
    }
}
