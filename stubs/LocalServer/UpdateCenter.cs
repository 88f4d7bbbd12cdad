// Stands in for PayStation's update server (frmCheckupdate): it serves UpdateCenter/Config.xml with the elements
// the form reads (name, filename, version) and the file that Config.xml names for download. The version offered
// and the file's bytes are set by the test or the one who starts the server.
using System.Security;
using System.Text;

namespace LocalServer
{
    public partial class StandInServer
    {
        private string updateVersion = "1.0.0.0";
        private string updateFileName = "PayStation.msi";
        private byte[] updateFile = Encoding.ASCII.GetBytes("Placeholder for the PayStation installer.");

        /// <summary>The version that Config.xml offers.</summary>
        public string UpdateVersion
        {
            get { return updateVersion; }
            set { updateVersion = value; }
        }

        /// <summary>The file name that Config.xml names, served at any path that ends with it.</summary>
        public string UpdateFileName
        {
            get { return updateFileName; }
            set { updateFileName = value; }
        }

        /// <summary>The bytes of the file that Config.xml names.</summary>
        public byte[] UpdateFile
        {
            get { return updateFile; }
            set { updateFile = value; }
        }

        private HttpAnswer UpdateConfig()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n");
            xml.Append("<update>\r\n");
            xml.Append("  <name>Paystation Pro</name>\r\n");
            xml.Append("  <filename>").Append(SecurityElement.Escape(UpdateFileName)).Append("</filename>\r\n");
            xml.Append("  <version>").Append(SecurityElement.Escape(UpdateVersion)).Append("</version>\r\n");
            xml.Append("</update>\r\n");
            return Ok("text/xml; charset=utf-8", xml.ToString());
        }

        private HttpAnswer UpdateDownload()
        {
            return new HttpAnswer("200 OK", "application/octet-stream", UpdateFile);
        }
    }
}
