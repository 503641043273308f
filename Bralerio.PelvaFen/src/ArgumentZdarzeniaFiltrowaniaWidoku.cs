using System;

namespace Bralerio.PelvaFen
{
    /// <summary>
    /// Argumenty zdarzenia Filtrowania Widoku
    /// </summary>
    /// <typeparam name="T">Typ obiektu</typeparam>
    public sealed class ArgumentZdarzeniaFiltrowaniaWidoku<T> : EventArgs
    {
        #region Private fields

        /// <summary>
        /// Defaults to false, so a record stays visible unless an event handler sets CzyUkryc to
        /// true.
        /// </summary>
        private bool _czyUkryc = false;
        private T    _obiekt   = default(T);

        #endregion

        /// <summary>
        /// Tworzy nowy obiekt argumentów
        /// </summary>
        /// <param name="pObiekt">Obiekt definiujący filtr widoku</param>
        public ArgumentZdarzeniaFiltrowaniaWidoku(T pObiekt)
        {
            // The object is set only here; Obiekt has no setter, so handlers can read it but
            // cannot replace it.
            _obiekt = pObiekt;
        }

        #region Fields accessors
        
        /// <summary>
        /// Właściwość Czy Ukrył
        /// </summary>
        public bool CzyUkryc
        {
            get
            {
                return _czyUkryc;
            }
            // A handler sets this to true to hide the record held in Obiekt.
            set
            {
                _czyUkryc = value;
            }
        }

        /// <summary>
        /// Właściwość Obiekt
        /// </summary>
        public T Obiekt
        {
            get
            {
                return _obiekt;
            }
        }

        #endregion
    }
}
