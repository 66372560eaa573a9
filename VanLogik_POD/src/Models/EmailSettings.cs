/*
 * Holds what is needed to send one email over SMTP: sender and recipient, subject and body, login
 * credentials, server, port and whether SSL is used.
 */
namespace VanLogik_POD.Models
{
    public class EmailSettings
    {
        public string FromMailAddress { get; set; }
        public string ToEmail { get; set; }
        public string Body { get; set; }
        public string Subject { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int PortNumber { get; set; }
        public bool EnableSSL { get; set; }
        public string SMTPServer { get; set; }
    }
}
