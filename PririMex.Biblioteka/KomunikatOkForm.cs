/*
 * Shows a message in a styled, borderless dialog centered on its parent and closed by a single OK
 * button; that button is both the accept and cancel button, so Enter and Escape also close the
 * dialog, and it gets focus when the form first appears.
 */
using PureComponents.NicePanel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PririMex.Biblioteka
{
    public class KomunikatOkForm : Form
    {
        private IContainer components;
        private global::PureComponents.NicePanel.NicePanel nicePanel;
        private Label labelKomunikat;
        private Button buttonOk;

        public KomunikatOkForm(string komunikat)
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which is what creates the label.
            this.labelKomunikat.Text = komunikat;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.buttonOk.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::PureComponents.NicePanel.ContainerImage containerImage = new global::PureComponents.NicePanel.ContainerImage();
            global::PureComponents.NicePanel.HeaderImage headerImage = new global::PureComponents.NicePanel.HeaderImage();
            global::PureComponents.NicePanel.HeaderImage headerImage2 = new global::PureComponents.NicePanel.HeaderImage();
            global::PureComponents.NicePanel.PanelStyle panelStyle = new global::PureComponents.NicePanel.PanelStyle();
            global::PureComponents.NicePanel.ContainerStyle containerStyle = new global::PureComponents.NicePanel.ContainerStyle();
            global::PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle = new global::PureComponents.NicePanel.PanelHeaderStyle();
            global::PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new global::PureComponents.NicePanel.PanelHeaderStyle();
            this.nicePanel = new global::PureComponents.NicePanel.NicePanel();
            this.labelKomunikat = new Label();
            this.buttonOk = new Button();
            this.nicePanel.SuspendLayout();
            base.SuspendLayout();
            this.nicePanel.BackColor = global::System.Drawing.Color.Transparent;
            this.nicePanel.CloseButton = true;
            this.nicePanel.CollapseButton = false;
            containerImage.Alignment = global::System.Drawing.ContentAlignment.BottomRight;
            containerImage.ClipArt = (global::PureComponents.NicePanel.ImageClipArt)0;
            containerImage.Image = null;
            containerImage.Size = (global::PureComponents.NicePanel.ContainerImageSize)0;
            containerImage.Transparency = 50;
            this.nicePanel.ContainerImage = containerImage;
            this.nicePanel.ContextMenuButton = false;
            this.nicePanel.Controls.Add(this.labelKomunikat);
            this.nicePanel.Controls.Add(this.buttonOk);
            this.nicePanel.Dock = DockStyle.Fill;
            headerImage.ClipArt = (global::PureComponents.NicePanel.ImageClipArt)0;
            headerImage.Image = null;
            this.nicePanel.FooterImage = headerImage;
            this.nicePanel.FooterText = "";
            this.nicePanel.FooterVisible = false;
            this.nicePanel.ForeColor = Color.Black;
            headerImage2.ClipArt = (global::PureComponents.NicePanel.ImageClipArt)17;
            headerImage2.Image = null;
            this.nicePanel.HeaderImage = headerImage2;
            this.nicePanel.HeaderText = "";
            this.nicePanel.IsExpanded = true;
            this.nicePanel.Location = new Point(0, 0);
            this.nicePanel.MouseMoveTarget = MouseMoveTarget.Panel;
            this.nicePanel.Name = "nicePanel";
            this.nicePanel.OriginalFooterVisible = false;
            this.nicePanel.OriginalHeight = 0;
            this.nicePanel.Resizable = false;
            this.nicePanel.Size = new Size(334, 208);
            containerStyle.BackColor = global::System.Drawing.Color.FromArgb(223, 240, 221);
            containerStyle.BaseColor = Color.Transparent;
            containerStyle.BorderColor = Color.DarkGreen;
            containerStyle.BorderStyle = global::PureComponents.NicePanel.BorderStyle.Double;
            containerStyle.CaptionAlign = global::PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle.FadeColor = global::System.Drawing.Color.FromArgb(155, 207, 152);
            containerStyle.FillStyle = (global::PureComponents.NicePanel.FillStyle)4;
            containerStyle.FlashItemBackColor = global::System.Drawing.Color.Red;
            containerStyle.FocusItemBackColor = global::System.Drawing.Color.FromArgb(byte.MaxValue, byte.MaxValue, 128);
            containerStyle.Font = new global::System.Drawing.Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            containerStyle.ForeColor = Color.Black;
            containerStyle.Shape = global::PureComponents.NicePanel.Shape.Rectangle;
            panelStyle.ContainerStyle = containerStyle;
            panelHeaderStyle.BackColor = global::System.Drawing.Color.ForestGreen;
            panelHeaderStyle.ButtonColor = global::System.Drawing.Color.FromArgb(172, 191, 227);
            panelHeaderStyle.FadeColor = global::System.Drawing.Color.LightGreen;
            panelHeaderStyle.FillStyle = (global::PureComponents.NicePanel.FillStyle)2;
            panelHeaderStyle.FlashBackColor = global::System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle.FlashFadeColor = global::System.Drawing.Color.FromArgb(byte.MaxValue, 215, 159);
            panelHeaderStyle.FlashForeColor = global::System.Drawing.Color.White;
            panelHeaderStyle.Font = new global::System.Drawing.Font("Arial", 8.25f);
            panelHeaderStyle.ForeColor = global::System.Drawing.Color.FromArgb(184, 233, 184);
            panelHeaderStyle.Size = 16;
            panelHeaderStyle.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            panelStyle.FooterStyle = panelHeaderStyle;
            panelHeaderStyle2.BackColor = global::System.Drawing.Color.DarkSeaGreen;
            panelHeaderStyle2.ButtonColor = global::System.Drawing.Color.FromArgb(184, 233, 184);
            panelHeaderStyle2.FadeColor = global::System.Drawing.Color.DarkGreen;
            panelHeaderStyle2.FillStyle = (global::PureComponents.NicePanel.FillStyle)1;
            panelHeaderStyle2.FlashBackColor = global::System.Drawing.Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = global::System.Drawing.Color.FromArgb(byte.MaxValue, 215, 159);
            panelHeaderStyle2.FlashForeColor = global::System.Drawing.Color.White;
            panelHeaderStyle2.Font = new global::System.Drawing.Font("Arial", 9.75f, FontStyle.Bold);
            panelHeaderStyle2.ForeColor = global::System.Drawing.Color.FromArgb(192, byte.MaxValue, 192);
            panelHeaderStyle2.Size = 24;
            panelHeaderStyle2.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            panelStyle.HeaderStyle = panelHeaderStyle2;
            this.nicePanel.Style = panelStyle;
            this.nicePanel.TabIndex = 1;
            this.labelKomunikat.Location = new Point(3, 36);
            this.labelKomunikat.Name = "labelKomunikat";
            this.labelKomunikat.Size = new Size(328, 134);
            this.labelKomunikat.TabIndex = 1;
            this.labelKomunikat.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonOk.DialogResult = DialogResult.Cancel;
            this.buttonOk.Location = new Point(247, 173);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonOk;
            base.ClientSize = new Size(334, 208);
            base.ControlBox = false;
            base.Controls.Add(this.nicePanel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "KomunikatOkForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "KomunikatOkForm";
            this.nicePanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
