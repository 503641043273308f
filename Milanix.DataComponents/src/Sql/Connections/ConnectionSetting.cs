using Milanix.CommonComponents;
using System.Data.SqlClient;
using System.Text;
using System;
using System.IO;

namespace Milanix.DataComponents.Sql.Connections
{
    public class ConnectionSetting : ICloneable
    {
        private int connectTimeout = 15;
        private string dataSource = string.Empty;
        private bool encrypt = false;
        private string friendlyName = string.Empty;
        private Guid id = Guid.Empty;
        private string initialCatalog = string.Empty;
        private bool integratedSecurity = false;
        private string password = string.Empty;
        private string userID = string.Empty;

        public ConnectionSetting()
        {
            id = Guid.NewGuid();
        }

        #region ICloneable Members

        /// <summary>
        /// Tworzy kopię ustawień.
        /// </summary>
        /// <returns>
        /// Operator rzutujący na obiekt klasy SqlConnectionSetting.
        /// </returns>
        public object Clone()
        {
            ConnectionSetting result;

            result = new ConnectionSetting();

            result.connectTimeout = this.connectTimeout;
            result.dataSource = this.dataSource;
            result.encrypt = this.encrypt;
            result.friendlyName = this.friendlyName;
            // The copy keeps the same Id rather than the new Guid assigned in the constructor.
            result.id = this.id;
            result.initialCatalog = this.initialCatalog;
            result.integratedSecurity = this.integratedSecurity;
            result.password = this.password;
            result.userID = this.userID;
            
            return result;
        }

        #endregion

        #region Metody

        /// <summary>
        ///  Odczytuje ustawienia połączenia z pliku XML.
        /// </summary>
        /// <param name="pConnectionSetting">Docelowa instancja klasy SqlConnectionSetting.</param>
        /// <param name="pFileName">Nazwa pliku.</param>
        /// <exception cref="System.ArgumentException">Nie podano pFileName.</exception>
        /// <exception cref="System.IO.FileNotFoundException">Nie odnaleziono określonego pliku.</exception>
        public static bool FromXml(out ConnectionSetting pConnectionSetting, string pFileName)
        {
            if (String.IsNullOrEmpty(pFileName))
                throw new ArgumentException("Błędny argument metody.", "pFileName");

            if (!File.Exists(pFileName))
                throw new FileNotFoundException("Nie można odnaleźć pliku.", pFileName);

            // The out value comes from the serializer; the bool result reports whether reading
            // succeeded.
            return Serializers.DeserializeObject<ConnectionSetting>(out pConnectionSetting, 
                                                                    pFileName);
        }

        /// <summary>
        /// Zwraca string połączenia z wykorzystaniem aktualnie ustawionych właściwości.
        /// </summary>
        /// <returns>
        /// String określający źródło danych, na przykład: 
        /// Data Source=.;Initial Catalog=Baza;Password=sa;User ID=sa.
        /// </returns>
        public string GetConnectionString()
        {
            return this.GetConnectionString(false);
        }

        public string GetConnectionString(bool pHideSecuritySensitiveInfo)
        {
            SqlConnectionStringBuilder result;

            result = new SqlConnectionStringBuilder();

            result.ConnectTimeout = this.connectTimeout;
            result.DataSource = this.dataSource;
            result.InitialCatalog = this.initialCatalog;
            result.IntegratedSecurity = this.integratedSecurity;
            result.Password = this.password;
            result.UserID = this.userID;
            result.Encrypt = this.encrypt;

            if (pHideSecuritySensitiveInfo)
            {
                return HideSecuritySensitiveInfo(result.ToString());
            }
            else
            {
                return result.ToString();
            }
        }

