/*
 * A WinForms user control that prolongs the current loan of one book. Assigning KsiazkaID shows or
 * hides the input controls. SetDataProlongaty then fills in today's date, the number of days and
 * the computed end date. Editing the day count recomputes that end date. On confirmation, the
 * control loads the book's current loan through the shared businessComponent, passes it with the
 * parsed end date to ProlongujWoluminTeraz, and raises ksiazkaProlongowana. KsiazkaID must hold a
 * value before the confirm button is clicked.
 */
namespace PririMex.Biblioteka
{
    using System;
    using PureComponents.NicePanel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BusinessLayer;
    using EmailSupport;
    using BibliotekaDataAccess;
    using System.Globalization;
    
    
    public class UCProlonguj : BaseUserControl
    {
        /// <summary>
        /// Null hides every input; buttonPotwierdz_Click reads .Value from it.
        /// </summary>
        private int? ksiazkaId;
        /// <summary>
        /// Backing delegate for the ksiazkaProlongowana event.
        /// </summary>
        private KsiazkaProlongowanaEventHandler ksiazkaProlongowanaHandler;
        private System.ComponentModel.IContainer components;
        private NicePanel nicePanel1;
        private Label labelDataWypozyczenia;
        private Button buttonPotwierdz;
        private MaskedTextBox maskedTextBoxLiczbaDni;
        private MaskedTextBox maskedTextBoxDataWypozyczenia;
        private Label labelLiczbaDni;
        private Label labelProlongowanyDo;
        private MaskedTextBox maskedTextBoxProlongowanyDo;
        
        public UCProlonguj()
        {
            this.InitializeComponent();
            this.UstawWidocznosc(false);
        }
        
        /// <summary>
        /// Any non-null id shows the inputs; null hides them.
        /// </summary>
        public int? KsiazkaID
        {
            get
            {
                return this.ksiazkaId;
            }
            set
            {
                this.ksiazkaId = value;
                if (this.ksiazkaId.HasValue)
                {
                    this.UstawWidocznosc(true);
                }
                else
                {
                    this.UstawWidocznosc(false);
                }
            }
        }
        
