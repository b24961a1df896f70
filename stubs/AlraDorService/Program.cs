// Stand-in for the vendor's web service that AlraDor.API calls (status, user accounts, licences,
// product catalogue, logs). It keeps its state in memory, never grants a licence, reads its
// catalogue from data/products.json ("{base}" there becomes its own address) and serves the files
// under files/ (and under the folder named by ALRADOR_STANDIN_FILES), zipping a folder <name> on
// the fly when <name>.zip is asked for and no such file exists. It sends no mail: verification and
// reset codes come back in the answer and on the console.
// Usage: mono AlraDorService.exe <port> [folder holding data/ and files/, default: beside the exe]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlraDorService
{
    /// <summary>
    /// A user account, serialized with the fields of the client's UserDto.
    /// </summary>
    internal class User
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public int? UserRoleID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateClosed { get; set; }
        public bool HwVerify { get; set; }
        public string HwFingerprint { get; set; }
        public bool CamVerify { get; set; }
        public string CamSerialNumber { get; set; }
        public bool? Verified { get; set; }
        public bool? Active { get; set; }
        [JsonIgnore] public string Pwd;
        [JsonIgnore] public int Code;
        [JsonIgnore] public string ResetCode;
    }

    /// <summary>
    /// A log record, serialized with the fields of the client's LogRecordDto.
    /// </summary>
    internal class LogRecord
    {
        public int Id { get; set; }
        public int EventId { get; set; }
        public int UserId { get; set; }
        public string Val { get; set; }
        public DateTime LogTime { get; set; }
        public bool Active { get; set; } = true;
    }

    internal static class Program
    {
        private const int AdminRole = 1;
        private static readonly Dictionary<int, string> Roles = new Dictionary<int, string> { { AdminRole, "Admin" }, { 2, "User" } };
        private static readonly string[] LogTypes = { "User", "Licence", "Product" };
        // Event names with the id (1-based) of their log type.
        private static readonly (string Name, int Type)[] LogEvents =
        {
            ("Registration", 1), ("Verification", 1), ("Login", 1), ("Password reset", 1), ("Hardware", 1),
            ("Licence refused", 2), ("Product changed", 3), ("Download", 3)
        };
        private const string NoLicence = "Licence refused: this service grants no licences.";

        private static readonly List<User> Users = new List<User>();
        private static readonly Dictionary<string, int> Tokens = new Dictionary<string, int>();
        private static readonly List<LogRecord> Records = new List<LogRecord>();
        private static readonly Dictionary<string, int> Downloads = new Dictionary<string, int>();
        private static readonly Random Rnd = new Random();
        private static readonly byte[] Key = Guid.NewGuid().ToByteArray();
        private static JArray Products;
        private static string Folder;

        private static void Main(string[] args)
        {
            string address = $"http://127.0.0.1:{int.Parse(args[0])}/";
            Folder = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;
            Products = JArray.Parse(File.ReadAllText(Path.Combine(Folder, "data", "products.json")).Replace("{base}", address));

            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Listening on " + address);

            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string path = ctx.Request.Url.AbsolutePath.Trim('/');
                int code = 500;
                try
                {
                    if (path.StartsWith("files/"))
                    {
                        code = ServeFile(ctx.Response, Uri.UnescapeDataString(path.Substring(6)));
                    }
                    else
                    {
                        string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        object answer;
                        (code, answer) = Handle(ctx.Request, path.Split('/').Select(Uri.UnescapeDataString).ToArray(), body);
                        Reply(ctx.Response, code, answer);
                    }
                }
                catch (Exception e)
                {
                    // Like a web server, an unhandled fault answers 500 with no body (unless the
                    // client has gone, e.g. a cancelled download).
                    Console.WriteLine(e.Message);
                    code = 500;
                    try
                    {
                        Reply(ctx.Response, code, null);
                    }
                    catch (Exception)
                    {
                    }
                }
                Console.WriteLine($"{ctx.Request.HttpMethod} /{path} -> {code}");
            }
        }

        private static void Reply(HttpListenerResponse res, int code, object answer)
        {
            res.StatusCode = code;
            if (answer != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                res.ContentType = "application/json; charset=utf-8";
                res.ContentLength64 = data.Length;
                res.OutputStream.Write(data, 0, data.Length);
            }
            res.Close();
        }

        private static (int, object) Fail(int code, string message)
        {
            return (code, new { Message = message });
        }

        private static (int, object) Handle(HttpListenerRequest req, string[] seg, string body)
        {
            string route = req.HttpMethod + " " + string.Join("/", seg.Take(2));
            string arg = seg.Length > 2 ? string.Join("/", seg.Skip(2)) : null;
            JObject p = req.HttpMethod == "GET" || body.Length == 0 ? null : JObject.Parse(body);
            User caller = Caller(req);
            User user;
            JObject product;

            switch (route)
            {
                case "GET status/CheckStatus":
                    return (200, new { Functional = true, APIVersion = "1.0", Message = "Service is running." });

                case "POST user/AddUser":
                    return AddUser((string)p["Email"], (string)p["Username"], (string)p["Pwd"], 2, false, true);
                case "POST user/CreateUserAdmin":
                    return AddUser((string)p["Email"], (string)p["Username"], (string)p["Pwd"], (int)p["AccountRole"]["Id"], (bool)p["AutoVerifyEmail"], (bool)p["isActive"]);
                case "POST user/Verify":
                    if ((user = FindUser(arg)) == null) return Fail(404, "User not found.");
                    if (req.QueryString["token"] != user.Code.ToString()) return Fail(400, "Invalid verification code.");
                    user.Verified = true;
                    Log("Verification", user.Id, user.Email);
                    return (200, new { JWT = IssueToken(user), Message = "Email verified." });
                case "POST user/ResendVerification":
                    if ((user = FindUser(arg)) == null) return Fail(404, "User not found.");
                    user.Code = Rnd.Next(100000, 1000000);
                    Console.WriteLine($"Verification code for {user.Email}: {user.Code}");
                    return (200, new { Message = $"Verification code {user.Code} sent to {user.Email}." });
                case "POST user/Login":
                    user = FindUser((string)p["Email"]);
                    if (user == null || user.Pwd != (string)p["Password"])
                        return (400, new { IsLoggedIn = false, invalidLoginMessage = "Wrong email or password.", Message = "Wrong email or password." });
                    Log("Login", user.Id, user.Email);
                    return (200, new { IsLoggedIn = true, JwtToken = IssueToken(user), User = UserInfo(user), Message = "Logged in." });
                case "GET user/GetUser":
                    user = arg == null ? FindUser(req.QueryString["email"]) : Users.Find(u => u.Id.ToString() == arg);
                    return user == null ? Fail(404, "User not found.") : (200, new { User = UserInfo(user) });
                case "GET user/GetUsers":
                    return (200, new { Users });
                case "GET user/Roles":
                    return (200, new { Roles = Roles.Select(r => new { Id = r.Key, RoleName = r.Value }) });
                case "POST user/PasswordReset":
                    if ((user = FindUser((string)p["Email"])) == null) return Fail(404, "User not found.");
                    if (string.IsNullOrEmpty((string)p["Code"]))
                    {
                        // First step: issue a code.
                        user.ResetCode = Rnd.Next(100000, 1000000).ToString();
                        Console.WriteLine($"Password reset code for {user.Email}: {user.ResetCode}");
                        return (200, new { Message = $"Reset code {user.ResetCode} sent to {user.Email}." });
                    }
                    if ((string)p["Code"] != user.ResetCode) return Fail(400, "Invalid reset code.");
                    user.Pwd = (string)p["NewPassword"];
                    user.ResetCode = null;
                    Log("Password reset", user.Id, user.Email);
                    return (200, new { Message = "Password changed." });
                case "POST user/UserHardware":
                    if ((user = FindUser((string)p["Email"])) == null) return Fail(404, "User not found.");
                    string hw = (string)p["hwFingerprint"], cam = (string)p["camSerialNumber"];
                    // Without override, stored hardware details are not replaced by other ones.
                    if (!(bool)p["overrideHWChanges"] && (Differs(user.HwFingerprint, hw) || Differs(user.CamSerialNumber, cam)))
                        return Fail(409, "Other hardware is registered for this user.");
                    user.HwVerify = (bool?)p["hwVerify"] ?? user.HwVerify;
                    user.CamVerify = (bool?)p["camVerify"] ?? user.CamVerify;
                    user.HwFingerprint = string.IsNullOrEmpty(hw) ? user.HwFingerprint : hw;
                    user.CamSerialNumber = string.IsNullOrEmpty(cam) ? user.CamSerialNumber : cam;
                    Log("Hardware", user.Id, $"{hw} {cam}");
                    return (200, new { Message = "Hardware stored." });
                case "GET user/Authenticated":
                    return caller == null ? (401, null) : (200, new { Message = "Authenticated." });
                case "GET user/AuthenticatedAdmin":
                    return caller == null ? (401, null) : caller.UserRoleID != AdminRole ? (403, null) : (200, new { Message = "Authenticated admin." });

                case "POST license/CreateLicense":
                case "POST license/ActivateLicense":
                    Log("Licence refused", caller?.Id ?? 0, (string)p["SerialNumber"]);
                    return (403, new { ActivatedNewLicense = false, Message = NoLicence });
                case "GET license/GetLicenses":
                case "GET license/GetLicensesDetailed":
                case "GET license/GetLicenseDetailed":
                    // The store is always empty.
                    return (200, new { Licenses = new object[0] });
                case "GET license/LicenseTypes":
                    return (200, new { LicenseTypes = new[] { new { Id = 1, LicTypeName = "Trial", Active = true }, new { Id = 2, LicTypeName = "LifeTime", Active = true } } });

                case "GET product/GetProducts":
                    return (200, new { Products });
                case "POST product/AddProduct":
                    if (FindProduct("ProductName", (string)p["Name"]) != null) return Fail(409, "Product exists.");
                    int id = Products.Max(x => (int)x["Product"]["Id"]) + 1;
                    Products.Add(JObject.FromObject(new
                    {
                        Product = new { Id = id.ToString(), Sku = p["Sku"], ProductName = p["Name"], ProductShortName = p["ShortName"], ProductImageLink = p["ProductImageLink"], Active = true },
                        Versions = new object[0]
                    }));
                    Log("Product changed", caller?.Id ?? 0, "added " + p["Name"]);
                    return (200, new { Message = $"Product {id} added." });
                case "PUT product/UpdateProduct":
                    if ((product = FindProduct("Id", arg)) == null) return Fail(404, "Product not found.");
                    p["Id"] = arg;
                    product["Product"] = p;
                    Log("Product changed", caller?.Id ?? 0, "updated " + arg);
                    return (200, new { Message = "Product updated." });
                case "POST product/GetVersion":
                    if ((product = FindProduct("ProductName", (string)p["ProductName"])) == null) return Fail(404, "Product not found.");
                    return (200, new { ProductName = p["ProductName"], Version = Latest(product)?["NewVersion"] });
                case "POST product/SetProductVersion":
                    if ((product = FindProduct("ProductName", (string)p["ProductName"])) == null) return Fail(404, "Product not found.");
                    // Newest first: the program takes the active version with the lowest index.
                    ((JArray)product["Versions"]).Insert(0, JObject.FromObject(new
                    {
                        ProductId = (int)product["Product"]["Id"], NewVersion = p["Version"], DateReleased = DateTime.Now,
                        DownloadLink = p["DownloadLink"], ModuleFolder = p["ModuleFolder"], ExecutableFile = p["ExecutableFile"], Active = true
                    }));
                    Log("Product changed", caller?.Id ?? 0, $"{p["ProductName"]} {p["Version"]}");
                    return (200, new { Message = "Version set." });
                case "PUT product/UpdateVersion":
                    product = Products.Cast<JObject>().FirstOrDefault(x => (string)x["Product"]["Sku"] == (string)p["SKU"] && (string)x["Product"]["ProductShortName"] == (string)p["ShortName"]);
                    JToken version = product?["Versions"].FirstOrDefault(v => (string)v["NewVersion"] == (string)p["Version"]);
                    if (version == null) return Fail(404, "Version not found.");
                    foreach (string field in new[] { "DateReleased", "DownloadLink", "ModuleFolder", "ExecutableFile" })
                        version[field] = p[field];
                    Log("Product changed", caller?.Id ?? 0, $"{p["ShortName"]} {p["Version"]}");
                    return (200, new { Message = "Version updated." });
                case "GET product/GetMasterAppLink":
                    // The link travels in Message.
                    return (200, new { Message = (string)Latest(FindProduct("Id", "1"))?["DownloadLink"] });
                case "POST product/ProductDownloaded":
                    if (FindProduct("Id", arg) == null) return Fail(404, "Product not found.");
                    Downloads[arg] = Downloads.TryGetValue(arg, out int n) ? n + 1 : 1;
                    Log("Download", caller?.Id ?? 0, $"product {arg}, download {Downloads[arg]}");
                    return (200, new { Message = $"Download {Downloads[arg]} counted." });

                case "GET log/types":
                    return (200, new { logTypes = LogTypes.Select((t, i) => new { Id = i + 1, LogType1 = t, Active = true }) });
                case "GET log/events":
                    return (200, new { logEvents = LogEvents.Select((e, i) => new { Id = i + 1, LogTypeId = e.Type, EventName = e.Name, Active = true }) });
                case "GET log/records":
                    // log/records/user/{id} gives one user's records.
                    return (200, new { logRecords = Records.Where(r => arg == null || "user/" + r.UserId == arg) });
            }
            // license/{serial} and unknown routes: not found, with no body.
            return (404, null);
        }

        private static (int, object) AddUser(string email, string name, string pwd, int role, bool verified, bool active)
        {
            if (FindUser(email) != null) return Fail(409, "A user with this email exists.");
            var user = new User
            {
                Id = Users.Count + 1, Email = email, Username = name, Pwd = pwd, UserRoleID = role, DateCreated = DateTime.Now,
                Verified = verified, Active = active, Code = Rnd.Next(100000, 1000000)
            };
            Users.Add(user);
            Console.WriteLine($"Verification code for {email}: {user.Code}");
            Log("Registration", user.Id, email);
            return (200, new { UserInfo = UserInfo(user), VerificationCode = user.Code, Message = "User added." });
        }

        private static User FindUser(string email)
        {
            return Users.Find(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        private static object UserInfo(User user)
        {
            return new
            {
                User = user,
                Role = new { Id = user.UserRoleID, RoleName = Roles.TryGetValue(user.UserRoleID ?? 0, out string r) ? r : null },
                Licenses = new object[0]
            };
        }

        private static bool Differs(string stored, string given)
        {
            return !string.IsNullOrEmpty(stored) && !string.IsNullOrEmpty(given) && stored != given;
        }

        /// <summary>
        /// The user of a bearer token this service issued, or null.
        /// </summary>
        private static User Caller(HttpListenerRequest req)
        {
            string auth = req.Headers["Authorization"] ?? "";
            return auth.StartsWith("Bearer ") && Tokens.TryGetValue(auth.Substring(7), out int id) ? Users.Find(u => u.Id == id) : null;
        }

        /// <summary>
        /// A JWT (HS256, signed with this run's key) naming the user and role.
        /// </summary>
        private static string IssueToken(User user)
        {
            string head = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "."
                + Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { sub = user.Id, email = user.Email, role = user.UserRoleID, jti = Guid.NewGuid() })));
            string token;
            using (var hmac = new HMACSHA256(Key))
                token = head + "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(head)));
            Tokens[token] = user.Id;
            return token;
        }

        private static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static JObject FindProduct(string field, string value)
        {
            return Products.Cast<JObject>().FirstOrDefault(x => (string)x["Product"][field] == value);
        }

        /// <summary>
        /// The newest active version (lowest index), or null.
        /// </summary>
        private static JToken Latest(JObject product)
        {
            return product?["Versions"].FirstOrDefault(v => (bool?)v["Active"] == true);
        }

        private static void Log(string eventName, int userId, string val)
        {
            Records.Add(new LogRecord
            {
                Id = Records.Count + 1, EventId = Array.FindIndex(LogEvents, e => e.Name == eventName) + 1,
                UserId = userId, Val = val, LogTime = DateTime.Now
            });
            Console.WriteLine($"{eventName} (user {userId}): {val}");
        }

        private static int ServeFile(HttpListenerResponse res, string name)
        {
            foreach (string dir in new[] { Path.Combine(Folder, "files"), Environment.GetEnvironmentVariable("ALRADOR_STANDIN_FILES") })
            {
                if (string.IsNullOrEmpty(dir)) continue;
                string file = Path.Combine(dir, name), folder = Path.ChangeExtension(file, null);
                byte[] data = null;
                if (File.Exists(file))
                {
                    data = File.ReadAllBytes(file);
                }
                else if (file.EndsWith(".zip") && Directory.Exists(folder))
                {
                    // The package holds the folder's contents.
                    string tmp = Path.GetTempFileName();
                    File.Delete(tmp);
                    ZipFile.CreateFromDirectory(folder, tmp);
                    data = File.ReadAllBytes(tmp);
                    File.Delete(tmp);
                }
                if (data == null) continue;
                res.ContentType = "application/octet-stream";
                res.ContentLength64 = data.Length;
                res.OutputStream.Write(data, 0, data.Length);
                res.Close();
                return 200;
            }
            res.StatusCode = 404;
            res.Close();
            return 404;
        }
    }
}
