/*
 * A Windows Forms user control that looks up one library reader, shows that reader's details,
 * counts their current loans and flags whether any loan is overdue. A search starts in one of two
 * ways: pressing Enter or the search button searches by the number typed in txtNrCzytelnika, and
 * setting CzytelnikID searches by id. Both paths go through SzukajCzytelnika, which fills the
 * shared _bDataSet and raises czytelnikSelected. The reader labels are data-bound to that
 * dataset's T_czytelnicy table in the Load handler. The clear button empties the dataset and the
 * box and raises the event with a null id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BibliotekaDataAccess;
using PureComponents.NicePanel;

namespace PririMex.Biblioteka
{
    public class UCSzczegolyCzytelnik : BaseUserControl
    {

        //Control overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region " Windows Form Designer generated code "

        public UCSzczegolyCzytelnik() : base()
        {
            InitializeComponent();
        }

        //Required by the Windows Form Designer
        private IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        internal Label lblFee;
        internal Label lblActiveLoans;
        internal Label lblID;
        internal Label lblLastName;
        internal Label lblFirstName;
        internal Label lblCity;
        internal Label lblEmail;
        internal Label lblNrIndeksu;
        internal Label lblDataUrodzenia;
        internal Label lblTel;
        internal Label lblKlasa;
        internal Label lblGodzinyWolontariatu;
        internal Label lbl;
        internal Label lbl2;
        internal Label lbl3;
        internal Label lbl4;
        internal Label lbl5;
        internal Label lbl6;
        internal Label lbl7;
        internal Label lbl8;
        internal Label lbl9;
        internal Label lbl10;
        internal Label lbl11;
        internal Label lbl12;
        internal Button btnSzukaj;
        internal Label lblIDCzytelnika;
        internal TextBox txtNrCzytelnika;
        internal Button btnUsunFiltry;
        private NicePanel szczegolyCzytelnikaPanel;

        private void InitializeComponent()
        {
            PureComponents.NicePanel.ContainerImage ContainerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage HeaderImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage HeaderImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle PanelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle ContainerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle PanelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle PanelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.lblFee = new System.Windows.Forms.Label();
            this.lblActiveLoans = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblNrIndeksu = new System.Windows.Forms.Label();
            this.lblDataUrodzenia = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.lblKlasa = new System.Windows.Forms.Label();
            this.lblGodzinyWolontariatu = new System.Windows.Forms.Label();
            this.lbl = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl5 = new System.Windows.Forms.Label();
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl7 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.lbl9 = new System.Windows.Forms.Label();
            this.lbl10 = new System.Windows.Forms.Label();
            this.lbl11 = new System.Windows.Forms.Label();
            this.lbl12 = new System.Windows.Forms.Label();
            this.btnSzukaj = new System.Windows.Forms.Button();
            this.lblIDCzytelnika = new System.Windows.Forms.Label();
            this.txtNrCzytelnika = new System.Windows.Forms.TextBox();
            this.btnUsunFiltry = new System.Windows.Forms.Button();
            this.szczegolyCzytelnikaPanel = new PureComponents.NicePanel.NicePanel();

            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).SuspendLayout();
            this.SuspendLayout();

            this.lblFee.AutoSize = true;
            this.lblFee.Location = new System.Drawing.Point(185, 279);
            this.lblFee.Name = StringLookup.ah(-991801684);
            this.lblFee.Size = new System.Drawing.Size(22, 13);
            this.lblFee.TabIndex = 58;
            this.lblFee.Text = StringLookup.ah(-991801693);

            this.lblActiveLoans.AutoSize = true;
            this.lblActiveLoans.Location = new System.Drawing.Point(185, 259);
            this.lblActiveLoans.Name = StringLookup.ah(-991801641);
            this.lblActiveLoans.Size = new System.Drawing.Size(22, 13);
            this.lblActiveLoans.TabIndex = 57;
            this.lblActiveLoans.Text = StringLookup.ah(-991801693);

            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(106, 159);
            this.lblID.Name = StringLookup.ah(-991801601);
            this.lblID.Size = new System.Drawing.Size(101, 13);
            this.lblID.TabIndex = 56;
            this.lblID.Text = StringLookup.ah(-991801620);

            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(106, 239);
            this.lblLastName.Name = StringLookup.ah(-991802089);
            this.lblLastName.Size = new System.Drawing.Size(101, 13);
            this.lblLastName.TabIndex = 55;
            this.lblLastName.Text = StringLookup.ah(-991801620);

            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(106, 219);
            this.lblFirstName.Name = StringLookup.ah(-991802107);
            this.lblFirstName.Size = new System.Drawing.Size(101, 13);
            this.lblFirstName.TabIndex = 54;
            this.lblFirstName.Text = StringLookup.ah(-991801620);

            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(106, 79);
            this.lblCity.Name = StringLookup.ah(-991801515);
            this.lblCity.Size = new System.Drawing.Size(101, 13);
            this.lblCity.TabIndex = 53;
            this.lblCity.Text = StringLookup.ah(-991801620);

            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(106, 99);
            this.lblEmail.Name = StringLookup.ah(-991801477);
            this.lblEmail.Size = new System.Drawing.Size(101, 13);
            this.lblEmail.TabIndex = 52;
            this.lblEmail.Text = StringLookup.ah(-991801620);

            this.lblNrIndeksu.AutoSize = true;
            this.lblNrIndeksu.Location = new System.Drawing.Point(106, 119);
            this.lblNrIndeksu.Name = StringLookup.ah(-991802054);
            this.lblNrIndeksu.Size = new System.Drawing.Size(101, 13);
            this.lblNrIndeksu.TabIndex = 51;
            this.lblNrIndeksu.Text = StringLookup.ah(-991801620);

            this.lblDataUrodzenia.AutoSize = true;
            this.lblDataUrodzenia.Location = new System.Drawing.Point(106, 179);
            this.lblDataUrodzenia.Name = StringLookup.ah(-991802073);
            this.lblDataUrodzenia.Size = new System.Drawing.Size(101, 13);
            this.lblDataUrodzenia.TabIndex = 50;
            this.lblDataUrodzenia.Text = StringLookup.ah(-991801620);

            this.lblTel.AutoSize = true;
            this.lblTel.Location = new System.Drawing.Point(106, 139);
            this.lblTel.Name = StringLookup.ah(-991802036);
            this.lblTel.Size = new System.Drawing.Size(101, 13);
            this.lblTel.TabIndex = 49;
            this.lblTel.Text = StringLookup.ah(-991801620);

            this.lblKlasa.AutoSize = true;
            this.lblKlasa.Location = new System.Drawing.Point(106, 199);
            this.lblKlasa.Name = StringLookup.ah(-991801990);
            this.lblKlasa.Size = new System.Drawing.Size(101, 13);
            this.lblKlasa.TabIndex = 48;
            this.lblKlasa.Text = StringLookup.ah(-991801620);

            this.lblGodzinyWolontariatu.AutoSize = true;
            this.lblGodzinyWolontariatu.Location = new System.Drawing.Point(106, 59);
            this.lblGodzinyWolontariatu.Name = StringLookup.ah(-991801544);
            this.lblGodzinyWolontariatu.Size = new System.Drawing.Size(101, 13);
            this.lblGodzinyWolontariatu.TabIndex = 47;
            this.lblGodzinyWolontariatu.Text = StringLookup.ah(-991801620);

            this.lbl.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl.Location = new System.Drawing.Point(3, 279);
            this.lbl.Name = StringLookup.ah(-991802001);
            this.lbl.Size = new System.Drawing.Size(176, 13);
            this.lbl.TabIndex = 46;
            this.lbl.Text = StringLookup.ah(-991801955);
            this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl2.BackColor = System.Drawing.Color.Transparent;
            this.lbl2.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl2.Location = new System.Drawing.Point(3, 199);
            this.lbl2.Name = StringLookup.ah(-991801950);
            this.lbl2.Size = new System.Drawing.Size(100, 13);
            this.lbl2.TabIndex = 45;
            this.lbl2.Text = StringLookup.ah(-991801904);
            this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl3.BackColor = System.Drawing.Color.Transparent;
            this.lbl3.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl3.Location = new System.Drawing.Point(3, 219);
            this.lbl3.Name = StringLookup.ah(-991801915);
            this.lbl3.Size = new System.Drawing.Size(100, 13);
            this.lbl3.TabIndex = 44;
            this.lbl3.Text = StringLookup.ah(-991801861);
            this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl4.BackColor = System.Drawing.Color.Transparent;
            this.lbl4.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl4.Location = new System.Drawing.Point(3, 239);
            this.lbl4.Name = StringLookup.ah(-991801873);
            this.lbl4.Size = new System.Drawing.Size(100, 13);
            this.lbl4.TabIndex = 43;
            this.lbl4.Text = StringLookup.ah(-991802339);
            this.lbl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl5.BackColor = System.Drawing.Color.Transparent;
            this.lbl5.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl5.Location = new System.Drawing.Point(3, 259);
            this.lbl5.Name = StringLookup.ah(-991802350);
            this.lbl5.Size = new System.Drawing.Size(176, 13);
            this.lbl5.TabIndex = 42;
            this.lbl5.Text = StringLookup.ah(-991802368);
            this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl6.BackColor = System.Drawing.Color.Transparent;
            this.lbl6.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl6.Location = new System.Drawing.Point(3, 179);
            this.lbl6.Name = StringLookup.ah(-991802293);
            this.lbl6.Size = new System.Drawing.Size(100, 13);
            this.lbl6.TabIndex = 41;
            this.lbl6.Text = StringLookup.ah(-991802247);
            this.lbl6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl7.BackColor = System.Drawing.Color.Transparent;
            this.lbl7.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl7.Location = new System.Drawing.Point(3, 159);
            this.lbl7.Name = StringLookup.ah(-991802266);
            this.lbl7.Size = new System.Drawing.Size(100, 13);
            this.lbl7.TabIndex = 40;
            this.lbl7.Text = StringLookup.ah(-991802220);
            this.lbl7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl8.BackColor = System.Drawing.Color.Transparent;
            this.lbl8.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl8.Location = new System.Drawing.Point(3, 139);
            this.lbl8.Name = StringLookup.ah(-991802232);
            this.lbl8.Size = new System.Drawing.Size(100, 13);
            this.lbl8.TabIndex = 39;
            this.lbl8.Text = StringLookup.ah(-991802188);
            this.lbl8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl9.BackColor = System.Drawing.Color.Transparent;
            this.lbl9.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl9.Location = new System.Drawing.Point(3, 119);
            this.lbl9.Name = StringLookup.ah(-991802197);
            this.lbl9.Size = new System.Drawing.Size(100, 13);
            this.lbl9.TabIndex = 38;
            this.lbl9.Text = StringLookup.ah(-991802151);
            this.lbl9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl10.BackColor = System.Drawing.Color.Transparent;
            this.lbl10.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl10.Location = new System.Drawing.Point(3, 99);
            this.lbl10.Name = StringLookup.ah(-991802170);
            this.lbl10.Size = new System.Drawing.Size(100, 13);
            this.lbl10.TabIndex = 37;
            this.lbl10.Text = StringLookup.ah(-991801153);
            this.lbl10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl11.BackColor = System.Drawing.Color.Transparent;
            this.lbl11.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl11.Location = new System.Drawing.Point(3, 79);
            this.lbl11.Name = StringLookup.ah(-991802124);
            this.lbl11.Size = new System.Drawing.Size(100, 13);
            this.lbl11.TabIndex = 36;
            this.lbl11.Text = StringLookup.ah(-991801189);
            this.lbl11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.lbl12.BackColor = System.Drawing.Color.Transparent;
            this.lbl12.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lbl12.Location = new System.Drawing.Point(3, 59);
            this.lbl12.Name = StringLookup.ah(-991801434);
            this.lbl12.Size = new System.Drawing.Size(100, 13);
            this.lbl12.TabIndex = 35;
            this.lbl12.Text = StringLookup.ah(-991801217);
            this.lbl12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.btnSzukaj.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSzukaj.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSzukaj.Location = new System.Drawing.Point(170, 28);
            this.btnSzukaj.Name = StringLookup.ah(-991802134);
            this.btnSzukaj.Size = new System.Drawing.Size(37, 23);
            this.btnSzukaj.TabIndex = 1;
            this.btnSzukaj.Text = StringLookup.ah(-991799788);
            this.btnSzukaj.UseVisualStyleBackColor = false;
            this.btnSzukaj.Click += new System.EventHandler(this.btnSzukaj_Click);

            this.lblIDCzytelnika.BackColor = System.Drawing.Color.Transparent;
            this.lblIDCzytelnika.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblIDCzytelnika.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.lblIDCzytelnika.Location = new System.Drawing.Point(3, 26);
            this.lblIDCzytelnika.Name = StringLookup.ah(-991801590);
            this.lblIDCzytelnika.Size = new System.Drawing.Size(76, 26);
            this.lblIDCzytelnika.TabIndex = 31;
            this.lblIDCzytelnika.Text = StringLookup.ah(-991802619);
            this.lblIDCzytelnika.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtNrCzytelnika.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtNrCzytelnika.BackColor = System.Drawing.Color.White;
            this.txtNrCzytelnika.Location = new System.Drawing.Point(85, 30);
            this.txtNrCzytelnika.Name = StringLookup.ah(-991802579);
            this.txtNrCzytelnika.Size = new System.Drawing.Size(79, 20);
            this.txtNrCzytelnika.TabIndex = 0;
            this.txtNrCzytelnika.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNrCzytelnika_KeyPress);

            this.btnUsunFiltry.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnUsunFiltry.BackColor = System.Drawing.Color.Transparent;
            this.btnUsunFiltry.Location = new System.Drawing.Point(213, 28);
            this.btnUsunFiltry.Name = StringLookup.ah(-991799770);
            this.btnUsunFiltry.Size = new System.Drawing.Size(19, 23);
            this.btnUsunFiltry.TabIndex = 2;
            this.btnUsunFiltry.Text = StringLookup.ah(-991799728);
            this.btnUsunFiltry.UseVisualStyleBackColor = false;
            this.btnUsunFiltry.Click += new System.EventHandler(this.UsunFiltry_Click);

            this.szczegolyCzytelnikaPanel.BackColor = System.Drawing.Color.Transparent;
            this.szczegolyCzytelnikaPanel.CollapseButton = false;
            ContainerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            ContainerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            ContainerImage1.Image = null;
            ContainerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            ContainerImage1.Transparency = 50;
            this.szczegolyCzytelnikaPanel.ContainerImage = ContainerImage1;
            this.szczegolyCzytelnikaPanel.ContextMenuButton = false;
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblIDCzytelnika);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.btnUsunFiltry);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.txtNrCzytelnika);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblFee);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.btnSzukaj);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblActiveLoans);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl12);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblID);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl11);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblLastName);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl10);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblFirstName);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl9);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblCity);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl8);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblEmail);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl7);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblNrIndeksu);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl6);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblDataUrodzenia);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl5);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblTel);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl4);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblKlasa);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl3);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lblGodzinyWolontariatu);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl2);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).Controls.Add(this.lbl);
            this.szczegolyCzytelnikaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            HeaderImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            HeaderImage1.Image = null;
            this.szczegolyCzytelnikaPanel.FooterImage = HeaderImage1;
            this.szczegolyCzytelnikaPanel.FooterText = StringLookup.ah(-991802547);
            this.szczegolyCzytelnikaPanel.ForeColor = System.Drawing.Color.Black;
            HeaderImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Cross;
            HeaderImage2.Image = null;
            this.szczegolyCzytelnikaPanel.HeaderImage = HeaderImage2;
            this.szczegolyCzytelnikaPanel.HeaderText = StringLookup.ah(-991801810);
            this.szczegolyCzytelnikaPanel.IsExpanded = true;
            this.szczegolyCzytelnikaPanel.Location = new System.Drawing.Point(0, 0);
            this.szczegolyCzytelnikaPanel.MouseMoveTarget = PureComponents.NicePanel.MouseMoveTarget.Form;
            this.szczegolyCzytelnikaPanel.Name = StringLookup.ah(-991798016);
            this.szczegolyCzytelnikaPanel.OriginalFooterVisible = true;
            this.szczegolyCzytelnikaPanel.OriginalHeight = 0;
            this.szczegolyCzytelnikaPanel.Resizable = false;
            this.szczegolyCzytelnikaPanel.Size = new System.Drawing.Size(235, 317);
            ContainerStyle1.BackColor = System.Drawing.Color.FromArgb(142, 179, 231);
            ContainerStyle1.BaseColor = System.Drawing.Color.Transparent;
            ContainerStyle1.BorderColor = System.Drawing.Color.FromArgb(1, 45, 150);
            ContainerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            ContainerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            ContainerStyle1.FadeColor = System.Drawing.Color.FromArgb(217, 232, 252);
            ContainerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            ContainerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            ContainerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            ContainerStyle1.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
            ContainerStyle1.ForeColor = System.Drawing.Color.Black;
            ContainerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            PanelStyle1.ContainerStyle = ContainerStyle1;
            PanelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(9, 42, 127);
            PanelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            PanelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(102, 145, 215);
            PanelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Solid;
            PanelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            PanelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            PanelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            PanelHeaderStyle1.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 8.25f);
            PanelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(169, 198, 237);
            PanelHeaderStyle1.Size = 16;
            PanelHeaderStyle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            PanelStyle1.FooterStyle = PanelHeaderStyle1;
            PanelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(102, 145, 215);
            PanelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(172, 191, 227);
            PanelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(9, 42, 127);
            PanelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalGradient;
            PanelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(243, 122, 1);
            PanelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(255, 215, 159);
            PanelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            PanelHeaderStyle2.Font = new System.Drawing.Font(StringLookup.ah(-991797967), 9.75f, System.Drawing.FontStyle.Bold);
            PanelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(215, 230, 251);
            PanelHeaderStyle2.Size = 24;
            PanelHeaderStyle2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            PanelStyle1.HeaderStyle = PanelHeaderStyle2;
            this.szczegolyCzytelnikaPanel.Style = PanelStyle1;
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).TabIndex = 60;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            base.Controls.Add(this.szczegolyCzytelnikaPanel);
            this.DoubleBuffered = true;
            this.Name = StringLookup.ah(-991802448);
            this.Size = new System.Drawing.Size(235, 317);
            this.Load += new System.EventHandler(this.UCSzczegolyCzytelnik_Load);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)this.szczegolyCzytelnikaPanel).PerformLayout();
            base.ResumeLayout(false);
        }

        #endregion " Windows Form Designer generated code "

        /// <summary>
        /// Raised after each successful lookup with the found id. The clear button also raises it
        /// with a null id. It is not raised when a lookup is rejected.
        /// </summary>
        public event CzytelnikSelectedEventHandler czytelnikSelected;

        /// <summary>
        /// Write-only. It is read only in the Load handler, so it must be set before the control
        /// loads for the lbl7 and lbl8 captions to change.
        /// </summary>
        public bool WsparcieSzkolnej
        {
            set
            {
                _wsparcieSzkolnej = value;
            }
        }

        /// <summary>
        /// The setter only fills the box and moves focus to it. It does not run a search.
        /// </summary>
        public string NumerCzytelnika
        {
            get
            {
                return this.txtNrCzytelnika.Text;
            }
            set
            {
                this.txtNrCzytelnika.Text = value;
                this.txtNrCzytelnika.Focus();
            }
        }

        public Nullable<int> CzytelnikID
        {
            get
            {
                return _czytelnikID;
            }
            set
            {
                // A non-null id runs the lookup at once and writes the reader's number into the
                // text box; a rejected lookup clears the id again. Null only clears the stored id
                // and leaves the labels as they are.
                _czytelnikID = value;
                if (value != null)
                    SzukajCzytelnika(value, false);
            }
        }

        private Nullable<int> _czytelnikID = null;
        /// <summary>
        /// Never changed in this class, so each successful lookup passes true into MyEventArgs,
        /// while clearing passes false.
        /// </summary>
        private bool _ustawFocus = true;
        /// <summary>
        /// Shared by the label bindings, both lookups and the clear button. Whatever rows it holds
        /// are what the bound labels display.
        /// </summary>
        private BDataSet _bDataSet = new BDataSet();

        private void btnSzukaj_Click(object sender, System.EventArgs e)
        {
            // The id is reset before validation, so an empty box or a failed search leaves no
            // earlier reader's id behind.
            _czytelnikID = null;

            if (string.IsNullOrEmpty(this.txtNrCzytelnika.Text))
            {
                MessageBox.Show(StringLookup.ah(-991802405), StringLookup.ah(-991802850), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtNrCzytelnika.Focus();
                return;
            }

            // Passing a null id is fine here because the number filter is on, so id.Value is never
            // read.
            SzukajCzytelnika(null, true);
        }

        /// <summary>
        /// Clears the dataset first so rows from an earlier reader cannot mix into the count check.
        /// It then fetches the reader, then that reader's current loans, and updates the labels.
        /// </summary>
        private void SzukajCzytelnika(Nullable<int> id, bool filtrujNrCzytelnika)
        {
            this._bDataSet.Clear();

            // When filtrujNrCzytelnika is false, id must be non-null, or id.Value throws
            // InvalidOperationException.
            if (filtrujNrCzytelnika)
                this._bDataSet = businessComponent.PobierzCzytelnikaWgNumeru(this.txtNrCzytelnika.Text, this._bDataSet);
            else
                this._bDataSet = businessComponent.PobierzCzytelnika(id.Value, this._bDataSet);

            // Zero matches and several matches are both rejected. For example, a number that
            // returns 2 rows shows the message, nulls the id and raises no event.
            if (this._bDataSet.T_czytelnicy.Count != 1)
            {
                _czytelnikID = null;
                MessageBox.Show(StringLookup.ah(-991802865), StringLookup.ah(-991802850), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtNrCzytelnika.Focus();
                return;
            }

            _czytelnikID = this._bDataSet.T_czytelnicy[0].czytelnik_id;
            // A search by number keeps the text the user typed. A search by id writes the stored
            // reader number into the box.
            if (!filtrujNrCzytelnika)
                this.txtNrCzytelnika.Text = _bDataSet.T_czytelnicy[0].nr_czytelnika;

            this._bDataSet = businessComponent.PobierzAktualneWypozyczeniaWgCzytelnikId(_czytelnikID.Value, this._bDataSet);

            this.lblActiveLoans.Text = this._bDataSet.T_wypozyczenia.Count.ToString();
            bool zprzedawniony = false;
            // The loop stops at the first loan whose expected return date is strictly before
            // today. A loan due today does not count, but one due yesterday marks the reader as
            // overdue.
            foreach (BDataSet.T_wypozyczeniaRow wypRow in this._bDataSet.T_wypozyczenia)
            {
                if (wypRow.przewidywana_data_zwrotu < DateTime.Today)
                {
                    zprzedawniony = true;
                    break;
                }
            }

            if (zprzedawniony)
                this.lblFee.Text = StringLookup.ah(-991802845);
            else
                this.lblFee.Text = StringLookup.ah(-991800709);

            // Reached only after exactly one reader was found, so the id passed here is never
            // null.
            OnCzytelnikSelected(new MyEventArgs(_czytelnikID, _ustawFocus));
        }

        protected void OnCzytelnikSelected(MyEventArgs args)
        {
            if (czytelnikSelected != null)
                czytelnikSelected(this, args);
        }

        /// <summary>
        /// The bindings attach to the T_czytelnicy table of the dataset at load time. Clearing the
        /// dataset afterwards leaves the bound labels with no row to show until the first lookup.
        /// </summary>
        private void UCSzczegolyCzytelnik_Load(object sender, EventArgs e)
        {
            this.lblGodzinyWolontariatu.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991800723));
            this.lblCity.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991800692));
            this.lblEmail.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991800679));

            // A separate Binding object is built so a Format handler can be attached to it before
            // it is added to lblNrIndeksu.
            Binding tlfBunding = new Binding(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802795));
            tlfBunding.Format += new ConvertEventHandler(TelefonNull_Convert);

            this.lblNrIndeksu.DataBindings.Add(tlfBunding);
            this.lblTel.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802814));
            this.lblID.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802771));
            this.lblDataUrodzenia.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802783));
            this.lblKlasa.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802739));
            this.lblFirstName.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802689));
            this.lblLastName.DataBindings.Add(StringLookup.ah(-991798627), this._bDataSet.T_czytelnicy, StringLookup.ah(-991802711));

            this._bDataSet.Clear();

            if (_wsparcieSzkolnej)
            {
                this.lbl7.Text = StringLookup.ah(-991802668);
                this.lbl8.Text = StringLookup.ah(-991802680);
            }
        }

        /// <summary>
        /// Only DateTime values are reformatted with the given format string. Any other value,
        /// including a database null, passes through unchanged.
        /// </summary>
        private void TelefonNull_Convert(System.Object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            if (e.Value is DateTime)
                e.Value = ((DateTime)e.Value).ToString(StringLookup.ah(-991797480));
        }

        /// <summary>
        /// Resets every piece of lookup state, then tells subscribers that no reader is selected by
        /// raising the event with a null id and focus flag false.
        /// </summary>
        private void UsunFiltry_Click(object sender, System.EventArgs e)
        {
            _bDataSet.Clear();
            this.txtNrCzytelnika.Text = null;
            this.lblActiveLoans.Text = StringLookup.ah(-991801693);
            this.lblFee.Text = StringLookup.ah(-991801693);
            this.txtNrCzytelnika.Focus();
            this._czytelnikID = null;
            OnCzytelnikSelected(new MyEventArgs(null, false));
        }

        private bool _wsparcieSzkolnej;

        private void txtNrCzytelnika_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The Enter key arrives as '\r'. It runs the same validation and search as clicking
            // the search button.
            if (e.KeyChar == '\r')
                btnSzukaj_Click(this, new System.EventArgs());
        }


        public void SetNrCzytelnikaTBFocus()
        {
            this.txtNrCzytelnika.Focus();
        }
    }
}
