namespace PririMex.Biblioteka
{
    using System.Windows.Forms;
    using BibliotekaDataAccess;
    using BusinessLayer;
    using Npgsql;

    /// <summary>
    /// Base of the lending controls: they share one data layer, made from the connection setting
    /// of the data layer (the connection string "Biblioteka" of the host's configuration file).
    /// </summary>
    public class BaseUserControl : UserControl
    {
        protected static DataAccess<NpgsqlConnection> businessComponent = new DataAccess<NpgsqlConnection>(Polaczenie.ConnectionString);
    }
}
