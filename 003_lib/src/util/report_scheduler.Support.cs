namespace lib.util
{
    public partial class ReportScheduler
    {
        /// <summary>
        /// A line of the server's log: its title, then its text.
        /// </summary>
        private void normalLog(string a_title, string a_text)
        {
            Util.log(a_title + a_text);
        }
    }
}
