// Stand-in for Android.Net.Uri: a parsed URI string.
namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) { return new Uri(uriString); }
        public static Uri FromFile(Java.IO.File file) { return new Uri("file://" + file.AbsolutePath); }
        public string Scheme => System.Uri.TryCreate(text, System.UriKind.Absolute, out var u) ? u.Scheme : null;
        public string Path => System.Uri.TryCreate(text, System.UriKind.Absolute, out var u) ? u.LocalPath : text;
        public string GetQueryParameter(string key)
        {
            int q = text.IndexOf('?');
            if (q < 0) return null;
            foreach (var part in text.Substring(q + 1).Split('&'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && System.Uri.UnescapeDataString(part.Substring(0, eq)) == key) return System.Uri.UnescapeDataString(part.Substring(eq + 1));
            }
            return null;
        }
        public override string ToString() { return text; }

        public class Builder : Java.Lang.Object
        {
            readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string query = "";
            public Builder Scheme(string scheme) { sb.Append(scheme).Append("://"); return this; }
            public Builder Authority(string authority) { sb.Append(authority); return this; }
            public Builder AppendPath(string segment) { sb.Append('/').Append(System.Uri.EscapeDataString(segment)); return this; }
            public Builder AppendQueryParameter(string key, string value)
            {
                query += (query.Length == 0 ? "?" : "&") + System.Uri.EscapeDataString(key) + "=" + System.Uri.EscapeDataString(value);
                return this;
            }
            public Uri Build() { return new Uri(sb + query); }
        }
    }
}
