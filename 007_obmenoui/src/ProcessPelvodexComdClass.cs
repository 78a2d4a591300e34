namespace obmeno.ui
{
    /// <summary>
    /// <para>This class is responsible for the javascript request commands.</para>
    /// </summary>
    public class ProcessPelvodexComdClass
    {

        ViewPriceFeedPelvodexHTML5 me;
        public ProcessPelvodexComdClass(ViewPriceFeedPelvodexHTML5 me)
        {
            this.me = me;
        }
        /// <summary>
        /// Called from page script; it only stores the command, and the view's poller runs it later
        /// on the UI thread.
        /// </summary>
        public void processCommand(string a_command)
        {
            me.updateCommand(a_command);
        }
    }
}
