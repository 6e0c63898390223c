/*
 * The code half of a blank grey user control, whose Load handler does nothing.
 */
namespace PririMex.Biblioteka
{
    using PureComponents.NicePanel;
    using System;
    using System.Windows.Forms;
    using BusinessLayer;
    using BibliotekaDataAccess;
    using EmailSupport;
    
    
    public partial class UCSzablon : UserControl
    {       
        private void UCSzablon_Load(object sender, System.EventArgs e)
        {
        }
    }
}
