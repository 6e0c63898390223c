using System;
using System.Configuration;
using System.Windows.Forms;
using BibliotekaDataAccess;
using BusinessLayer;
using Npgsql;
using PririMex.Biblioteka;

namespace PririMex.Przyklad
{
    /// <summary>
    /// The host's part and no more: the reader found in the details panel goes to the notice panel,
    /// with the mail settings of the configuration file, and the reader's current loan goes to the
    /// prolong panel.
    /// </summary>
    public class OknoPrzykladu : Form
    {
        private readonly UCSzczegolyCzytelnik ucSzczegolyCzytelnik = new UCSzczegolyCzytelnik();
        private readonly UCProlonguj ucProlonguj = new UCProlonguj();
        private readonly UCPowiadomienia ucPowiadomienia = new UCPowiadomienia();
        private readonly DataAccess<NpgsqlConnection> dataAccess = new DataAccess<NpgsqlConnection>(Polaczenie.ConnectionString);

        public OknoPrzykladu()
        {
            this.Text = "Wypożyczalnia - przykład";
            this.AutoSize = true;
            var uklad = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            uklad.Controls.AddRange(new Control[] { this.ucSzczegolyCzytelnik, this.ucProlonguj, this.ucPowiadomienia });
            this.Controls.Add(uklad);
            this.ucSzczegolyCzytelnik.czytelnikSelected += new CzytelnikSelectedEventHandler(this.CzytelnikWybrany);
        }

        private void CzytelnikWybrany(object sender, MyEventArgs e)
        {
            var ustawienia = ConfigurationManager.AppSettings;
            this.ucPowiadomienia.Initialize(e.Id, ustawienia["eMailLogin"], ustawienia["eMailServer"], ustawienia["eMailPassword"],
                ustawienia["eMailEmail"], ustawienia["nazwaBiblioteki"]);
            BDataSet dataSet = e.Id.HasValue ? this.dataAccess.PobierzAktualneWypozyczeniaWgCzytelnikId(e.Id.Value) : null;
            if (dataSet == null || dataSet.T_wypozyczenia.Count == 0)
            {
                this.ucProlonguj.KsiazkaID = null;
                return;
            }
            this.ucProlonguj.KsiazkaID = dataSet.T_wypozyczenia[0].ksiazka_id;
            this.ucProlonguj.SetDataProlongaty(14);
        }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // As the .NET Framework does by default, an error in the window is shown and the program
            // goes on; Mono would end it.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Application.Run(new OknoPrzykladu());
        }
    }
}
