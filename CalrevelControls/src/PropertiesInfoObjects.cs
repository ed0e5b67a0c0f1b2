namespace Calrevel.Controls
{
    // shell: the info object of a legacy output panel, as the properties pane reads it
    public class SyrovioOutputInfo : InfoBase
    {
        public int ID { get; set; }
    }
}
