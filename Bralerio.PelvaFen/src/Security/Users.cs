using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Security.Principal;
using Milanix.DataComponents.Sql;

namespace Bralerio.PelvaFen.Security
{
    /// <summary>
    /// Użytkownicy programu z tabeli users bazy otwartej aplikacji.
    /// </summary>
    public static class Users
    {
        /// <summary>
        /// Użytkownicy z tabeli users bazy otwartej aplikacji, czytani przy każdym odwołaniu.
        /// </summary>
        public static Collection<User> PelvaFenUsers
        {
            get
            {
                Collection<User> users = new Collection<User>();
                using (DataMainpulator dm = new DataMainpulator())
                using (SqlDataReader reader = dm.ExecuteReader("select id, name, fullname, grupa, windowsidentity from users"))
                {
                    while (reader.Read())
                    {
                        users.Add(new User(new Guid(reader.GetString(0).Trim()), reader.GetString(1).Trim(), reader.GetString(2),
                            new UserGroups[] { (UserGroups)Convert.ToInt32(reader.GetValue(3)) }, reader.GetString(4).Trim()));
                    }
                }
                return users;
            }
        }

        /// <summary>
        /// Użytkownik, którego WindowsIdentity to konto uruchamiające program, lub null.
        /// </summary>
        public static User AuthenticatedUser
        {
            get
            {
                string account = WindowsIdentity.GetCurrent().Name;
                foreach (User user in PelvaFenUsers)
                {
                    if (string.Equals(user.WindowsIdentity, account, StringComparison.OrdinalIgnoreCase))
                        return user;
                }
                return null;
            }
        }
    }
}
