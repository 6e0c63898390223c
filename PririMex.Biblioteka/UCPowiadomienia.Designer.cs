namespace PririMex.Biblioteka
{
    partial class UCPowiadomienia
    {
        /// <summary>
        /// Kontener komponentów
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Zwalnia używane zasoby
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlWypozyczenia = new PureComponents.NicePanel.NicePanel();
            this.btnOdswiez = new System.Windows.Forms.Button();
            this.lblPodglad = new System.Windows.Forms.Label();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.txtTemat = new System.Windows.Forms.TextBox();
            this.lblTemat = new System.Windows.Forms.Label();
            this.btnWyslijEMail = new System.Windows.Forms.Button();
            this.btnPowrot = new System.Windows.Forms.Button();
            this.lblKomunikat = new System.Windows.Forms.Label();
            this.txtKomunikat = new System.Windows.Forms.RichTextBox();
            this.lblTyp = new System.Windows.Forms.Label();
            this.cbxTyp = new System.Windows.Forms.ComboBox();
            this.btnWybierz = new System.Windows.Forms.Button();
            this.txtEMail = new System.Windows.Forms.TextBox();
            this.lblEMail = new System.Windows.Forms.Label();
            this.pnlWypozyczenia.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWypozyczenia
            // 
            this.pnlWypozyczenia.BackColor = System.Drawing.Color.Transparent;
            this.pnlWypozyczenia.CollapseButton = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlWypozyczenia.ContainerImage = containerImage1;
            this.pnlWypozyczenia.ContextMenuButton = false;
            this.pnlWypozyczenia.Controls.Add(this.btnOdswiez);
            this.pnlWypozyczenia.Controls.Add(this.lblPodglad);
            this.pnlWypozyczenia.Controls.Add(this.webBrowser);
            this.pnlWypozyczenia.Controls.Add(this.txtTemat);
            this.pnlWypozyczenia.Controls.Add(this.lblTemat);
            this.pnlWypozyczenia.Controls.Add(this.btnWyslijEMail);
            this.pnlWypozyczenia.Controls.Add(this.btnPowrot);
            this.pnlWypozyczenia.Controls.Add(this.lblKomunikat);
            this.pnlWypozyczenia.Controls.Add(this.txtKomunikat);
            this.pnlWypozyczenia.Controls.Add(this.lblTyp);
            this.pnlWypozyczenia.Controls.Add(this.cbxTyp);
            this.pnlWypozyczenia.Controls.Add(this.btnWybierz);
            this.pnlWypozyczenia.Controls.Add(this.txtEMail);
            this.pnlWypozyczenia.Controls.Add(this.lblEMail);
            this.pnlWypozyczenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWypozyczenia.Enabled = false;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlWypozyczenia.FooterImage = headerImage1;
            this.pnlWypozyczenia.FooterText = "";
            this.pnlWypozyczenia.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Mail;
            headerImage2.Image = null;
            this.pnlWypozyczenia.HeaderImage = headerImage2;
            this.pnlWypozyczenia.HeaderText = "Powiadomienia czytelnika";
            this.pnlWypozyczenia.IsExpanded = true;
            this.pnlWypozyczenia.Location = new System.Drawing.Point(0, 0);
            this.pnlWypozyczenia.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.pnlWypozyczenia.Name = "pnlWypozyczenia";
            this.pnlWypozyczenia.OriginalFooterVisible = true;
            this.pnlWypozyczenia.OriginalHeight = 0;
            this.pnlWypozyczenia.Resizable = false;
            this.pnlWypozyczenia.Size = new System.Drawing.Size(520, 470);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(217, 232, 252);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Squared;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = 16;
            panelHeaderStyle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.HorizontalFading;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = 24;
            panelHeaderStyle2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlWypozyczenia.Style = panelStyle1;
            this.pnlWypozyczenia.TabIndex = 73;
            // 
            // btnOdswiez
            // 
            this.btnOdswiez.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOdswiez.Location = new System.Drawing.Point(15, 423);
            this.btnOdswiez.Name = "btnOdswiez";
            this.btnOdswiez.Size = new System.Drawing.Size(101, 23);
            this.btnOdswiez.TabIndex = 12;
            this.btnOdswiez.TabStop = false;
            this.btnOdswiez.Text = "Odśwież podgląd";
            this.btnOdswiez.UseVisualStyleBackColor = true;
            this.btnOdswiez.Click += new System.EventHandler(this.btnOdswiez_Click);
            // 
            // lblPodglad
            // 
            this.lblPodglad.AutoSize = true;
            this.lblPodglad.Location = new System.Drawing.Point(12, 219);
            this.lblPodglad.Name = "lblPodglad";
            this.lblPodglad.Size = new System.Drawing.Size(104, 13);
            this.lblPodglad.TabIndex = 11;
            this.lblPodglad.Text = "Podgląd wiadomości:";
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(15, 235);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(486, 182);
            this.webBrowser.TabIndex = 10;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // txtTemat
            // 
            this.txtTemat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTemat.Location = new System.Drawing.Point(121, 84);
            this.txtTemat.Name = "txtTemat";
            this.txtTemat.Size = new System.Drawing.Size(380, 20);
            this.txtTemat.TabIndex = 2;
            // 
            // lblTemat
            // 
            this.lblTemat.AutoSize = true;
            this.lblTemat.Location = new System.Drawing.Point(12, 87);
            this.lblTemat.Name = "lblTemat";
            this.lblTemat.Size = new System.Drawing.Size(95, 13);
            this.lblTemat.TabIndex = 9;
            this.lblTemat.Text = "Temat wiadomości:";
            // 
            // btnWyslijEMail
            // 
            this.btnWyslijEMail.Enabled = false;
            this.btnWyslijEMail.Location = new System.Drawing.Point(309, 423);
            this.btnWyslijEMail.Name = "btnWyslijEMail";
            this.btnWyslijEMail.Size = new System.Drawing.Size(109, 23);
            this.btnWyslijEMail.TabIndex = 4;
            this.btnWyslijEMail.Text = "Wyślij e-mail";
            this.btnWyslijEMail.UseVisualStyleBackColor = true;
            this.btnWyslijEMail.Click += new System.EventHandler(this.btnWyslijEMail_Click);
            // 
            // btnPowrot
            // 
            this.btnPowrot.Enabled = false;
            this.btnPowrot.Location = new System.Drawing.Point(426, 423);
            this.btnPowrot.Name = "btnPowrot";
            this.btnPowrot.Size = new System.Drawing.Size(75, 23);
            this.btnPowrot.TabIndex = 7;
            this.btnPowrot.TabStop = false;
            this.btnPowrot.Text = "Powrót";
            this.btnPowrot.UseVisualStyleBackColor = true;
            this.btnPowrot.Click += new System.EventHandler(this.btnPowrot_Click);
            // 
            // lblKomunikat
            // 
            this.lblKomunikat.AutoSize = true;
            this.lblKomunikat.Location = new System.Drawing.Point(12, 113);
            this.lblKomunikat.Name = "lblKomunikat";
            this.lblKomunikat.Size = new System.Drawing.Size(92, 13);
            this.lblKomunikat.TabIndex = 6;
            this.lblKomunikat.Text = "Treść wiadomości:";
            // 
            // txtKomunikat
            // 
            this.txtKomunikat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtKomunikat.Location = new System.Drawing.Point(121, 110);
            this.txtKomunikat.Name = "txtKomunikat";
            this.txtKomunikat.Size = new System.Drawing.Size(380, 103);
            this.txtKomunikat.TabIndex = 3;
            this.txtKomunikat.Text = "";
            // 
            // lblTyp
            // 
            this.lblTyp.AutoSize = true;
            this.lblTyp.Location = new System.Drawing.Point(12, 60);
            this.lblTyp.Name = "lblTyp";
            this.lblTyp.Size = new System.Drawing.Size(103, 13);
            this.lblTyp.TabIndex = 4;
            this.lblTyp.Text = "Typ powiadomienia:";
            // 
            // cbxTyp
            // 
            this.cbxTyp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbxTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTyp.FormattingEnabled = true;
            this.cbxTyp.Items.AddRange(new object[] {
            Properties.Resources.OddanieZaleglosci});
            this.cbxTyp.Location = new System.Drawing.Point(121, 57);
            this.cbxTyp.Name = "cbxTyp";
            this.cbxTyp.Size = new System.Drawing.Size(380, 21);
            this.cbxTyp.TabIndex = 1;
            this.cbxTyp.SelectedIndexChanged += new System.EventHandler(this.cbxTyp_SelectedIndexChanged);
            // 
            // btnWybierz
            // 
            this.btnWybierz.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnWybierz.Location = new System.Drawing.Point(426, 29);
            this.btnWybierz.Name = "btnWybierz";
            this.btnWybierz.Size = new System.Drawing.Size(75, 23);
            this.btnWybierz.TabIndex = 2;
            this.btnWybierz.TabStop = false;
            this.btnWybierz.Text = "Wybierz";
            this.btnWybierz.UseVisualStyleBackColor = true;
            // 
            // txtEMail
            // 
            this.txtEMail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEMail.Location = new System.Drawing.Point(121, 31);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.Size = new System.Drawing.Size(297, 20);
            this.txtEMail.TabIndex = 0;
            // 
            // lblEMail
            // 
            this.lblEMail.AutoSize = true;
            this.lblEMail.Location = new System.Drawing.Point(12, 34);
            this.lblEMail.Name = "lblEMail";
            this.lblEMail.Size = new System.Drawing.Size(61, 13);
            this.lblEMail.TabIndex = 0;
            this.lblEMail.Text = "Adres e-mail:";
            // 
            // UCPowiadomienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWypozyczenia);
            this.Name = "UCPowiadomienia";
            this.Size = new System.Drawing.Size(520, 470);
            this.pnlWypozyczenia.ResumeLayout(false);
            this.pnlWypozyczenia.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private PureComponents.NicePanel.NicePanel pnlWypozyczenia;
        private System.Windows.Forms.TextBox txtEMail;
        private System.Windows.Forms.Label lblEMail;
        private System.Windows.Forms.TextBox txtTemat;
        private System.Windows.Forms.Label lblTemat;
        private System.Windows.Forms.Button btnWyslijEMail;
        private System.Windows.Forms.Button btnPowrot;
        private System.Windows.Forms.Label lblKomunikat;
        private System.Windows.Forms.RichTextBox txtKomunikat;
        private System.Windows.Forms.Label lblTyp;
        private System.Windows.Forms.ComboBox cbxTyp;
        private System.Windows.Forms.Button btnWybierz;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Label lblPodglad;
        private System.Windows.Forms.Button btnOdswiez;
    }
}
