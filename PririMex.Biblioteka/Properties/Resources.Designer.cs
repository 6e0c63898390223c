namespace PririMex.Biblioteka.Properties
{
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the strings of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PririMex.Biblioteka.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string BladNtw
        {
            get { return ResourceManager.GetString("BladNtw"); }
        }

        internal static string EMailZostalWyslany
        {
            get { return ResourceManager.GetString("EMailZostalWyslany"); }
        }

        internal static string InformacjaNtw
        {
            get { return ResourceManager.GetString("InformacjaNtw"); }
        }

        internal static string NieMoznaWyslacEMailNieWypelnionoPolaAdresDoEMaila
        {
            get { return ResourceManager.GetString("NieMoznaWyslacEMailNieWypelnionoPolaAdresDoEMaila"); }
        }

        internal static string NieMoznaWyslacEMailNieWypelnionoPolaTematEMaila
        {
            get { return ResourceManager.GetString("NieMoznaWyslacEMailNieWypelnionoPolaTematEMaila"); }
        }

        internal static string NieMoznaWyslacEMailNieWypelnionoPolaTrescEMaila
        {
            get { return ResourceManager.GetString("NieMoznaWyslacEMailNieWypelnionoPolaTrescEMaila"); }
        }

        internal static string NieUdaloSieWyslacEMaila
        {
            get { return ResourceManager.GetString("NieUdaloSieWyslacEMaila"); }
        }

        internal static string OddanieZaleglosci
        {
            get { return ResourceManager.GetString("OddanieZaleglosci"); }
        }

        internal static string Pzdr
        {
            get { return ResourceManager.GetString("Pzdr"); }
        }

        internal static string InformacjaOZaleglosciach
        {
            get { return ResourceManager.GetString("InformacjaOZaleglosciach"); }
        }

        internal static string TytulyDoOddania
        {
            get { return ResourceManager.GetString("TytulyDoOddania"); }
        }
    }
}
