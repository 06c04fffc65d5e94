// Stand-in for CloudRail (Com.Cloudrail.SI) and its Dropbox service: keeps the files in a local folder.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Android.Content;

namespace Com.Cloudrail.SI
{
    public static class CloudRail
    {
        public static string AppKey { get; set; }

        public static Intent AuthenticationResponse { get; set; }
    }
}

namespace Com.Cloudrail.SI.Services
{
    /// <summary>
    /// A Dropbox account kept in a local folder: the folder named by the environment variable
    /// CLOUD_DROPBOX_DIR, or else the folder "Dropbox" beside HOME. Login signs in as the local user
    /// with a new access token once the sign-in redirect has come back to the app (no browser);
    /// the other calls sign in the same way when needed, as the library does. The persisted state is {"accessToken":"..."}.
    /// </summary>
    public class Dropbox
    {
        static readonly object gate = new object();

        string accessToken;
        readonly Context context;
        readonly string redirectUri;

        public Dropbox(Context context, string clientId, string clientSecret, string redirectUri, string state)
        {
            this.context = context;
            this.redirectUri = redirectUri;
        }

        public string UserLogin => LoggedIn ? Environment.UserName : null;

        public string UserName => LoggedIn ? Environment.UserName : null;

        bool LoggedIn => !string.IsNullOrEmpty(accessToken);

        public void UseAdvancedAuthentication() { }

        public void Login()
        {
            lock (gate)
            {
                if (LoggedIn)
                    return;
            }
            WaitForRedirect();
            lock (gate)
            {
                Directory.CreateDirectory(Root);
                accessToken = Guid.NewGuid().ToString("N");
            }
        }

        // The sign-in page sends the browser back to the app's scheme (the redirect URI's last
        // segment); the app's activity hands that intent to CloudRail.AuthenticationResponse.
        void WaitForRedirect()
        {
            CloudRail.AuthenticationResponse = null;
            string scheme = redirectUri.TrimEnd('/').Substring(redirectUri.TrimEnd('/').LastIndexOf('/') + 1);
            var redirect = new Intent(Intent.ActionView, Android.Net.Uri.Parse(scheme + "://auth"));
            redirect.Categories.Add(Intent.CategoryBrowsable);
            context.StartActivity(redirect);
            for (int waited = 0; CloudRail.AuthenticationResponse == null; waited += 10)
            {
                if (waited >= 10000)
                    throw new InvalidOperationException("Authentication was not completed.");
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Logout()
        {
            lock (gate)
                accessToken = null;
        }

        public bool Exists(string path)
        {
            Login();
            string full = FullPath(path);
            return File.Exists(full) || Directory.Exists(full);
        }

        public void Upload(string path, Stream stream, long size, bool overwrite)
        {
            Login();
            string full = FullPath(path);
            lock (gate)
            {
                if (!overwrite && File.Exists(full))
                    throw new ArgumentException("File already exists: " + path);
                // The upload sends the declared size: fewer bytes in the stream fail, more are cut.
                var body = new byte[size];
                stream.ReadExactly(body);
                Directory.CreateDirectory(Path.GetDirectoryName(full));
                File.WriteAllBytes(full, body);
            }
        }

        public Stream Download(string path)
        {
            Login();
            string full = FullPath(path);
            lock (gate)
            {
                if (!File.Exists(full))
                    throw new FileNotFoundException("File not found: " + path, path);
                return new MemoryStream(File.ReadAllBytes(full));
            }
        }

        public string SaveAsString()
        {
            lock (gate)
                return LoggedIn ? JsonSerializer.Serialize(new SavedState { AccessToken = accessToken }) : "";
        }

        public void LoadAsString(string savedState)
        {
            var state = JsonSerializer.Deserialize<SavedState>(savedState);
            lock (gate)
                accessToken = state?.AccessToken;
        }

        static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("CLOUD_DROPBOX_DIR");
                if (!string.IsNullOrEmpty(dir))
                    return dir;
                string home = Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(home).TrimEnd('/')), "Dropbox");
            }
        }

        static string FullPath(string path) => Path.Combine(Root, path.TrimStart('/'));

        class SavedState
        {
            [JsonPropertyName("accessToken")]
            public string AccessToken { get; set; }
        }
    }
}
