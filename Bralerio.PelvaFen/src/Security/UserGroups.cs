using System;

namespace Bralerio.PelvaFen.Security
{
    /// <summary>
    /// Enum zawierający wszystkie grupy użytkowników przypisane do aplikacji.
    /// Dwie super grupy tj PowerUser i Admin oraz zwykłych użytkowników (User)
    /// </summary>
    public enum UserGroups
    {
        /// <summary>
        /// Admin is 0, so an unassigned UserGroups value equals Admin, not User.
        /// </summary>
        Admin,
        PowerUser,
        User
    }
}
