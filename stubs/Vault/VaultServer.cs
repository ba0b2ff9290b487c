// Stand-in for the vault REST service and its sign-in service, used only to run and test the add-in on this
// machine. All state lives in memory: it starts from the seed file and changes with each request.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Grant = (string Subject, System.DateTime Expires);
using Query = System.Collections.Generic.Dictionary<string, string>;
using Reply = (int Status, string ContentType, byte[] Body);

namespace Vault
{
    /// <summary>
    /// In-memory vault REST service and sign-in service, served by HttpListener on 127.0.0.1.
    /// </summary>
    public sealed class VaultServer
    {
        private const string AccountType = "AccountNodeType";
        private const string VaultType = "VaultNodeType";
        private const string FolderType = "FolderNodeType";
        private const string ContainerType = "ContainerNodeType";
        private const string FileType = "FileNodeType";
        private const int Lifetime = 3600;
        private const string FolderExists = "A folder with the same name already exists.";
        private const string FileExists = "A file with the same name already exists, please choose another name.";
        private const string NodeMissing = "The node does not exist.";
        private const StringComparison IgnoreCase = StringComparison.OrdinalIgnoreCase;

        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private readonly object sync = new object();
        private readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
        private readonly Node root = new Node { Name = "", Type = "Root" };
        private readonly List<(string Id, string Email)> users = new List<(string Id, string Email)>();
        private readonly List<Client> clients = new List<Client>();
        private readonly List<(string ClientId, string Email, string Code)> pins = new List<(string ClientId, string Email, string Code)>();
        private readonly Dictionary<string, Grant> delegationTokens = new Dictionary<string, Grant>();
        private readonly Dictionary<string, Grant> clientTokens = new Dictionary<string, Grant>();
        private readonly Dictionary<string, string> nonces = new Dictionary<string, string>();
        private readonly HashSet<string> consents = new HashSet<string>();
        private readonly Dictionary<string, Upload> uploads = new Dictionary<string, Upload>();
        private HttpListener listener;
        private string baseUri = "http://127.0.0.1/";
        private string basePath = "/";

        /// <summary>
        /// Creates the server with its state read from the given seed file (vault-data.json).
        /// </summary>
        public VaultServer(string dataFile)
        {
            JObject data = ParseJson(File.ReadAllText(dataFile));
            users.AddRange(Items(data["users"]).Select(u => ((string)u["id"], (string)u["email"])));
            clients.AddRange(Items(data["clients"]).Select(c => new Client { Id = (string)c["client_id"], Name = (string)c["name"], Secret = (string)c["secret"] }));
            foreach (JObject account in Items(data["accounts"]))
            {
                LoadNode(account, AccountType, root);
            }
        }

        /// <summary>
        /// Starts serving on the prefix (e.g. "http://127.0.0.1:5599/") on background threads and returns at once.
        /// </summary>
        public void Start(string prefix)
        {
            prefix = prefix.EndsWith("/", StringComparison.Ordinal) ? prefix : prefix + "/";
            var uri = new Uri(prefix);
            if (uri.Host != "127.0.0.1" && !uri.Host.Equals("localhost", IgnoreCase))
            {
                throw new ArgumentException("The vault stand-in only binds 127.0.0.1.", nameof(prefix));
            }
            baseUri = prefix;
            basePath = uri.AbsolutePath;
            var http = new HttpListener();
            http.Prefixes.Add(prefix);
            http.Start();
            listener = http;
            new Thread(() => Listen(http)) { IsBackground = true, Name = "VaultServer" }.Start();
        }

        /// <summary>
        /// Stops serving. The in-memory state is kept, so Start may be called again.
        /// </summary>
        public void Stop()
        {
            HttpListener http = Interlocked.Exchange(ref listener, null);
            if (http != null && http.IsListening)
            {
                http.Stop();
                http.Close();
            }
        }

