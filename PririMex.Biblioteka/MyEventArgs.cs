namespace PririMex.Biblioteka
{
    using System;

    public delegate void CzytelnikSelectedEventHandler(object sender, MyEventArgs e);

    public delegate void KsiazkaProlongowanaEventHandler(object sender, MyEventArgs e);

    /// <summary>
    /// Id of the chosen reader or volume (null when none), and whether the host should move the
    /// focus.
    /// </summary>
    public class MyEventArgs : EventArgs
    {
        public MyEventArgs(int? id, bool ustawFocus)
        {
            this.Id = id;
            this.UstawFocus = ustawFocus;
        }

        public int? Id { get; private set; }

        public bool UstawFocus { get; private set; }
    }
}
