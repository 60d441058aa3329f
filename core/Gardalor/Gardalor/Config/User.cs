using System;

namespace Gardalor.Config
{
    /// <summary>A user of the system and the group that gives the user's rights.</summary>
    public class User
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public UserGroup Group { get; set; } = new UserGroup();

        /// <summary>MD5 of the password (MD5Helper.MD5HashWithCheckEmpty).</summary>
        public string PassHash { get; set; } = string.Empty;

        /// <summary>A user signed in through an outside directory rather than a password kept here.</summary>
        public bool IsExternal { get; set; }

        public string Comment { get; set; }

        public bool IsBlocked { get; set; }

        public DateTime CreationDateUtc { get; set; }

        /// <summary>The creation date as the current culture writes it.</summary>
        public string CreationDateUtcInCurrentCulture
        {
            get { return CreationDateUtc.ToString(System.Globalization.CultureInfo.CurrentCulture); }
        }

        /// <summary>The name shown for the user.</summary>
        public string DisplayName
        {
            get { return Name; }
        }

        /// <summary>A user that comes from the union of several systems; it can't be edited here.</summary>
        public bool IsUnionUser { get; set; }

        /// <summary>Takes every value of the other user, its id too.</summary>
        public void CopyWithId(User other)
        {
            Id = other.Id;
            Name = other.Name;
            Group = other.Group;
            PassHash = other.PassHash;
            IsExternal = other.IsExternal;
            Comment = other.Comment;
            IsBlocked = other.IsBlocked;
            CreationDateUtc = other.CreationDateUtc;
            IsUnionUser = other.IsUnionUser;
        }

        /// <summary>Keeps the hash of the password (MD5Helper.MD5HashWithCheckEmpty).</summary>
        public void ApplyPassword(string password)
        {
            PassHash = MD5Helper.MD5HashWithCheckEmpty(password);
        }

        /// <summary>The user's credentials as the client sends them (name and password hash).</summary>
        public AuthInfo GetAuthInfo()
        {
            return AuthInfo.CreateFromStrings(Name, PassHash);
        }
    }
}
