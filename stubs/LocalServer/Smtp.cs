// Stands in for the mail server that PayStation's receipts are sent to (System.Net.Mail.SmtpClient): it takes the
// SMTP conversation (EHLO/HELO, MAIL, RCPT, DATA, RSET, NOOP, QUIT) and keeps each message, as received, in a file
// <MailFolder>/mail-<n>.eml. It asks for no sign-in and offers no TLS.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LocalServer
{
    public partial class StandInServer
    {
        private int lastMail;

        private void HandleSmtp(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            Reply(stream, "220 127.0.0.1 stand-in mail server ready");
            bool hasSender = false;
            bool hasRecipient = false;
            string line;
            while ((line = ReadLine(stream)) != null)
            {
                // Only the first four characters choose the command, so any line beginning with
                // MAIL or RCPT is accepted and its address is never read; an SMTP server parses
                // the whole command and its arguments.
                string command = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
                switch (command)
                {
                    // Unlike RFC 5321, EHLO and HELO here leave a transaction already under way as
                    // it is instead of resetting it.
                    case "EHLO":
                        Reply(stream, "250-127.0.0.1\r\n250 8BITMIME");
                        break;
                    case "HELO":
                        Reply(stream, "250 127.0.0.1");
                        break;
                    case "MAIL":
                        hasSender = true;
                        hasRecipient = false;
                        Reply(stream, "250 OK");
                        break;
                    case "RCPT":
                        if (hasSender)
                        {
                            hasRecipient = true;
                            Reply(stream, "250 OK");
                        }
                        else
                        {
                            Reply(stream, "503 MAIL first");
                        }
                        break;
                    case "DATA":
                        if (!hasRecipient)
                        {
                            Reply(stream, "503 RCPT first");
                            break;
                        }
                        Reply(stream, "354 End data with <CR><LF>.<CR><LF>");
                        StringBuilder message = new StringBuilder();
                        while ((line = ReadLine(stream)) != null && line != ".")
                        {
                            message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                        }
                        if (line == null) return;
                        string name = "mail-" + Interlocked.Increment(ref lastMail).ToString("D4", CultureInfo.InvariantCulture)
                            + "-" + DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture) + ".eml";
                        File.WriteAllText(Path.Combine(MailFolder, name), message.ToString(), Encoding.UTF8);
                        hasSender = false;
                        hasRecipient = false;
                        Reply(stream, "250 OK kept as " + name);
                        break;
                    case "RSET":
                        hasSender = false;
                        hasRecipient = false;
                        Reply(stream, "250 OK");
                        break;
                    case "NOOP":
                        Reply(stream, "250 OK");
                        break;
                    case "QUIT":
                        Reply(stream, "221 Bye");
                        return;
                    default:
                        Reply(stream, "502 Command not implemented");
                        break;
                }
            }
        }

        private static void Reply(Stream stream, string text)
        {
            WriteAscii(stream, text + "\r\n");
            stream.Flush();
        }
    }
}
