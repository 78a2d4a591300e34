using System;
using System.ComponentModel;
using mts.info;

namespace obmeno.ui
{
    /// <summary>
    /// The base of the price-feed views: their size, the product's web server they load from, and
    /// the commands their pages send.
    /// </summary>
    public class ViewPriceFeed : lib.ui.form.UIFunctionFormView
    {
        public new event CancelEventHandler BeforeExit;
        public event EventHandler<CommandEventArgs> CommandProcessed;

        public class CommandEventArgs : EventArgs
        {
            public string command;
        }

        public ViewPriceFeed()
        {
            base.BeforeExit += (s, e) =>
            {
                if (BeforeExit != null)
                    BeforeExit(s, e);
            };
        }

        protected void init(int a_width, int a_height)
        {
            ClientSize = new System.Drawing.Size(a_width, a_height);
        }

        protected virtual string getBaseWebUrl()
        {
            return MTSClientInfo.CurrentCommonClientSetting.ServerSetting.UrlBaseWeb;
        }

        /// <summary>
        /// A command the page sent.
        /// </summary>
        public virtual void processCommand(string a_command)
        {
            if (CommandProcessed != null)
                CommandProcessed(this, new CommandEventArgs { command = a_command });
        }

        public virtual void SetProductToPriceFeed(string a_exchange, string a_product_code)
        {
        }
    }
}
