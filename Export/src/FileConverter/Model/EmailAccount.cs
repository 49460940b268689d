/*
 * Holds the IMAP login details for one mail account as bindable properties; each setter stores its
 * value and calls FirePropertyChanged only when the value differs from the current one.
 */
using _4n6UI.MVVM;
using System;

namespace FileConverter.Model
{
    public class EmailAccount : NotifyUIBase
    {
        private string _EmailId;
        private string _Password;
        private string _ImapServer;
        /// <summary>
        /// Starts at 993, the standard port for IMAP over TLS, so an account that never sets a port
        /// uses it.
        /// </summary>
        private int _ImapPort = 993;

        public string Email
        {
            set
            {
                if (String.Equals(_EmailId, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _EmailId = value;
                FirePropertyChanged("Email");
            }
            get { return _EmailId; }
        }

        public string Password
        {
            set
            {
                // Unlike Email and ImapServer, the password is compared case-sensitively, so a
                // change in letter case alone is stored and notified.
                if (String.Equals(_Password, value, StringComparison.Ordinal))
                {
                    return;
                }

                _Password = value;
                FirePropertyChanged("Password");
            }
            get { return _Password; }
        }

        public string ImapServer
        {
            set
            {
                if (String.Equals(_ImapServer, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                _ImapServer = value;
                FirePropertyChanged("ImapServer");
            }
            get { return _ImapServer; }
        }

        public int ImapPort
        {
            set
            {
                if (_ImapPort == value)
                {
                    return;
                }

                _ImapPort = value;
                FirePropertyChanged("ImapPort");
            }
            get { return _ImapPort; }
        }
    }
}
