/*
 * Gives derived repositories an already opened SQL Server connection built from the connection
 * string passed in at construction; the caller owns each connection and must dispose it.
 */
using System.Data;
using System.Data.SqlClient;

namespace EVVEVAN.FV2016.Data.Welderio
{
    public abstract class DapperBaseRepository
    {
        private readonly string _connectionString;

        protected DapperBaseRepository(string connectionString)
        {
            _connectionString = connectionString;
        }

        protected IDbConnection GetConnection()
        {
            var connection = new SqlConnection(this._connectionString);
            connection.Open();
            return connection;
        }
    }
}
