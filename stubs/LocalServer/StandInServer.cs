// Stands in for the servers that PayStation names (the payment gateways' HTTP endpoints, the product-registration
// check ValidateProduct.php, the update server and the mail server): one small server bound to 127.0.0.1 only,
// on ports the caller chooses (0 = any free port). This file holds its lifetime and a plain HTTP/1.1 exchange;
// the answers are in Gateways.cs, Registration.cs and UpdateCenter.cs, mail in Smtp.cs.
// Billing answers are declined unless a test's own call sets Approve.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LocalServer
{
    public partial class StandInServer : IDisposable
    {
        private TcpListener httpListener;
        private TcpListener smtpListener;
        private volatile bool running;

        /// <summary>The server keeps each mail it takes as a file in mailFolder (made if missing).</summary>
        public StandInServer(string mailFolder)
        {
            MailFolder = mailFolder;
        }

        /// <summary>Set only by a test's own call: then the gateways approve every payment. Declined otherwise.</summary>
        public bool Approve { get; set; }

        public string MailFolder { get; private set; }

        public int HttpPort { get; private set; }

        public int SmtpPort { get; private set; }

        /// <summary>http://127.0.0.1:port/ of the HTTP side.</summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + HttpPort.ToString(CultureInfo.InvariantCulture) + "/"; }
        }

        /// <summary>Starts both sides on 127.0.0.1; a port of 0 takes any free port (read it back from HttpPort/SmtpPort).</summary>
        public void Start(int httpPort, int smtpPort)
        {
            Directory.CreateDirectory(MailFolder);
            httpListener = new TcpListener(IPAddress.Loopback, httpPort);
            httpListener.Start();
            HttpPort = ((IPEndPoint)httpListener.LocalEndpoint).Port;
            smtpListener = new TcpListener(IPAddress.Loopback, smtpPort);
            smtpListener.Start();
            SmtpPort = ((IPEndPoint)smtpListener.LocalEndpoint).Port;
            running = true;
            StartAcceptLoop(httpListener, HandleHttp);
            StartAcceptLoop(smtpListener, HandleSmtp);
        }

        public void Stop()
        {
            running = false;
            if (httpListener != null) httpListener.Stop();
            if (smtpListener != null) smtpListener.Stop();
        }

        public void Dispose()
        {
            Stop();
        }

        private void StartAcceptLoop(TcpListener listener, Action<TcpClient> handler)
        {
            Thread thread = new Thread(() =>
            {
                while (running)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (SocketException)
                    {
                        return;
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        using (client)
                        {
                            try
                            {
                                handler(client);
                            }
                            catch (IOException)
                            {
                                // The caller went away.
                            }
                        }
                    });
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>One request, one answer, then the connection closes.</summary>
        private void HandleHttp(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            string requestLine = ReadLine(stream);
            // A malformed request line gets no answer, only a closed connection, where an HTTP
            // server replies 400 Bad Request.
            if (string.IsNullOrEmpty(requestLine)) return;
            string[] parts = requestLine.Split(' ');
            if (parts.Length < 2) return;
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line;
            // A repeated header name keeps only its last value, while HTTP treats repeated fields
            // as one comma-joined list.
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                // 100 Continue goes out before any check of the request, so no request is ever
                // refused before its body is sent.
                WriteAscii(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            byte[] body = ReadBody(stream, headers);

            HttpAnswer answer = Answer(parts[0], parts[1], headers, body);
            StringBuilder head = new StringBuilder();
            // Every answer carries Connection: close, so unlike a usual HTTP/1.1 server the caller
            // can never reuse the connection for a second request.
            head.Append("HTTP/1.1 ").Append(answer.Status).Append("\r\n");
            head.Append("Content-Type: ").Append(answer.ContentType).Append("\r\n");
            head.Append("Content-Length: ").Append(answer.Body.Length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
            head.Append("Connection: close\r\n\r\n");
            WriteAscii(stream, head.ToString());
            stream.Write(answer.Body, 0, answer.Body.Length);
            stream.Flush();
        }

        /// <summary>Picks the stood-in service by the request's path (and a SOAP call by its content type).</summary>
        private HttpAnswer Answer(string method, string target, Dictionary<string, string> headers, byte[] body)
        {
            string path = target;
            string query = "";
            int q = target.IndexOf('?');
            if (q >= 0)
            {
                path = target.Substring(0, q);
                query = target.Substring(q + 1);
            }
            string contentType;
            headers.TryGetValue("Content-Type", out contentType);
            contentType = contentType ?? "";

            // Routing looks only at the end of the path, so any host and prefix reach the same
            // answer, and ValidateProduct.php answers whatever the method; each real service
            // answers only at its own address.
            if (path.EndsWith("/ValidateProduct.php", StringComparison.OrdinalIgnoreCase))
                return ValidateProduct(ParseForm(query));
            if (path.EndsWith("/Config.xml", StringComparison.OrdinalIgnoreCase) && method == "GET")
                return UpdateConfig();
            if (method == "GET" && UpdateFileName != null
                && path.EndsWith("/" + UpdateFileName, StringComparison.OrdinalIgnoreCase))
                return UpdateDownload();
            // Any POST with a text/xml body or a SOAPAction header goes to the credit-card
            // service, whatever its path.
            if (method == "POST" && (contentType.StartsWith("text/xml", StringComparison.OrdinalIgnoreCase) || headers.ContainsKey("SOAPAction")))
                return CreditCardService(body);
            if (method == "POST" && path.EndsWith("/transact.dll", StringComparison.OrdinalIgnoreCase))
                return AuthorizeNetTransact(ParseForm(Encoding.UTF8.GetString(body)));
            if (method == "POST" && path.EndsWith("/process_transaction.asp", StringComparison.OrdinalIgnoreCase))
                return BeanstreamTransaction(ParseForm(Encoding.UTF8.GetString(body)));
            return new HttpAnswer("404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found"));
        }

        private sealed class HttpAnswer
        {
            public HttpAnswer(string status, string contentType, byte[] body)
            {
                Status = status;
                ContentType = contentType;
                Body = body;
            }

            public string Status { get; private set; }

            public string ContentType { get; private set; }

            public byte[] Body { get; private set; }
        }

        private static HttpAnswer Ok(string contentType, string text)
        {
            return new HttpAnswer("200 OK", contentType, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>name=value pairs of a query string or a form-urlencoded body; later names win.</summary>
        private static Dictionary<string, string> ParseForm(string text)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                values[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return values;
        }

        private static byte[] ReadBody(Stream stream, Dictionary<string, string> headers)
        {
            string value;
            MemoryStream body = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out value) && value.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                while (true)
                {
                    string sizeLine = ReadLine(stream);
                    if (sizeLine == null) break;
                    int semi = sizeLine.IndexOf(';');
                    int size = int.Parse(semi < 0 ? sizeLine.Trim() : sizeLine.Substring(0, semi).Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    if (size == 0)
                    {
                        while (!string.IsNullOrEmpty(ReadLine(stream))) { }
                        break;
                    }
                    CopyExactly(stream, body, size);
                    ReadLine(stream);
                }
            }
            else if (headers.TryGetValue("Content-Length", out value))
            {
                CopyExactly(stream, body, int.Parse(value, CultureInfo.InvariantCulture));
            }
            return body.ToArray();
        }

        private static void CopyExactly(Stream from, Stream to, int count)
        {
            byte[] buffer = new byte[8192];
            while (count > 0)
            {
                int read = from.Read(buffer, 0, Math.Min(buffer.Length, count));
                if (read <= 0) throw new IOException("The connection closed early.");
                to.Write(buffer, 0, read);
                count -= read;
            }
        }

        /// <summary>Reads one CRLF- (or LF-) ended line byte by byte, so that the body after it stays unread; null at the end.</summary>
        private static string ReadLine(Stream stream)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    byte[] bytes = line.ToArray();
                    int length = bytes.Length > 0 && bytes[bytes.Length - 1] == '\r' ? bytes.Length - 1 : bytes.Length;
                    return Encoding.UTF8.GetString(bytes, 0, length);
                }
                line.WriteByte((byte)b);
            }
            return line.Length > 0 ? Encoding.UTF8.GetString(line.ToArray()) : null;
        }

        private static void WriteAscii(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
