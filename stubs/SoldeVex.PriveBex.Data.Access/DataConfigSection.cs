// Stand-in for the maker's data-access library: the configuration section TMToPY reads.
using System.Configuration;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// The "SolreraDataAccess" section: which database to reach and how, from the section's
    /// attributes.
    /// </summary>
    public class DataConfigSection : ConfigurationSection
    {
        /// <summary>
        /// The database kind; DbAccess serves "PostgreSQL" alone.
        /// </summary>
        [ConfigurationProperty("databaseType")]
        public string DatabaseType
        {
            get { return (string)this["databaseType"]; }
        }

        /// <summary>
        /// The host the database runs on.
        /// </summary>
        [ConfigurationProperty("server")]
        public string Server
        {
            get { return (string)this["server"]; }
        }

        /// <summary>
        /// The database name.
        /// </summary>
        [ConfigurationProperty("database")]
        public string Database
        {
            get { return (string)this["database"]; }
        }

        /// <summary>
        /// The login role.
        /// </summary>
        [ConfigurationProperty("user")]
        public string User
        {
            get { return (string)this["user"]; }
        }

        /// <summary>
        /// The login role's password.
        /// </summary>
        [ConfigurationProperty("password")]
        public string Password
        {
            get { return (string)this["password"]; }
        }
    }
}
