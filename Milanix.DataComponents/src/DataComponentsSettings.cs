/*
 * Holds the data components' settings: a user-facing application name, the main window, a Dbo
 * string, the default connection string and, through the one CurrentSettings instance, a
 * service-mode flag. Everything except the service-mode flag is static, so all callers share the
 * same values. The connection string starts unset, so it must be assigned before anything reads
 * it.
 */
using System;

namespace Milanix.DataComponents
{
    /// <summary>
    ///  Udostępnia zestaw procedur służących do ustawiania parametrów pracy
    /// modułu.
    /// </summary>
    public class DataComponentsSettings
    {
        private static System.Windows.Forms.Form applicationMainForm;
        /// <summary>
        /// Ustawienia bieżącej aplikacji.
        /// </summary>
        private static DataComponentsSettings currentSettings;
        private static string applicationFriendlyName;
        private bool serviceMode = false;

        /// <summary>
        /// Sets the starting state. Both trimmed strings start empty rather than null, there is no
        /// main form, and one shared settings instance is created. No connection string is set, so
        /// the DefaultConnectionString getter throws until one is assigned.
        /// </summary>
        static DataComponentsSettings()
        {
            dbo =
                applicationFriendlyName = string.Empty;

            applicationMainForm = null;

            currentSettings = new DataComponentsSettings();
            defaultConnectionString = null;
        }

        /// <summary>
        /// Zwraca string określający nazwę aplikacji z punktu widzenia użytkownika.
        /// </summary>
        public static string ApplicationFriendlyName
        {
            get { return applicationFriendlyName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    applicationFriendlyName = string.Empty;
                }
                else
                {
                    // Stored trimmed, so "  Orders " becomes "Orders". Null or empty input becomes
                    // an empty string, never null.
                    applicationFriendlyName = value.Trim();
                }
            }
        }

        /// <summary>
        /// Udostępnia okno głównego formularza aplikacji.
        /// </summary>
        public static System.Windows.Forms.Form ApplicationMainForm
        {
            get
            {
                // A closed main form would still be referenced here. A disposed or disposing form
                // is therefore reported as null, and callers need only a null check.
                if (applicationMainForm == null ||
                    applicationMainForm.IsDisposed ||
                    applicationMainForm.Disposing)
                {
                    return null;
                }
                else
                {
                    return applicationMainForm;
                }
            }
            set { applicationMainForm = value; }
        }

        public static DataComponentsSettings CurrentSettings { get { return currentSettings; } }

        private static string dbo;

        public static string Dbo
        {
            get { return dbo; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    dbo = value.Trim();
                }
                else
                {
                    dbo = string.Empty;
                }
            }
        }

        private static string defaultConnectionString;
        /// <summary>
        ///  pobiera lub ustawia ciąg używany przy nawiązywaniu połączenia z źródłem danych.
        /// </summary>
        /// <value>Ciąg połączenia.</value>
        public static string DefaultConnectionString
        {
            get
            {
                // An unset value raises InvalidOperationException instead of returning null. This
                // happens if code reads it before startup has assigned the connection string.
                if (!string.IsNullOrEmpty(defaultConnectionString))
                {
                    return defaultConnectionString;
                }
                else
                {
                    throw new InvalidOperationException("DefaultConnectionString");
                }
            }
            set
            {
                // The value cannot be cleared. Null or empty throws ArgumentNullException and
                // keeps the previous value.
                if (!string.IsNullOrEmpty(value))
                {
                    defaultConnectionString = value;
                }
                else
                {
                    throw new ArgumentNullException("DefaultConnectionString");
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Tworzy kopię ustawień.
        /// </summary>
        /// <returns>
        /// Operator rzutujący na obiekt klasy DataComponentsSettings
        /// </returns>
        public object Clone()
        {
            DataComponentsSettings result;

            result = new DataComponentsSettings();

            // Only serviceMode is copied because it is the sole instance field. The other settings
            // are static, so the copy shares them anyway.
            result.serviceMode = this.serviceMode;

            return result;
        }

        #endregion ICloneable Members

        /// <summary>
        /// Udostępnia lub ustala czy aplikacja pracuje w trybie serwisowym.
        /// </summary>
        public bool ServiceMode
        {
            get { return serviceMode; }
            set
            {
                serviceMode = value;
            }
        }
    }
}
