/*
 * Builds and sends an email notice to one library reader about overdue loans. Initialize looks up
 * the reader through businessComponent, fills the address field and stores the mail server
 * settings and sender details. Picking the notice type writes an HTML body into txtKomunikat, sets
 * _stan and reloads the browser, whose Navigated handler (attached in OnLoad) renders that body as
 * a preview. The send button checks the three fields, wraps the body and sends it over SMTP. A
 * type can only be picked once Initialize has stored a reader ID, because building the body reads
 * _czytelnikID.Value.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using PririMex.EmailSupport;

namespace PririMex.Biblioteka
{
    /// <summary>
    /// Kontrolka powiadomien o istniejących zaległościach czytelników
    /// </summary>
    public partial class UCPowiadomienia : BaseUserControl
    {
        #region Private fields

        /// <summary>
        /// Set only after Initialize finds a matching reader record; PrepareZaleglosciHTML needs it
        /// to have a value.
        /// </summary>
        private int? _czytelnikID;
        private string _eMailLogin;
        private string _eMailPassword;
        private string _eMailServer;
        private string _czytelnikFullName;
        private string _senderEMail;
        private string _nazwaBiblioteki;

        #endregion Private fields

        #region Public & protected fields

        protected BDataSet _dataSet;
        /// <summary>
        /// Decides what webBrowser_Navigated renders; only Zaleglosci produces a preview, and every
        /// other value leaves the page blank.
        /// </summary>
        protected State _stan;

        protected enum State
        {
            Empty,
            Wypozyczenia,
            Zaleglosci,
            Nowosci,
            Komunikat,
        }

        #endregion Public & protected fields

		#region Public methods

        /// <summary>
		/// Konstruktor
		/// </summary>
        public UCPowiadomienia()
        {
            InitializeComponent();
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Resetting _stan to Empty before Refresh keeps later Navigated events from redrawing the
        /// old notice.
        /// </summary>
        private void btnPowrot_Click(object sender, EventArgs e)
        {
            txtTemat.Clear();
            txtKomunikat.Clear();
            _stan = State.Empty;
            webBrowser.Refresh();
            // Setting -1 raises SelectedIndexChanged, whose handler returns at once for a negative
            // index.
            cbxTyp.SelectedIndex = -1;
        }

        /// <summary>
        /// Obsługa zdarzenia wciśnięcia przycisku wysyłania informacji e-mail
        /// </summary>
        private void btnWyslijEMail_Click(object sender, EventArgs e)
        {
            // Fields are checked in screen order (address, subject, body) and only the first empty
            // one is reported; text made only of spaces passes.
            if (String.IsNullOrEmpty(txtEMail.Text))
            {
                MessageBox.Show(Properties.Resources.NieMoznaWyslacEMailNieWypelnionoPolaAdresDoEMaila,
                                 Properties.Resources.InformacjaNtw, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (String.IsNullOrEmpty(txtTemat.Text))
            {
                MessageBox.Show(Properties.Resources.NieMoznaWyslacEMailNieWypelnionoPolaTematEMaila,
                                 Properties.Resources.InformacjaNtw, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (String.IsNullOrEmpty(txtKomunikat.Text))
            {
                MessageBox.Show(Properties.Resources.NieMoznaWyslacEMailNieWypelnionoPolaTrescEMaila,
                                 Properties.Resources.InformacjaNtw, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            EmailMessage email = new EmailMessage();

            // The notice body is wrapped in one html/body pair; a full document from
            // PrepareZaleglosciHTML loses its own pair, so the greeting stays inside the body.
            email.Message = String.Format(@"<html><body>{0}<br />{1}</body></html>", txtKomunikat.Text.Replace("<html><body>", "").Replace("</body></html>", ""), Properties.Resources.Pzdr);
            email.RecipientAddress = txtEMail.Text;
            email.RecipientName = _czytelnikFullName;
            email.SenderAddress = _senderEMail;
            email.SenderName = _nazwaBiblioteki;
            email.Subject = txtTemat.Text;

            try
            {
                // Port 25 is fixed; the server, login and password are the values stored by
                // Initialize.
                email.Send(_eMailServer, 25, _eMailLogin, _eMailPassword);
                MessageBox.Show(Properties.Resources.EMailZostalWyslany, Properties.Resources.InformacjaNtw, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Exception exc)
            {
                // The exception message is appended straight after the resource text, so the user
                // sees the SMTP error itself.
                MessageBox.Show(Properties.Resources.NieUdaloSieWyslacEMaila + exc.Message,
                                Properties.Resources.BladNtw, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
		/// Inicjalizuje kontrolkę na potrzeby wysyłania informacji do czytelnika o aktualnych
		/// wypożyczeniach
		/// </summary>
		/// <param name="czytelnikID">id czytelnika</param>
        /// <param name="eMailLogin">konto podczas logowania do serwera pocztowego</param>
        /// <param name="eMailServer">adres serwera pocztowego</param>
        /// <param name="eMailPassword">hasło do logowania na serwer pocztowy</param>
        /// <param name="eMailEmail">adres e-mail nadawcy informacji</param>
        /// <param name="nazwaBiblioteki">nazwa wyświetlana jako nadawca e-mail dla informacji od biblioteki</param>
        public void Initialize(int? czytelnikID,
                               string eMailLogin, string eMailServer,
                               string eMailPassword, string eMailEmail,
                               string nazwaBiblioteki)
        {
            // A null ID only disables and clears the panel; the mail settings stored by an earlier
            // call are left as they were.
            if (czytelnikID == null)
            {
                pnlWypozyczenia.Enabled = false;
                ClearControls();
                return;
            }
            else
            {
                pnlWypozyczenia.Enabled = true;
            }
            // These buttons are enabled before the lookup, but if no record is found the whole
            // panel is disabled, so they cannot be clicked.
            btnPowrot.Enabled = true;
            btnWyslijEMail.Enabled = true;
            cbxTyp.Focus();

            _dataSet = new BDataSet();
            // The returned dataset replaces the empty one created above; only its T_czytelnicy
            // table is read here.
            _dataSet = businessComponent.PobierzCzytelnika(czytelnikID.Value, _dataSet);

            // A reader ID that matches no record disables and clears the panel as a null ID does,
            // so no notice goes out for an earlier reader.
            if (_dataSet.T_czytelnicy.Count == 0)
            {
                pnlWypozyczenia.Enabled = false;
                ClearControls();
                txtEMail.Focus();
                return;
            }
            else
            {
                // Only the first matching row is used for the address and the "first last" full
                // name.
                txtEMail.Text = _dataSet.T_czytelnicy[0].adres_email;
                _czytelnikFullName = _dataSet.T_czytelnicy[0].imie + " " + _dataSet.T_czytelnicy[0].nazwisko;
            }
            // Settings are stored only after a record was found, so a failed lookup leaves the
            // previous reader's values in place.
            _czytelnikID = czytelnikID;
            _eMailLogin = eMailLogin;
            _eMailServer = eMailServer;
            _eMailPassword = eMailPassword;
            _nazwaBiblioteki = nazwaBiblioteki;
            _senderEMail = eMailEmail;
        }

        /// <summary>
		/// Czyści zawartość kontrolek do wprowadzania powiadomień
		/// </summary>
		protected void ClearControls()
		{
            txtTemat.Clear();
            txtKomunikat.Clear();
            txtEMail.Clear();
            // Clearing the selection fires SelectedIndexChanged, which returns early, so no new
            // body is built.
            cbxTyp.SelectedIndex = -1;
            txtEMail.Focus();
            _stan = State.Empty;
            webBrowser.Refresh();
        }

        /// <summary>
        /// Przygotowuje tekst o zaległych wypożyczeniach w wersji HTML
        /// </summary>
        protected string PrepareZaleglosciHTML()
        {
            // Produces a complete html/body document; the send handler strips that outer pair
            // before wrapping the text again.
            StringBuilder rbHTML = new StringBuilder();
            rbHTML.Append(@"<html><body><p align=""center""><b>");
            rbHTML.Append(_nazwaBiblioteki);
            rbHTML.Append(@"</b><br /><b><br />INFORMACJA O ZALEGŁOŚCIACH W ODDAWANIU KSIĄŻEK</b><br /><br />");
            rbHTML.Append(_czytelnikFullName);
            rbHTML.Append(@"<table border=""0"" cellpadding=""0"" cellspacing=""0""><tr><td><p align=""left"">");
            // Today's date is printed as dd.MM.yyyy, e.g. 05.03.2024.
            rbHTML.Append(@"Zaległości w oddawaniu wypożyczonych pozycji na dzień &quot;" + DateTime.Today.ToString("dd.MM.yyyy") + @"&quot;.Po przekroczeniu w/w terminu zwrotu należy liczyć się z koniecznością:<br/> 
o zapłaty kary za zwłokę,<br/> 
o pokrycia kosztów upomnień,<br/> 
o wstrzymania wypożyczeń do czasu uiszczenia stosownych należności.<br/></p></td></tr></table><br/><b>");
            BDataSet bDataSet = new BDataSet();
            // Each call queries the business layer again, and both loads fill one BDataSet; only
            // its V_wypozyczenia table is read below.
            bDataSet = businessComponent.PobierzAktualneWypozyczeniaWgCzytelnikId(_czytelnikID.Value, bDataSet);
            bDataSet = businessComponent.PobierzHistorieCzytelnika(_czytelnikID.Value, bDataSet);
            rbHTML.Append(@"<table border=""0"" cellpadding=""0"" cellspacing=""0""><tr><td width=""600""><p align=""left""><u>");
            rbHTML.Append(String.Format(Properties.Resources.TytulyDoOddania));
            rbHTML.Append(@"</u></p></td></tr>");
            int i = 1;
            // Only rows whose jest_zaleglosc equals 1 are listed; with no such rows the table
            // holds just its heading row.
            foreach (BDataSet.V_wypozyczeniaRow wyp in bDataSet.V_wypozyczenia.Select(
                "jest_zaleglosc = 1"))
            {
                // Each overdue item ends with its running number, so two matching rows end in [1]
                // and [2].
                rbHTML.Append(String.Format(
                    @"<tr><td width=""600""><p align=""left"">{0}, {1} &quot;Data zwrotu:&nbsp;{2}&quot;&nbsp;[{3}]<br/></p></td></tr>",
                    wyp.autor, wyp.tytul,
                    wyp.przewidywana_data_zwrotu.ToString("dd.MM.yyyy"), i));
                i++;
            }
            rbHTML.Append(@"</table>");
            rbHTML.Append(@"</p><hr><p align=""center"">Wiadomość została wygenerowana na potrzeby systemu e-Biblioteka - Dla Książnicy Przykładowej (www.ksiaznica.example), <a href=""http://www.pracownia.example"">Pracowni Przykładowej</a> - <a href=""http://www.instytut.example"">Instytutu Wzorcowego</a> - <a href=""http://www.akademia.example"">Akademii Testowej</a> - 2009 &copy;</p></body></html>");

            return rbHTML.ToString();
        }

        /// <summary>
        /// Zdarzenie zmiany wybranej opcji powiadomienia
        /// </summary>
        private void cbxTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxTyp.SelectedIndex < 0)
                return;

            // The combo holds a single resource string, so this comparison matches the only item
            // in the list.
            if (cbxTyp.SelectedItem.Equals(Properties.Resources.OddanieZaleglosci))
            {
                // The library name and resource text are joined with no separator, so any spacing
                // has to come from the resource.
                txtTemat.Text = _nazwaBiblioteki + Properties.Resources.InformacjaOZaleglosciach;
                txtKomunikat.Text = PrepareZaleglosciHTML();
                // _stan must be set before Navigate, because the Navigated handler reads it to
                // decide what to render.
                _stan = State.Zaleglosci;
                webBrowser.Navigate("about:blank");
                // Gives the preview a white background.
                webBrowser.Document.BackColor = Color.White;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Attached at load time, so navigations before the control loads render nothing.
            webBrowser.Navigated +=
                new WebBrowserNavigatedEventHandler(webBrowser_Navigated);
        }

        /// <summary>
        /// Zdarzenie przeglądarki HTML
        /// </summary>
        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            switch (_stan)
            {
                case State.Empty:
                    break;
                case State.Wypozyczenia:
                    break;
                case State.Zaleglosci:
                    // An emptied text box falls back to a freshly built body; otherwise the text
                    // the user has edited is shown.
                    if (String.IsNullOrEmpty(txtKomunikat.Text))
                    {
                        webBrowser.Document.Body.InnerHtml = PrepareZaleglosciHTML();
                    }
                    else
                    {
                        webBrowser.Document.Body.InnerHtml = txtKomunikat.Text;
                    }
                    break;
                default:
                    break;
            }
        }

        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Navigating to about:blank fires Navigated again, which is how edits in the text box
            // reach the preview; Refresh raises no Navigated event.
            webBrowser.Navigate("about:blank");
        }

        #endregion Private methods
    }
}
