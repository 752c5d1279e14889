// Stand-in for the maker's data-access library: the database handle TMToPY creates and rolls back
// in its catch blocks. Nothing here begins a transaction.

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// A database handle, as DatabaseFactory.Create returns it.
    /// </summary>
    public interface IDatabase
    {
    }

    /// <summary>
    /// The database handle, whose Database is the instance a caller rolls back.
    /// </summary>
    public class DatabaseBase : IDatabase
    {
        /// <summary>
        /// The instance that transactions would run on.
        /// </summary>
        public DbInstance Database { get; } = new DbInstance();
    }

    /// <summary>
    /// One database instance.
    /// </summary>
    public class DbInstance
    {
        /// <summary>
        /// Undoes the open transaction. Nothing begins one, so there is nothing to undo and it does
        /// not throw.
        /// </summary>
        public void RollBackTransaction()
        {
        }
    }

    /// <summary>
    /// Creates database handles.
    /// </summary>
    public static class DatabaseFactory
    {
        /// <summary>
        /// Returns a new handle.
        /// </summary>
        public static IDatabase Create()
        {
            return new DatabaseBase();
        }
    }
}
