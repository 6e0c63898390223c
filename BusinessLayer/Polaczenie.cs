using System.Configuration;

namespace BibliotekaDataAccess
{
    /// <summary>
    /// The connection setting of the table adapters: the connection string named "Biblioteka" in
    /// the configuration file of the program that uses the data layer.
    /// </summary>
    public static class Polaczenie
    {
        public static string ConnectionString
        {
            get
            {
                ConnectionStringSettings ustawienie = ConfigurationManager.ConnectionStrings["Biblioteka"];
                return ustawienie == null ? null : ustawienie.ConnectionString;
            }
        }
    }
}
