/*
 * Supplies one process-wide SQL Server connection string that any code can reassign.
 */
namespace Solletor.Shared
{
    public static class SolletorConfig
    {
        /// <summary>
        /// Uses Windows integrated authentication, so no credentials are stored here.
        /// </summary>
        public static string ConnectionString = @"Data Source=localhost\SQLEXPRESS;Initial Catalog=Solletor;Integrated Security=True";
    }

}