        private void Listen(HttpListener http)
        {
            while (http.IsListening)
            {
                try
                {
                    HttpListenerContext context = http.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                // Mono's HttpListener has already answered 411 to a POST/PUT without Content-Length, but still
                // hands the request over: skip it, so that nothing changes behind a failed reply.
                HttpListenerRequest http = context.Request;
                if ((http.HttpMethod == "POST" || http.HttpMethod == "PUT") && http.Headers["Content-Length"] == null
                    && http.Headers["Transfer-Encoding"] == null)
                {
                    context.Response.Abort();
                    return;
                }
                Reply reply = Run(ReadRequest(http));
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                context.Response.Abort();
            }
        }

        private Reply Run(Request request)
        {
            lock (sync)
            {
                try
                {
                    return Dispatch(request);
                }
                catch (VaultError error)
                {
                    return Fail(error.Code, error.Text, error.Status);
                }
                catch (Exception ex)
                {
                    return Fail("ServerError", ex.Message, 500);
                }
            }
        }

        private Request ReadRequest(HttpListenerRequest http)
        {
            string raw = (http.RawUrl ?? "/").Split('#')[0];
            int mark = raw.IndexOf('?');
            string path = mark >= 0 ? raw.Substring(0, mark) : raw;
            string query = mark >= 0 ? raw.Substring(mark + 1) : "";
            path = path.StartsWith(basePath, IgnoreCase) ? path.Substring(basePath.Length) : path;
            var body = new MemoryStream();
            if (http.HasEntityBody)
            {
                http.InputStream.CopyTo(body);
            }
            return new Request
            {
                Method = http.HttpMethod.ToUpperInvariant(),
                Path = Uri.UnescapeDataString(path).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                RawQuery = query,
                Query = ParseQuery(query),
                Body = body.ToArray(),
                Authorization = http.Headers["Authorization"],
            };
        }

        private Reply Dispatch(Request r)
        {
            List<string> p = r.Path;
            string head = p.Count > 0 ? p[0].ToLowerInvariant() : "";
            string second = p.Count > 1 ? p[1].ToLowerInvariant() : "";
            if (head == "nodes" || head == "upload")
            {
                r.Caller = Authenticate(r.Authorization);
                Require(r.Caller != null, "Unauthorized", "The credentials are not valid.", 401);
            }
            return (r.Method, head, second) switch
            {
                (_, "auth", _) => SignIn(r),
                ("GET", "link", _) => Link(p.Skip(1).ToList()),
                ("PUT", "upload", _) when p.Count == 2 => CommitUpload(p[1], r.Body),
                ("PUT", "nodes", "uuid") when p.Count == 3 => SetUploadSize(p[2], r.Query),
                (_, "nodes", "pth") => Nodes(r, p.Skip(2).ToList()),
                (_, "nodes", "grp") => Group(r),
                _ => UnknownRoute(),
            };
        }

        private Reply Nodes(Request r, List<string> path)
        {
            Query q = r.Query;
            Node node = Find(path, r.Caller);
            return r.Method switch
            {
                "GET" when path.Count == 0 => Ok(Children(Page(Sorted(root.Children.Where(a => IsMember(a.Users, r.Caller))), q))),
                "PUT" when !q.ContainsKey("description") => CreateFolder(path, r.Caller, Get(q, "nodeType")),
                "POST" when q.ContainsKey("replace") && !q.ContainsKey("rename") => BeginUpload(path, r.Caller, q),
                "GET" or "PUT" or "POST" or "DELETE" when node == null => NotFound(),
                "GET" => GetNode(node, q),
                "PUT" => SetDescription(node, ParseBody(r.Body)),
                "POST" when q.ContainsKey("rename") => Rename(node, q["rename"]),
                "POST" => SetAce(node, ParseBody(r.Body)),
                "DELETE" => Delete(node),
                _ => UnknownRoute(),
            };
        }

        private Reply GetNode(Node node, Query q)
        {
            if (q.ContainsKey("search"))
            {
                return Ok(Children(Page(Descendants(node).Where(n => n.Name.IndexOf(q["search"], IgnoreCase) >= 0), q)));
            }
            if (IsTrue(Get(q, "acl")))
            {
                return Ok(AclJson(EffectiveAces(node)));
            }
            JObject json = ChildJson(node);
            string children = Get(q, "children");
            if (children != null && children != "0" && !children.Equals("false", IgnoreCase))
            {
                json["children"] = ChildArray(Page(Sorted(node.Children), q));
                return Ok(json);
            }
            json["accountExProperties"] = AccountProps(AccountOf(node));
            json["folder_count"] = node.Children.Count(c => c.Type != FileType);
            json["file_count"] = node.Children.Count(c => c.Type == FileType);
            return Ok(json);
        }

        private static IEnumerable<Node> Descendants(Node node) => Sorted(node.Children).SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private Reply CreateFolder(List<string> path, string caller, string nodeType)
        {
            Node parent = Find(path.Take(path.Count - 1).ToList(), caller);
            Require(parent != null && IsFolderLike(parent), "NotFound", "The parent folder does not exist.");
            string name = path[path.Count - 1];
            Require(Child(parent, name) == null, "AlreadyExists", FolderExists);
            return Ok(ChildJson(Attach(parent, new Node { Name = name, Type = nodeType == ContainerType ? ContainerType : FolderType })));
        }

        private Reply Rename(Node node, string name)
        {
            Node other = Child(node.Parent, name);
            Require(node.Type != AccountType && node.Type != VaultType, "CannotRename", "This node cannot be renamed.");
            Require(!string.IsNullOrWhiteSpace(name) && name.IndexOfAny(new[] { '\\', '/' }) < 0, "InvalidName", "The name is not valid.");
            Require(other == null || other == node, "AlreadyExists", FolderExists);
            node.Name = name;
            return Ok(ChildJson(node));
        }

        private Reply Delete(Node node)
        {
            Require(node.Type != AccountType && node.Type != VaultType, "CannotDelete", "This node cannot be deleted.");
            node.Parent.Children.Remove(node);
            node.Parent = null;
            return Ok(new JObject { ["name"] = node.Name });
        }

        private Reply SetDescription(Node node, JObject body)
        {
            Require(node.Type == FileType, "NotAFile", "The node is not a file.");
            Require(body != null, "InvalidRequest", "The request body is not valid.");
            node.Description = (string)body["description"] ?? "";
            return Ok(ChildJson(node));
        }

        private Reply SetAce(Node node, JObject body)
        {
            Require(node.Type == VaultType || node.Type == FolderType, "InvalidNode", "Permissions can only be set on vaults and folders.");
            Require(body != null, "InvalidRequest", "The request body is not valid.");
            var user = users.FirstOrDefault(u => u.Id != null && u.Id == (string)body["user_id"]);
            Require(user.Id != null, "UnknownUser", "Unknown user.");
            bool valid = int.TryParse((string)body["permissions"], out int permissions) && permissions >= 0 && permissions <= 3;
            Require(valid, "InvalidRequest", "The permissions are not valid.");
            Ace ace = node.Aces.FirstOrDefault(a => a.Email.Equals(user.Email, IgnoreCase));
            if (ace == null)
            {
                ace = new Ace { Email = user.Email };
                node.Aces.Add(ace);
            }
            ace.Permissions = permissions;
            node.Aces.RemoveAll(a => a.Permissions == 0);
            return Ok(AclJson(node.Aces));
        }

        private static IEnumerable<Ace> EffectiveAces(Node node)
        {
            var aces = new List<Ace>();
            for (Node n = node; n != null; n = n.Parent)
            {
                aces.AddRange(n.Aces);
            }
            var byEmail = aces.GroupBy(a => a.Email, StringComparer.OrdinalIgnoreCase).Select(g => g.OrderByDescending(a => a.Permissions).First());
            return byEmail.OrderBy(a => a.Email, StringComparer.OrdinalIgnoreCase);
        }

        private Reply BeginUpload(List<string> path, string caller, Query q)
        {
            // The path names the folder and the query the file. A name that still holds the client's local
            // folders (a Windows path read on another system) keeps only its last part.
            Node folder = Find(path, caller);
            Require(folder != null && IsFolderLike(folder), "NotFound", "The folder does not exist.");
            string name = Get(q, "name") ?? string.Empty;
            name = name.Substring(name.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            Require(name.Length > 0, "InvalidRequest", "The file name is missing.");
            int.TryParse(Get(q, "replace"), out int mode);
            mode = mode == 1 || mode == 2 ? mode : 0;
            Node existing = Child(folder, name);
            Require(existing == null || existing.Type == FileType, "AlreadyExists", FolderExists);
            Require(existing == null || mode != 0, "FileExists", FileExists);
            name = existing != null && mode == 2 ? FreeName(folder, name) : name;
            string uuid = Guid.NewGuid().ToString("N");
            uploads[uuid] = new Upload { Folder = folder, Name = name, Mode = mode, Size = -1 };
            var version = new JObject { ["versionExProperties"] = new JObject { ["uuid"] = uuid } };
            return Ok(new JObject { ["name"] = name, ["children"] = new JArray(version) });
        }

        private Reply SetUploadSize(string uuid, Query q)
        {
            Require(uploads.TryGetValue(uuid, out Upload upload), "UnknownUpload", "Unknown upload.");
            Require(long.TryParse(Get(q, "size"), out long size) && size >= 0, "InvalidRequest", "The size is not valid.");
            upload.Size = size;
            return Ok(new JObject { ["fileExProperties"] = new JObject { ["upload_uri"] = baseUri + "upload/" + uuid } });
        }

        private Reply CommitUpload(string uuid, byte[] body)
        {
            uploads.TryGetValue(uuid, out Upload upload);
            Node file = upload == null ? null : Child(upload.Folder, upload.Name);
            string error = upload == null ? "Unknown upload."
                : upload.Size < 0 ? "The upload size was not set."
                : body.Length != upload.Size ? "The upload has " + body.Length + " bytes, expected " + upload.Size + "."
                : AccountOf(upload.Folder) == null ? "The folder does not exist."
                : file != null && file.Type != FileType ? FolderExists
                : file != null && upload.Mode == 0 ? FileExists
                : null;
            if (error != null)
            {
                return UploadXml(null, error);
            }
            if (file == null || upload.Mode == 2)
            {
                upload.Name = file == null ? upload.Name : FreeName(upload.Folder, upload.Name);
                file = Attach(upload.Folder, new Node { Name = upload.Name, Type = FileType, Description = "" });
            }
            file.Content = body;
            uploads.Remove(uuid);
            return UploadXml(file, "");
        }

        private Reply UploadXml(Node file, string text)
        {
            string message = file == null ? "<Message />"
                : "<Message><Name>" + Escape(file.Name) + "</Name><Link_uri>" + Escape(LinkUri(file)) + "</Link_uri><Description>"
                    + Escape(file.Description) + "</Description></Message>";
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Envelope><Error><Success>" + (file != null ? "true" : "false")
                + "</Success><Text>" + Escape(text) + "</Text></Error>\n" + message + "</Envelope>";
            return (200, "application/xml; charset=utf-8", Utf8.GetBytes(xml));
        }

        private static string FreeName(Node folder, string name)
        {
            int dot = name.LastIndexOf('.');
            string stem = dot > 0 ? name.Substring(0, dot) : name;
            string extension = dot > 0 ? name.Substring(dot) : "";
            return Enumerable.Range(1, int.MaxValue).Select(i => stem + " (" + i + ")" + extension).First(n => Child(folder, n) == null);
        }

        private Reply Group(Request r)
        {
            List<string> p = r.Path;
            bool vaultGroup = p.Count == 9 && Is(p, 4, "vaults") && Is(p, 6, "groups") && Is(p, 7, "Users");
            bool accountGroup = p.Count == 7 && Is(p, 4, "groups") && Is(p, 5, "Users");
            if (!Is(p, 2, "accounts") || !(accountGroup || vaultGroup) || (r.Method != "GET" && r.Method != "PUT"))
            {
                return UnknownRoute();
            }
            Node account = Find(p.GetRange(3, 1), r.Caller);
            Node group = vaultGroup ? Child(account, p[5]) : account;
            Require(group != null && (accountGroup || group.Type == VaultType), "NotFound", NodeMissing);
            string email = p[p.Count - 1];
            string member = group.Users.FirstOrDefault(u => u.Equals(email, IgnoreCase));
            if (r.Method == "GET")
            {
                Require(member != null, "NotMember", "The user is not a member of this group.");
                var found = new JObject { ["email"] = member };
                if (IsTrue(Get(r.Query, "eprop")))
                {
                    found["userExProperties"] = new JObject { ["id"] = FindUser(member).Id };
                }
                return Ok(found);
            }
            if (member == null)
            {
                Require(accountGroup || IsMember(account.Users, email), "NotAccountMember", "The user must be a member of the account first.");
                Require(email.IndexOf('@') > 0, "InvalidRequest", "The e-mail address is not valid.");
                if (FindUser(email).Email == null)
                {
                    int last = users.Select(u => u.Id != null && u.Id.StartsWith("u-") && int.TryParse(u.Id.Substring(2), out int n) ? n : 0).DefaultIfEmpty(0).Max();
                    users.Add(("u-" + (last + 1), email));
                }
                member = FindUser(email).Email;
                group.Users.Add(member);
            }
            return Ok(new JObject { ["email"] = member });
        }

        private Reply Link(List<string> path)
        {
            Node node = Find(path, null);
            if (node == null || node.Type == FileType)
            {
                return node == null ? (404, "text/plain; charset=utf-8", Utf8.GetBytes("Not found.")) : (200, "text/plain; charset=utf-8", node.Content ?? new byte[0]);
            }
            var html = new StringBuilder("<h1>" + Html(node.Name) + "</h1>\n<ul>\n");
            foreach (Node child in Sorted(node.Children))
            {
                html.Append("<li><a href=\"" + Html(LinkUri(child)) + "\">" + Html(child.Name) + "</a> (" + child.Type + ")</li>\n");
            }
            return HtmlPage(node.Name, html.Append("</ul>").ToString());
        }

        private Reply SignIn(Request r)
        {
            Query q = r.Query;
            return (r.Method + " " + string.Join("/", r.Path.Skip(1))).ToLowerInvariant() switch
            {
                "get pin/url" => KnownClient(Get(q, "client_id")) == null ? Fail("UnknownClient", "The client is not known.")
                    : Ok(new JObject { ["authorization_uri"] = baseUri + "auth/pin?client_id=" + Uri.EscapeDataString(q["client_id"]) }),
                "get pin" or "post pin" => PinPage(FormOrQuery(r)),
                "post pin/token" => PinToken(ParseBody(r.Body) ?? new JObject()),
                "get nonce" => Nonce(KnownClient(Get(q, "client_id"))),
                "post token" => ClientToken(ParseBody(r.Body) ?? new JObject()),
                "get authorization" => Authorization(r.Authorization, Get(q, "client_id"), Get(q, "email") ?? ""),
                "get consent" or "post consent" => Consent(FormOrQuery(r), r.Method == "POST"),
                "post delegation" => Delegation(r.Authorization, ParseBody(r.Body) ?? new JObject()),
                _ => UnknownRoute(),
            };
        }

        private Reply PinPage(Query form)
        {
            string clientId = Get(form, "client_id") ?? "";
            string email = Get(form, "email");
            if (string.IsNullOrEmpty(email))
            {
                return HtmlPage("Sign in", "<h1>Sign in</h1>\n<form method=\"post\" action=\"" + Html(baseUri + "auth/pin") + "\">\n"
                    + "<label>E-mail <input type=\"email\" name=\"email\" /></label>\n"
                    + "<input type=\"hidden\" name=\"client_id\" value=\"" + Html(clientId) + "\" />\n"
                    + "<button type=\"submit\">Get PIN</button>\n</form>");
            }
            if (KnownClient(clientId) == null || FindUser(email).Email == null)
            {
                return HtmlPage("Sign in", "<p id=\"error\">The e-mail address or the client is not known.</p>");
            }
            string code;
            do
            {
                code = (BitConverter.ToUInt32(RandomBytes(4), 0) % 1000000).ToString("D6");
            }
            while (pins.Any(x => x.Code == code && x.ClientId == clientId && x.Email.Equals(email, IgnoreCase)));
            pins.Add((clientId, email, code));
            return HtmlPage("Your PIN", "<p>Your PIN: <b id=\"pin\">" + code + "</b></p>");
        }

        private Reply PinToken(JObject body)
        {
            string email = (string)body["email"];
            var pin = pins.FirstOrDefault(x => x.ClientId == (string)body["client_id"] && x.Code == (string)body["pin"] && x.Email.Equals(email, IgnoreCase));
            Require(pin.Code != null, "InvalidPin", "The PIN is not valid.");
            pins.Remove(pin);
            return Ok(IssueDelegationToken(email));
        }

        private Reply Nonce(Client client)
        {
            Require(client != null, "UnknownClient", "The client is not known.");
            string code = NewHex();
            nonces[code] = client.Id;
            return Ok(new JObject { ["code"] = code });
        }

        private Reply ClientToken(JObject body)
        {
            try
            {
                string[] parts = ((string)body["assertion"] ?? "").Split('.');
                ParseJson(Utf8.GetString(Base64UrlDecode(parts[0])));
                JObject payload = ParseJson(Utf8.GetString(Base64UrlDecode(parts[1])));
                Client client = KnownClient((string)payload["iss"]);
                string nonce = (string)payload["nonce"] ?? "";
                if (parts.Length == 3 && client?.Secret != null && nonces.TryGetValue(nonce, out string owner) && owner == client.Id)
                {
                    using (var hmac = new HMACSHA256(Utf8.GetBytes(client.Secret)))
                    {
                        byte[] expected = hmac.ComputeHash(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]));
                        byte[] actual = Base64UrlDecode(parts[2]);
                        if (expected.Length == actual.Length && expected.Zip(actual, (a, b) => a ^ b).Aggregate(0, (x, y) => x | y) == 0)
                        {
                            nonces.Remove(nonce);
                            string token = NewHex();
                            clientTokens[token] = (client.Id, DateTime.UtcNow.AddSeconds(Lifetime));
                            return Ok(new JObject { ["token"] = token });
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A malformed assertion gets the same answer as a wrong one.
            }
            return Fail("InvalidClientAssertion", "The client assertion is not valid.");
        }

        private Reply Authorization(string header, string clientId, string email)
        {
            Require(HasClientToken(header, clientId), "InvalidClientToken", "The client token is not valid.");
            return Ok(new JObject
            {
                ["authorized"] = consents.Contains(ConsentKey(clientId, email)),
                ["authorization_uri"] = baseUri + "auth/consent?client_id=" + Uri.EscapeDataString(clientId) + "&email=" + Uri.EscapeDataString(email),
            });
        }

        private Reply Consent(Query form, bool grant)
        {
            string clientId = Get(form, "client_id") ?? "";
            string email = Get(form, "email") ?? "";
            Client client = KnownClient(clientId);
            if (client == null || email.Length == 0)
            {
                return HtmlPage("Consent", "<p id=\"error\">The client or the e-mail address is not known.</p>");
            }
            if (grant)
            {
                consents.Add(ConsentKey(clientId, email));
                return HtmlPage("Consent", "<p id=\"result\">Access granted.</p>");
            }
            return HtmlPage("Consent", "<p>" + Html(client.Name ?? client.Id) + " asks to access the vault as " + Html(email) + ".</p>\n"
                + "<form method=\"post\" action=\"" + Html(baseUri + "auth/consent") + "\">\n"
                + "<input type=\"hidden\" name=\"client_id\" value=\"" + Html(clientId) + "\" />\n"
                + "<input type=\"hidden\" name=\"email\" value=\"" + Html(email) + "\" />\n"
                + "<button type=\"submit\">Allow</button>\n</form>");
        }

        private Reply Delegation(string header, JObject body)
        {
            string clientId = (string)body["client_id"];
            string email = (string)body["email"];
            Require(HasClientToken(header, clientId), "InvalidClientToken", "The client token is not valid.");
            Require(!string.IsNullOrEmpty(email) && consents.Contains(ConsentKey(clientId, email)), "NotAuthorized", "The user has not authorized this client.");
            return Ok(IssueDelegationToken(email));
        }

        private JObject IssueDelegationToken(string email)
        {
            string token = NewHex();
            delegationTokens[token] = (email, DateTime.UtcNow.AddSeconds(Lifetime));
            return new JObject { ["token"] = token, ["expires"] = Lifetime };
        }

        private string Authenticate(string header)
        {
            if (header == null || !header.StartsWith("Basic ", IgnoreCase))
            {
                return null;
            }
            try
            {
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
                int colon = pair.IndexOf(':');
                string email = colon > 0 ? pair.Substring(0, colon) : null;
                bool valid = email != null && delegationTokens.TryGetValue(pair.Substring(colon + 1), out Grant grant)
                    && grant.Expires > DateTime.UtcNow && grant.Subject.Equals(email, IgnoreCase);
                return valid ? email : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private bool HasClientToken(string header, string clientId)
        {
            return header != null && header.StartsWith("Bearer ", IgnoreCase) && clientId != null
                && clientTokens.TryGetValue(header.Substring(7).Trim(), out Grant grant) && grant.Subject == clientId && grant.Expires > DateTime.UtcNow;
        }

        private Client KnownClient(string clientId) => clients.FirstOrDefault(c => clientId != null && c.Id == clientId);

        private static string ConsentKey(string clientId, string email) => clientId + "\n" + (email ?? "").ToLowerInvariant();

        private Node LoadNode(JObject json, string type, Node parent)
        {
            Node node = Attach(parent, new Node
            {
                Name = (string)json["name"],
                Type = (string)json["type"] ?? type,
                Description = (string)json["description"],
                Content = json["content"] == null ? null : Utf8.GetBytes((string)json["content"]),
                DeveloperAccount = (bool?)json["developer_account"] ?? false,
                Features = json["features"] as JObject ?? new JObject(),
                Users = Items(json["users"]).Select(u => (string)u).ToList(),
            });
            node.Aces.AddRange(Items(json["aces"]).Select(a => new Ace { Email = (string)a["email"], Permissions = (int)a["permissions"] }));
            foreach (JObject child in Items(json["vaults"]).Concat(Items(json["children"])))
            {
                LoadNode(child, node.Type == AccountType ? VaultType : FolderType, node);
            }
            for (int i = 1; i <= ((int?)json["generate_files"] ?? 0); i++)
            {
                string name = "file-" + i.ToString("D2") + ".txt";
                Attach(node, new Node { Name = name, Type = FileType, Description = "", Content = Utf8.GetBytes(name) });
            }
            return node;
        }

        private Node Find(List<string> path, string caller)
        {
            Node node = path.Count == 0 ? null : Child(root, path[0]);
            node = node != null && (caller == null || IsMember(node.Users, caller)) ? node : null;
            for (int i = 1; i < path.Count && node != null; i++)
            {
                node = Child(node, path[i]);
            }
            return node;
        }

        private static Node Child(Node parent, string name) => parent?.Children.FirstOrDefault(c => c.Name == name);

        private static Node Attach(Node parent, Node child)
        {
            child.Parent = parent;
            parent.Children.Add(child);
            return child;
        }

        private static bool IsFolderLike(Node node) => node.Type == VaultType || node.Type == FolderType || node.Type == ContainerType;

        private static Node AccountOf(Node node) => node == null || node.Type == AccountType ? node : AccountOf(node.Parent);

        private (string Id, string Email) FindUser(string email) => users.FirstOrDefault(u => u.Email.Equals(email, IgnoreCase));

        private static bool IsMember(List<string> members, string email) => members.Any(m => m.Equals(email, IgnoreCase));

        private static IEnumerable<Node> Sorted(IEnumerable<Node> nodes) => nodes.OrderBy(n => n.Name, StringComparer.OrdinalIgnoreCase);

        private static IEnumerable<Node> Page(IEnumerable<Node> nodes, Query q)
        {
            int page = int.TryParse(Get(q, "page"), out int p) && p > 0 ? p : 0;
            int perPage = int.TryParse(Get(q, "per_page"), out int n) ? n : 50;
            return perPage <= 0 || (long)page * perPage > int.MaxValue ? Enumerable.Empty<Node>() : nodes.Skip(page * perPage).Take(perPage);
        }

        private IEnumerable<string> NamesOf(Node node) => node == null || node == root ? Enumerable.Empty<string>() : NamesOf(node.Parent).Append(node.Name);

        private string LinkUri(Node node) => baseUri + "link/" + string.Join("/", NamesOf(node).Select(Uri.EscapeDataString));

        private JObject ChildJson(Node node)
        {
            var json = new JObject
            {
                ["name"] = node.Name,
                ["nodeType"] = node.Type,
                ["link_uri"] = LinkUri(node),
                ["dav_uri"] = "/nodes/pth/" + string.Join("/", NamesOf(node)),
            };
            if (node.Type == FileType)
            {
                json["description"] = node.Description ?? "";
            }
            else if (node.Type == AccountType)
            {
                json["accountExProperties"] = AccountProps(node);
            }
            return json;
        }

        private JArray ChildArray(IEnumerable<Node> nodes) => new JArray(nodes.Select(ChildJson));

        private JObject Children(IEnumerable<Node> nodes) => new JObject { ["children"] = ChildArray(nodes) };

        private static JToken AccountProps(Node account)
        {
            return account == null ? JValue.CreateNull() : new JObject
            {
                ["developer_account"] = account.DeveloperAccount,
                ["features"] = new JArray(account.Features.Properties().Select(f => new JObject { ["key"] = f.Name, ["value"] = f.Value })),
            };
        }

        private static JObject AclJson(IEnumerable<Ace> aces)
        {
            var list = new JArray(aces.Select(a => new JObject { ["email"] = a.Email, ["permissions"] = a.Permissions }));
            return new JObject { ["acl"] = new JObject { ["aces"] = list } };
        }

        private static bool Is(List<string> path, int index, string word) => index < path.Count && path[index].Equals(word, IgnoreCase);

        private static Query ParseQuery(string query)
        {
            var values = new Query(StringComparer.OrdinalIgnoreCase);
            foreach (string part in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                string key = Decode(eq >= 0 ? part.Substring(0, eq) : part);
                if (!values.ContainsKey(key))
                {
                    values[key] = Decode(eq >= 0 ? part.Substring(eq + 1) : "");
                }
            }
            return values;
        }

        private static string Decode(string text) => Uri.UnescapeDataString(text.Replace('+', ' '));

        private static string Get(Query values, string key) => values.TryGetValue(key, out string value) ? value : null;

        private static bool IsTrue(string value) => value == "1" || "true".Equals(value, IgnoreCase);

        private static Query FormOrQuery(Request r) => r.Method == "POST" ? ParseQuery(Utf8.GetString(r.Body).Trim() + "&" + r.RawQuery) : r.Query;

        private static JObject ParseJson(string text)
        {
            using (var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
            {
                return JObject.Load(reader);
            }
        }

        private static JObject ParseBody(byte[] body)
        {
            try
            {
                return ParseJson(Utf8.GetString(body));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static IEnumerable<JToken> Items(JToken token) => token as JArray ?? new JArray();

        private static byte[] Base64UrlDecode(string text)
        {
            string s = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }

        private byte[] RandomBytes(int count)
        {
            var buffer = new byte[count];
            random.GetBytes(buffer);
            return buffer;
        }

        private string NewHex() => string.Concat(RandomBytes(16).Select(b => b.ToString("x2")));

        private static string Escape(string text) => SecurityElement.Escape(text ?? "");

        private static string Html(string text) => WebUtility.HtmlEncode(text ?? "");

        private static void Require(bool condition, string code, string text, int status = 200)
        {
            if (!condition)
            {
                throw new VaultError { Code = code, Text = text, Status = status };
            }
        }

        private static Reply Ok(JObject message) => Envelope(true, null, null, message, 200);

        private static Reply Fail(string code, string text, int status = 200) => Envelope(false, code, text, new JObject(), status);

        private static Reply NotFound() => Fail("NotFound", NodeMissing);

        private static Reply UnknownRoute() => Fail("UnknownRoute", "The route does not exist.", 404);

        private static Reply Envelope(bool success, string code, string text, JObject message, int status)
        {
            var error = new JObject { ["success"] = success, ["error_code"] = code, ["error_text"] = text };
            var envelope = new JObject { ["error"] = error, ["message"] = message };
            return (status, "application/json; charset=utf-8", Utf8.GetBytes(envelope.ToString(Formatting.None)));
        }

        private static Reply HtmlPage(string title, string body)
        {
            string html = "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\" /><title>" + Html(title) + "</title></head>\n<body>\n" + body + "\n</body></html>";
            return (200, "text/html; charset=utf-8", Utf8.GetBytes(html));
        }

        private sealed class Node
        {
            public string Name, Type, Description;
            public Node Parent;
            public List<Node> Children = new List<Node>();
            public List<Ace> Aces = new List<Ace>();
            public List<string> Users = new List<string>();
            public byte[] Content;
            public bool DeveloperAccount;
            public JObject Features = new JObject();
        }

        private sealed class Ace
        {
            public string Email;
            public int Permissions;
        }

        private sealed class Client
        {
            public string Id, Name, Secret;
        }

        private sealed class Upload
        {
            public Node Folder;
            public string Name;
            public int Mode;
            public long Size;
        }

        private sealed class VaultError : Exception
        {
            public string Code, Text;
            public int Status;
        }

        private sealed class Request
        {
            public string Method, RawQuery, Authorization, Caller;
            public List<string> Path;
            public Query Query;
            public byte[] Body;
        }
    }
}