        /// <summary>
        ///  Umożliwia maskowanie wrażliwych danych istotnych ze względu na bezpieczeństwo komunikatów.
        /// </summary>
        /// <param name="pConnectionString">Docelowy string połączenia.</param>
        /// <returns>Wyczyszczony string połączenia.</returns>
        /// <exception cref="T:System.ArgumentException">Nie podano pConnectionString.</exception>
        public static string HideSecuritySensitiveInfo(string pConnectionString)
        {
            if (String.IsNullOrEmpty(pConnectionString))
                throw new ArgumentException("Błędny string połączenia.", "pConnectionString");

            string[] parts;
            StringBuilder connectionStringBuffer;

            // Empty segments, such as one from a trailing semicolon, are dropped before the parts
            // are rebuilt.
            parts = pConnectionString.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            connectionStringBuffer = new StringBuilder();

            foreach(string part in parts)
            {
                // Any part whose text contains "password", in any case, is replaced with an empty
                // password key. Example: "User ID=sa;Password=x" gives "User ID=sa;password=".
                if (part.ToLower().IndexOf("password") >= 0)
                {
                    connectionStringBuffer.Append("password=;");
                }
                else
                {
                    connectionStringBuffer.Append(part + ";");
                }
            }

            // Removes the trailing separator added after the last part.
            if (connectionStringBuffer.ToString().EndsWith(";"))
            {
                connectionStringBuffer.Remove(connectionStringBuffer.Length - 1, 1);
            }

            return connectionStringBuffer.ToString();
        }

        /// <summary>
        /// Zwraca string reprezentujący wartość bieżącego obiektu DataComponents.Sql.ConnectionSetting.
        /// </summary>
        /// <returns>
        /// Zmienna typu string reprezentująca wartość bieżącego obiektu DataComponents.Sql.ConnectionSetting.
        /// </returns>
        public override string ToString()
        {
            // Returns the friendly name, which can be empty; this is the text shown when the
            // setting is listed.
            return friendlyName;
        }

        /// <summary>
        ///  Zapisuje ustawienia połączenia w pliku XML.
        /// </summary>
        /// <param name="pFileName">Nazwa pliku.</param>
        /// <returns></returns>
        public bool ToXml(string pFileName)
        {
            if (String.IsNullOrEmpty(pFileName))
                throw new ArgumentException("Błędny argument metody.", "pFileName");

            return Serializers.SerializeObject(this, pFileName);
        }
        #endregion

        #region Właściwości

        /// <summary>
        /// Udostępnia string połączenia stworzony na podstawie właściwości obiektu.
        /// </summary>
        /// <returns>
        /// String określający źródło danych, np.
        /// Data Source=.;Initial Catalog=Baza;Password=sa;User ID=sa.
        /// </returns>
        public string ConnectionString { get { return GetConnectionString(); } }

        /// <summary>
        /// Udostępnia interfejs mapujący właściwość ConnectionTimeout na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public int ConnectTimeout
        {
            get { return connectTimeout; }
            set { connectTimeout = value; }
        }

        /// <summary>
        /// Udostępnia interfejs mapujący właściwość Server na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public string DataSource
        {
            get { return dataSource; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    dataSource = value.Trim();
                }
                else
                {
                    dataSource = string.Empty;
                }
            }
        }

        /// <summary>
        /// Udostępnia interfejs mapujący właściwość Encrypt na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public bool Encrypt
        {
            get { return encrypt; }
            set { encrypt = value; }
        }

        /// <summary>
        ///  Udostępnia przyjazną nazwę połączenia.
        /// </summary>
        public string FriendlyName
        {
            get { return friendlyName; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    friendlyName = value.Trim();
                }
                else
                {
                    friendlyName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Udostępnia identyfikator ustawień połączenia.
        /// </summary>
        public Guid Id
        {
            get{return id;}
            set{ id = value;}
        }

        /// <summary>
        /// Udostępnia interfejs mapujący właściwość Database na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public string InitialCatalog
        {
            get { return initialCatalog; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    initialCatalog = value.Trim();
                }
                else
                {
                    initialCatalog = string.Empty;
                }
            }
        }

        /// <summary>
        ///  Udostępnia interfejs mapujący właściwość IntegratedSecurity na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public bool IntegratedSecurity
        {
            get { return integratedSecurity; }
            set{ integratedSecurity = value;}
        }

        /// <summary>
        /// Udostępnia interfejs mapujący właściwość Password na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public string Password
        {
            get { return password; }
            set 
            {
                // Passwords are trimmed, so leading or trailing spaces in a real password are
                // lost.
                if (!String.IsNullOrEmpty(value))
                {
                    password = value.Trim();
                }
                else
                {
                    password = string.Empty;
                }
            }
        }

        /// <summary>
        /// Udostępnia interfejs mapujący właściwość UserID na obiekt SqlConnectionStringBuilder.
        /// </summary>
        public string UserID
        {
            get { return userID; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    userID = value.Trim();
                }
                else
                {
                    userID = string.Empty;
                }
            }
        }

        #endregion
    }
}
