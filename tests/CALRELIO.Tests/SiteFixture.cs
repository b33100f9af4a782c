/*
 * Starts one copy of the site for a test collection and gives tests two ways in: Scalar for SQL on
 * the copy's database, and Browser for HTTP sessions against BaseUrl. The fixture walks up from
 * the test binaries to the folder holding start.sh, copies the site source into a new temp folder
 * and removes generated output. It then picks a free loopback port, runs start.sh with
 * CALRELIO_SITE set to the copy, and waits until the script prints the base URL. Browser keeps
 * cookies per instance and rebuilds a Web Forms postback from the last HTML it read, so each Post
 * must follow a read of the page whose form it sends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace CALRELIO.Tests
{
    /// <summary>
    /// A copy of the built site started with the README's start command (start.sh) on a free port, with a fresh
    /// database. The copy alone also holds SetCheckCode.ashx, which stands in for the person reading the code image.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        /// <summary>
        /// The folder that holds start.sh, found by walking up from the test binaries.
        /// </summary>
        public readonly string Repo;
        /// <summary>
        /// The temp copy the site runs from: pages are written into it, uploads are saved in it,
        /// and Scalar opens the database under it.
        /// </summary>
        public readonly string Root;
        public readonly string BaseUrl;
        /// <summary>
        /// The bash process running start.sh, which Dispose signals to stop.
        /// </summary>
        private readonly Process start;

        public SiteFixture()
        {
            Repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Repo, "start.sh")))
            {
                // TrimEnd is needed because BaseDirectory ends with a separator, and
                // GetDirectoryName of "a/b/" gives "a/b" rather than "a", so the loop would not
                // climb.
                Repo = Path.GetDirectoryName(Repo.TrimEnd('/'));
            }
            // A new GUID names each copy, so runs never share a folder.
            Root = Path.Combine(Path.GetTempPath(), "calrelio-site-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(Repo, "002_CALRELIOWeb/src"), Root);
            // what running the site from src may have left: its database and the pages it wrote
            File.Delete(Path.Combine(Root, "App_Data/calrelio.db"));
            File.Delete(Path.Combine(Root, "index.html"));
            // File.Delete on a missing file does nothing, but Directory.Delete throws, hence the
            // check.
            foreach (string dir in new[] { "html", "upload" })
            {
                if (Directory.Exists(Path.Combine(Root, dir)))
                {
                    Directory.Delete(Path.Combine(Root, dir), true);
                }
            }
            File.Copy(Path.Combine(Repo, "tests/CALRELIO.Tests/SetCheckCode.ashx"), Path.Combine(Root, "SetCheckCode.ashx"));

            // Port 0 makes the system pick a free port, which is read back and released before
            // start.sh is told to use it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port;

            ProcessStartInfo info = new ProcessStartInfo("bash", Path.Combine(Repo, "start.sh") + " " + port);
            info.EnvironmentVariables["CALRELIO_SITE"] = Root;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            start = Process.Start(info);
            string line;
            // Reads stdout until a line contains BaseUrl. If the script ends first, ReadLine gives
            // null and the assertion below fails the fixture.
            while ((line = start.StandardOutput.ReadLine()) != null && !line.Contains(BaseUrl))
            {
            }
            Assert.NotNull(line);
        }

        private static void Copy(string from, string to)
        {
            // Recursive copy. File.Copy does not overwrite, which is fine because Root is always
            // new.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        public object Scalar(string sql)
        {
            // The same file the started site uses, so rows written here are seen by its pages and
            // the other way round.
            return TestDb.Scalar(Path.Combine(Root, "App_Data/calrelio.db"), sql);
        }

        public void Dispose()
        {
            // Sends TERM to the bash process and waits for kill itself, then waits up to 20 s for
            // bash to exit before the copy is deleted.
            Process.Start("kill", "-TERM " + start.Id).WaitForExit();
            start.WaitForExit(20000);
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Binds the name "site" to one SiteFixture shared by every class marked [Collection("site")];
    /// xUnit runs those classes one after another.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }

    /// <summary>
    /// One visitor of the site: keeps its session cookie and posts Web Forms back with their hidden state.
    /// </summary>
    public class Browser
    {
        private readonly SiteFixture site;
        private readonly HttpClient client;
        /// <summary>
        /// Body of the last response of any status; Post reads its form from it, and failed asserts
        /// quote it.
        /// </summary>
        public string Html = "";

        public Browser(SiteFixture site, bool followRedirects = true)
        {
            this.site = site;
            HttpClientHandler handler = new HttpClientHandler();
            handler.CookieContainer = new CookieContainer();
            // False only when a test must see a redirect itself.
            handler.AllowAutoRedirect = followRedirects;
            client = new HttpClient(handler);
        }

        public HttpResponseMessage Send(HttpRequestMessage request)
        {
            // Blocks on the task, since the tests are synchronous.
            HttpResponseMessage response = client.SendAsync(request).Result;
            Html = response.Content.ReadAsStringAsync().Result;
            return response;
        }

        public string Get(string path)
        {
            HttpResponseMessage response = Send(new HttpRequestMessage(HttpMethod.Get, site.BaseUrl + path));
            // A failure reports the path, the status code and the body.
            Assert.True(response.IsSuccessStatusCode, path + ": " + (int)response.StatusCode + " " + Html);
            return Html;
        }

        /// <summary>
        /// Posts the form of the page last read back to path: its hidden fields, text boxes, selects and ticked
        /// boxes, with the given fields over them. A field value "@file:name" uploads Picture as that file.
        /// </summary>
        public string Post(string path, Dictionary<string, string> fields)
        {
            // Starts from the page's own fields; the caller's fields are laid over them further
            // down.
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
            {
                Dictionary<string, string> a = Attributes(input.Groups[1].Value);
                // An input without a type attribute counts as text.
                string type = a.ContainsKey("type") ? a["type"] : "text";
                if (type == "file")
                {
                    // A file input is sent as an empty upload unless the caller names it.
                    form[a["name"]] = "@file:";
                }
                else if (a.ContainsKey("name") && !a.ContainsKey("disabled") && (type == "text" || type == "hidden" || type == "password" || (type == "checkbox" && a.ContainsKey("checked"))))
                {
                    // A ticked box sends "on" whatever its value attribute says.
                    form[a["name"]] = type == "checkbox" ? "on" : (a.ContainsKey("value") ? a["value"] : "");
                }
            }
            foreach (Match area in Regex.Matches(Html, "<textarea ([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // The first line break after the opening tag is dropped, as HTML parsing drops it,
                // and the rest is entity-decoded.
                form[Attributes(area.Groups[1].Value)["name"]] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
            }
            foreach (Match select in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                // Matches selected before value, the order Web Forms writes them in. Without a
                // selected option the first option with a value is used; with none at all, "" is
                // sent.
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!option.Success)
                {
                    option = Regex.Match(select.Groups[2].Value, "<option[^>]* value=\"([^\"]*)\"");
                }
                form[Attributes(select.Groups[1].Value)["name"]] = option.Success ? WebUtility.HtmlDecode(option.Groups[1].Value) : "";
            }
            foreach (KeyValuePair<string, string> field in fields)
            {
                // The caller's values win over the page's.
                form[field.Key] = field.Value;
            }
            // Always multipart, even when no file is sent.
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> field in form)
            {
                if (field.Value.StartsWith("@file:"))
                {
                    // as a browser sends it: a file input with nothing chosen is an empty part with an empty file name
                    string fileName = field.Value.Substring(6);
                    ByteArrayContent file = new ByteArrayContent(fileName == "" ? new byte[0] : Picture);
                    file.Headers.ContentType = new MediaTypeHeaderValue(fileName == "" ? "application/octet-stream" : "image/gif");
                    // The name and file name are quoted by hand, so the header carries them as
                    // quoted strings.
                    file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + field.Key + "\"", FileName = "\"" + fileName + "\"" };
                    content.Add(file);
                }
                else
                {
                    content.Add(new StringContent(field.Value), field.Key);
                }
            }
            HttpResponseMessage response = Send(new HttpRequestMessage(HttpMethod.Post, site.BaseUrl + path) { Content = content });
            Assert.True(response.IsSuccessStatusCode, path + ": " + (int)response.StatusCode + " " + Html);
            return Html;
        }

        /// <summary>
        /// The picture every upload sends: a 2 x 2 GIF.
        /// </summary>
        public static readonly byte[] Picture = Convert.FromBase64String("R0lGODlhAgACAIAAAP8AAP///yH5BAAAAAAALAAAAAACAAIAAAIChF8AOw==");

        /// <summary>
        /// Reads only double-quoted attributes. Names may hold : . $ - as in Web Forms ids, values
        /// are entity-decoded (&amp;amp; gives &amp;), and a repeated name keeps its last value.
        /// </summary>
        private static Dictionary<string, string> Attributes(string tag)
        {
            Dictionary<string, string> a = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(tag, "([\\w:.$-]+)=\"([^\"]*)\""))
            {
                a[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            return a;
        }

        /// <summary>
        /// Logs in as admin, typing the code that SetCheckCode.ashx put in the session.
        /// </summary>
        public string Login(string password = "admin", string code = "ABCD")
        {
            // The session is always given ABCD, so a different code argument makes the login send
            // a wrong code.
            Get("/SetCheckCode.ashx?code=ABCD");
            // Read after the code is set, so Post has the login page's hidden state.
            Get("/Admin/Login.aspx");
            // btnLogin.x and .y are the coordinates a browser sends for a click on an image
            // button. Success is not checked here; the reply page is returned.
            return Post("/Admin/Login.aspx", new Dictionary<string, string> { { "txtUsername", "admin" }, { "txtPass", password }, { "CheckCode", code }, { "btnLogin.x", "5" }, { "btnLogin.y", "5" } });
        }

        /// <summary>
        /// Ticks the grid row whose cells hold text and presses 删除选中, or with byLink presses the row's own 删除
        /// link and accepts its confirm.
        /// </summary>
        public string DeleteRow(string path, string text, bool byLink = false)
        {
            Get(path);
            // Finds the first tr whose first cell is a named checkbox and whose cells, before the
            // next </tr>, contain text. Group 1 is the box's name and group 2 the rest of the row;
            // the text is escaped, so it matches literally.
            Match row = Regex.Match(Html, "<tr[^>]*>\\s*<td><input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]*)\" />((?:(?!</tr>).)*" + Regex.Escape(text) + "(?:(?!</tr>).)*)", RegexOptions.Singleline);
            Assert.True(row.Success, text + " not in " + Html);
            if (byLink)
            {
                // The target inside the link's __doPostBack call, with its quote either plain or
                // written as &#39;, up to the next quote.
                Match link = Regex.Match(row.Groups[2].Value, "__doPostBack\\((?:'|&#39;)([^'&]+)");
                Assert.True(link.Success, "no 删除 link in " + row.Value);
                // Posting the target as __EVENTTARGET does what the link's script does once its
                // confirm is accepted.
                return Post(path, new Dictionary<string, string> { { "__EVENTTARGET", link.Groups[1].Value } });
            }
            // Sends the row's box as ticked and presses btnDelete.
            return Post(path, new Dictionary<string, string> { { row.Groups[1].Value, "on" }, { "btnDelete", "删除选中" } });
        }
    }
}