        /// <summary>
        /// The Synchronized accessors lock on the instance, so concurrent subscribe or unsubscribe
        /// calls cannot lose a handler.
        /// </summary>
        public event KsiazkaProlongowanaEventHandler ksiazkaProlongowana
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.ksiazkaProlongowanaHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.ksiazkaProlongowanaHandler -= value;
            }
        }
        
        /// <summary>
        /// Invokes subscribers only when at least one is attached.
        /// </summary>
        protected void OnKsiazkaProlongowana(MyEventArgs args)
        {
            if ((this.ksiazkaProlongowanaHandler != null))
            {
                this.ksiazkaProlongowanaHandler(this, args);
            }
        }
        
        private void maskedTextBoxLiczbaDni_TextChanged(object sender, System.EventArgs e)
        {
            // With mask "99" the text holds up to two digits. For example, "14" gives today plus
            // 14 days, formatted dd.MM.yyyy.
            if (string.IsNullOrEmpty(this.maskedTextBoxLiczbaDni.Text))
            {
                return;
            }
            this.maskedTextBoxProlongowanyDo.Text = DateTime.Today.AddDays(int.Parse(this.maskedTextBoxLiczbaDni.Text)).ToString("dd.MM.yyyy");
        }
        
        public void SetDataProlongaty(int liczbaDni)
        {
            this.maskedTextBoxDataWypozyczenia.Text = DateTime.Today.ToString("dd.MM.yyyy");
            // Setting this text fires TextChanged, which already fills the end date; the next line
            // writes the same value again.
            this.maskedTextBoxLiczbaDni.Text = liczbaDni.ToString();
            this.maskedTextBoxProlongowanyDo.Text = DateTime.Today.AddDays(liczbaDni).ToString("dd.MM.yyyy");
        }
        
        /// <summary>
        /// Only the labels, boxes and button change; the surrounding panel stays visible.
        /// </summary>
        private void UstawWidocznosc(bool widoczne)
        {
            this.buttonPotwierdz.Visible = widoczne;
            this.labelDataWypozyczenia.Visible = widoczne;
            this.labelProlongowanyDo.Visible = widoczne;
            this.labelLiczbaDni.Visible = widoczne;
            this.maskedTextBoxDataWypozyczenia.Visible = widoczne;
            this.maskedTextBoxProlongowanyDo.Visible = widoczne;
            this.maskedTextBoxLiczbaDni.Visible = widoczne;
        }
        
        private void Ukryj_Click(object sender, System.EventArgs e)
        {
            this.UstawWidocznosc(false);
        }
        
        private void buttonPotwierdz_Click(object sender, System.EventArgs e)
        {
            // Nothing is read or changed unless the user answers Yes.
            if ((MessageBox.Show("Czy na pewno chcesz prolongować wybrany wolumin?", "Potwierdź prolongowanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                BDataSet wypozyczenia = new BDataSet();
                // Fills the dataset with the book's current loan rows.
                wypozyczenia = BaseUserControl.businessComponent.PobierzAktualneWypozyczenieWgKsiazkaId(this.ksiazkaId.Value, wypozyczenia);
                // No rows means the book is not on loan, so the control shows a message and raises
                // no event.
                if ((wypozyczenia.T_wypozyczenia.Count == 0))
                {
                    KomunikatOkForm frm = new KomunikatOkForm("Podany wolumin nie jest wypożyczony.");
                    frm.ShowDialog();
                    return;
                }
                // Parses the end date back from the disabled box with the same dd.MM.yyyy format
                // it was written in.
                wypozyczenia = BaseUserControl.businessComponent.ProlongujWoluminTeraz(DateTime.ParseExact(this.maskedTextBoxProlongowanyDo.Text, "dd.MM.yyyy", CultureInfo.CurrentCulture), wypozyczenia);
                KomunikatOkForm newForm = new KomunikatOkForm("Wybrany wolumin został prolongowany.");
                newForm.ShowDialog();
                // Notifies subscribers after the success message is closed.
                this.OnKsiazkaProlongowana(new MyEventArgs(null, false));
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Layout code: the day box takes 0–99 days, and the end-date box is disabled so that it
        /// only shows the computed value.
        /// </summary>
        private void InitializeComponent()
        {
            ContainerImage image1 = new ContainerImage();
            HeaderImage image2 = new HeaderImage();
            HeaderImage image3 = new HeaderImage();
            PanelStyle style1 = new PanelStyle();
            ContainerStyle style2 = new ContainerStyle();
            PanelHeaderStyle style3 = new PanelHeaderStyle();
            PanelHeaderStyle style4 = new PanelHeaderStyle();
            this.nicePanel1 = new NicePanel();
            this.labelDataWypozyczenia = new Label();
            this.buttonPotwierdz = new Button();
            this.maskedTextBoxLiczbaDni = new MaskedTextBox();
            this.maskedTextBoxDataWypozyczenia = new MaskedTextBox();
            this.labelLiczbaDni = new Label();
            this.labelProlongowanyDo = new Label();
            this.maskedTextBoxProlongowanyDo = new MaskedTextBox();
            this.nicePanel1.SuspendLayout();
            this.SuspendLayout();
            this.nicePanel1.Anchor = (AnchorStyles.Top | (AnchorStyles.Bottom | (AnchorStyles.Left | AnchorStyles.Right)));
            this.nicePanel1.BackColor = Color.Transparent;
            this.nicePanel1.CollapseButton = false;
            image1.Alignment = ContentAlignment.BottomRight;
            image1.ClipArt = ImageClipArt.None;
            image1.Image = null;
            image1.Size = ContainerImageSize.Small;
            image1.Transparency = 50;
            this.nicePanel1.ContainerImage = image1;
            this.nicePanel1.ContextMenuButton = false;
            this.nicePanel1.Controls.Add(this.labelDataWypozyczenia);
            this.nicePanel1.Controls.Add(this.buttonPotwierdz);
            this.nicePanel1.Controls.Add(this.maskedTextBoxLiczbaDni);
            this.nicePanel1.Controls.Add(this.maskedTextBoxDataWypozyczenia);
            this.nicePanel1.Controls.Add(this.labelLiczbaDni);
            this.nicePanel1.Controls.Add(this.labelProlongowanyDo);
            this.nicePanel1.Controls.Add(this.maskedTextBoxProlongowanyDo);
            image2.ClipArt = ImageClipArt.None;
            image2.Image = null;
            this.nicePanel1.FooterImage = image2;
            this.nicePanel1.FooterText = "";
            this.nicePanel1.ForeColor = Color.Black;
            image3.ClipArt = ImageClipArt.JobPosting;
            image3.Image = null;
            this.nicePanel1.HeaderImage = image3;
            this.nicePanel1.HeaderText = "Prolongowanie";
            this.nicePanel1.IsExpanded = true;
            this.nicePanel1.Location = new Point(0, 0);
            this.nicePanel1.MouseMoveTarget = MouseMoveTarget.Container;
            this.nicePanel1.Name = "nicePanel1";
            this.nicePanel1.OriginalFooterVisible = true;
            this.nicePanel1.OriginalHeight = 0;
            this.nicePanel1.Resizable = false;
            this.nicePanel1.Size = new Size(235, 317);
            style2.BackColor = Color.FromArgb(142, 179, 231);
            style2.BaseColor = Color.Transparent;
            style2.BorderColor = Color.FromArgb(1, 45, 150);
            style2.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            style2.CaptionAlign = CaptionAlign.Left;
            style2.FadeColor = Color.FromArgb(217, 232, 252);
            style2.FillStyle = FillStyle.Solid;
            style2.FlashItemBackColor = Color.Red;
            style2.FocusItemBackColor = Color.FromArgb(255, 255, 128);
            style2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(238));
            style2.ForeColor = Color.Black;
            style2.Shape = Shape.Rounded;
            style1.ContainerStyle = style2;
            style3.BackColor = Color.FromArgb(9, 42, 127);
            style3.ButtonColor = Color.FromArgb(172, 191, 227);
            style3.FadeColor = Color.FromArgb(102, 145, 215);
            style3.FillStyle = FillStyle.RadialInverted;
            style3.FlashBackColor = Color.FromArgb(243, 122, 1);
            style3.FlashFadeColor = Color.FromArgb(255, 215, 159);
            style3.FlashForeColor = Color.White;
            style3.Font = new Font("Tahoma", 8.25F);
            style3.ForeColor = Color.FromArgb(169, 198, 237);
            style3.Size = 16;
            style3.TextAlign = ContentAlignment.MiddleLeft;
            style1.FooterStyle = style3;
            style4.BackColor = Color.FromArgb(102, 145, 215);
            style4.ButtonColor = Color.FromArgb(172, 191, 227);
            style4.FadeColor = Color.FromArgb(9, 42, 127);
            style4.FillStyle = FillStyle.Horizontal;
            style4.FlashBackColor = Color.FromArgb(243, 122, 1);
            style4.FlashFadeColor = Color.FromArgb(255, 215, 159);
            style4.FlashForeColor = Color.White;
            style4.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            style4.ForeColor = Color.FromArgb(215, 230, 251);
            style4.Size = 24;
            style4.TextAlign = ContentAlignment.MiddleLeft;
            style1.HeaderStyle = style4;
            this.nicePanel1.Style = style1;
            this.nicePanel1.TabIndex = 73;
            this.labelDataWypozyczenia.BackColor = Color.Transparent;
            this.labelDataWypozyczenia.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)(238));
            this.labelDataWypozyczenia.Location = new Point(3, 38);
            this.labelDataWypozyczenia.Name = "label2";
            this.labelDataWypozyczenia.Size = new Size(139, 13);
            this.labelDataWypozyczenia.TabIndex = 66;
            this.labelDataWypozyczenia.Text = "Data wypozyczenia";
            this.labelDataWypozyczenia.TextAlign = ContentAlignment.MiddleRight;
            this.buttonPotwierdz.BackColor = Color.LightSkyBlue;
            this.buttonPotwierdz.Location = new Point(150, 274);
            this.buttonPotwierdz.Name = "button4";
            this.buttonPotwierdz.Size = new Size(76, 23);
            this.buttonPotwierdz.TabIndex = 3;
            this.buttonPotwierdz.Text = "Potwierdź";
            this.buttonPotwierdz.UseVisualStyleBackColor = false;
            this.buttonPotwierdz.Click += new System.EventHandler(this.buttonPotwierdz_Click);
            this.maskedTextBoxLiczbaDni.Location = new Point(200, 62);
            this.maskedTextBoxLiczbaDni.Mask = "99";
            this.maskedTextBoxLiczbaDni.Name = "maskedTextBox1";
            this.maskedTextBoxLiczbaDni.Size = new Size(26, 20);
            this.maskedTextBoxLiczbaDni.TabIndex = 1;
            this.maskedTextBoxLiczbaDni.TextChanged += new System.EventHandler(this.maskedTextBoxLiczbaDni_TextChanged);
            this.maskedTextBoxDataWypozyczenia.Location = new Point(150, 35);
            this.maskedTextBoxDataWypozyczenia.Mask = "00/00/0000";
            this.maskedTextBoxDataWypozyczenia.Name = "maskedTextBox2";
            this.maskedTextBoxDataWypozyczenia.Size = new Size(76, 20);
            this.maskedTextBoxDataWypozyczenia.TabIndex = 0;
            this.labelLiczbaDni.BackColor = Color.Transparent;
            this.labelLiczbaDni.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)(238));
            this.labelLiczbaDni.Location = new Point(3, 65);
            this.labelLiczbaDni.Name = "label4";
            this.labelLiczbaDni.Size = new Size(139, 13);
            this.labelLiczbaDni.TabIndex = 70;
            this.labelLiczbaDni.Text = "Liczba dni prolongaty";
            this.labelLiczbaDni.TextAlign = ContentAlignment.MiddleRight;
            this.labelProlongowanyDo.BackColor = Color.Transparent;
            this.labelProlongowanyDo.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)(238));
            this.labelProlongowanyDo.Location = new Point(3, 91);
            this.labelProlongowanyDo.Name = "label3";
            this.labelProlongowanyDo.Size = new Size(139, 13);
            this.labelProlongowanyDo.TabIndex = 68;
            this.labelProlongowanyDo.Text = "Prolongowany do";
            this.labelProlongowanyDo.TextAlign = ContentAlignment.MiddleRight;
            this.maskedTextBoxProlongowanyDo.Enabled = false;
            this.maskedTextBoxProlongowanyDo.Location = new Point(150, 88);
            this.maskedTextBoxProlongowanyDo.Mask = "00/00/0000";
            this.maskedTextBoxProlongowanyDo.Name = "maskedTextBox3";
            this.maskedTextBoxProlongowanyDo.Size = new Size(76, 20);
            this.maskedTextBoxProlongowanyDo.TabIndex = 2;
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.nicePanel1);
            this.Name = "UCProlonguj";
            this.Size = new Size(235, 317);
            this.nicePanel1.ResumeLayout(false);
            this.nicePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
