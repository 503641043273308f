/*
 * Represents an application user with a fixed id, login name, full name and group list, plus two
 * strings that can be changed later. Each shorter constructor forwards to the five-argument one,
 * which checks and normalizes the values before storing them. Admin status is not stored
 * separately; it is read from the group list on each call.
 */
using System;
using System.Collections.ObjectModel;


namespace Bralerio.PelvaFen.Security
{
    public class User
    {
        /// <summary>
        /// Constructors without a group list give the user only UserGroups.User, and those without
        /// a Windows identity pass an empty string, so such a user is never an admin.
        /// </summary>
        public User(Guid pId, string pName)
            : this(pId, pName, string.Empty, new UserGroups[] { UserGroups.User }, string.Empty)
        {
        }

        public User(Guid pId, string pName, string pFullName)
            : this(pId, pName, pFullName, new UserGroups[] { UserGroups.User }, string.Empty)
        {
        }

        public User(Guid pId, string pName, string pFullName, string pWindowsIdentity)
            : this(pId, pName, pFullName, new UserGroups[] { UserGroups.User }, pWindowsIdentity)
        {
        }

        public User(Guid pId, string pName, string pFullName, UserGroups[] pGroups)
            : this(pId, pName, pFullName, pGroups, string.Empty)
        {
        }

        public User(Guid pId, string pName, string pFullName, UserGroups[] pGroups, string pWindowsIdentity)
        {
            // The id must not be an empty Guid and the name must have text; the Windows identity
            // and the group array must not be null but may be empty.
            if (pId == Guid.Empty) throw new ArgumentException("pId");
            if (string.IsNullOrEmpty(pName)) throw new ArgumentException("pName");
            if (pWindowsIdentity == null) throw new ArgumentException("pWindowsIdentity");
            if (pGroups == null) throw new ArgumentNullException("pGroups");

            id = pId;
            name = pName;

            // A missing full name becomes empty; otherwise outer spaces are cut, so " Full Name "
            // is stored as "Full Name".
            if (string.IsNullOrEmpty(pFullName))
            {
                fullName = string.Empty;
            }
            else
            {
                fullName = pFullName.Trim();
            }

            // The array is copied into a new collection, so later changes to the caller's array
            // don't reach the user; duplicate groups are kept.
            groups = new Collection<UserGroups>();
            foreach (UserGroups group in pGroups)
            {
                groups.Add(group);
            }

            windowsIdentity = pWindowsIdentity;
        }

        private string fullName = string.Empty;
        private Collection<UserGroups> groups = null;
        private Guid id = Guid.Empty;
        private string name = string.Empty;
        private string pass = string.Empty;
        private string windowsIdentity = string.Empty;

        public override string ToString()
        {
            // The full name may be empty, so a user built without one shows as blank text.
            return fullName;
        }

        public string FullName
        {
            get { return fullName; }
        }

        public Collection<UserGroups> Groups
        {
            // Returns the stored collection itself, so adding or removing UserGroups.Admin through
            // it changes IsAdmin.
            get { return groups; }
        }

        public Guid Id
        {
            get { return id; }
        }

        public bool IsAdmin
        {
            get
            {
                if (Groups.IndexOf(UserGroups.Admin) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public string Name
        {
            get { return name; }
        }

        public string Pass
        {
            get { return pass; }
            set
            {
                // Null or empty becomes empty and other values are trimmed, so " abc " is stored
                // as "abc".
                if (string.IsNullOrEmpty(value))
                {
                    pass = string.Empty;
                }
                else
                {
                    pass = value.Trim();
                }
            }
        }

        public string WindowsIdentity
        {
            get { return windowsIdentity; }
            set
            {
                // Same rule as Pass: null gives empty, and any other value is trimmed.
                if (string.IsNullOrEmpty(value))
                {
                    windowsIdentity = string.Empty;
                }
                else
                {
                    windowsIdentity = value.Trim();
                }
            }
        }
    }
}
