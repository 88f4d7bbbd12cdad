// Starts the local stand-in server (stubs/LocalServer: gateways, registration check, update server, mail) by hand:
//   mono LocalServer.Console.exe [httpPort] [smtpPort] [mailFolder] [updateVersion]
// Defaults: 8085, 2525, ./mail, 1.0.0.0. Bound to 127.0.0.1. Payments are always declined here; Enter stops it
// (without a console it runs until killed).
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace LocalServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int httpPort = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8085;
            int smtpPort = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 2525;
            string mailFolder = args.Length > 2 ? args[2] : Path.Combine(Directory.GetCurrentDirectory(), "mail");
            using (StandInServer server = new StandInServer(mailFolder))
            {
                if (args.Length > 3) server.UpdateVersion = args[3];
                server.Start(httpPort, smtpPort);
                Console.WriteLine("HTTP " + server.BaseUrl + " (gateways, ValidateProduct.php, UpdateCenter/Config.xml offering "
                    + server.UpdateVersion + ")");
                Console.WriteLine("SMTP 127.0.0.1:" + server.SmtpPort + " (mail kept in " + server.MailFolder + ")");
                Console.WriteLine("Press Enter to stop.");
                if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
