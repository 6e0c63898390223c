namespace PririMex.Biblioteka
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    public partial class UCSzablon : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        
        public UCSzablon()
        {
            this.InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.Name = "UCSzablonEmpty";
            this.Size = new System.Drawing.Size(288, 245);
            this.ResumeLayout(false);
        }
    }
}
