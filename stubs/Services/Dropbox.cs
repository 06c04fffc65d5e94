// Stand-in for Dropbox.CoreApi.Android (Dropbox Core API sign-in): a local session; sign-in is not rebuilt.
using System;
using Android.Content;
using Dropbox.CoreApi.Android.Session;

namespace Dropbox.CoreApi.Android
{
    public class DropboxApi : Java.Lang.Object
    {
        public DropboxApi(ISession session)
        {
            Session = session;
        }

        public ISession Session { get; }
    }

    /// <summary>
    /// StartOAuth2Authentication records a pending sign-in and opens the sign-in screen; back in the
    /// app, the next AuthenticationSuccessful reports it and FinishAuthentication
    /// links the session with a new access token.
    /// </summary>
    public class AndroidAuthSession : Java.Lang.Object, ISession
    {
        // The path part of the library's sign-in redirect (its auth version).
        public static string RedirectPath = "1";

        bool pending;

        public AndroidAuthSession(AppKeyPair appKeyPair)
        {
            AppKeyPair = appKeyPair;
        }

        public AppKeyPair AppKeyPair { get; }

        public string OAuth2AccessToken { get; set; }

        public bool IsLinked => !string.IsNullOrEmpty(OAuth2AccessToken);

        // Opens the library's sign-in screen over the app; it closes at once, so the app resumes
        // as it does after the user signs in.
        public void StartOAuth2Authentication(Context context)
        {
            pending = true;
            context.StartActivity(new Intent(context, typeof(AuthActivity)));
        }

        public bool AuthenticationSuccessful() => pending;

        public void FinishAuthentication()
        {
            if (!pending)
                throw new Java.Lang.IllegalStateException("No pending authentication.");
            pending = false;
            OAuth2AccessToken = Guid.NewGuid().ToString("N");
        }

        public void Unlink()
        {
            OAuth2AccessToken = null;
        }
    }
}

namespace Dropbox.CoreApi.Android
{
    // The library's sign-in screen: sign-in is not rebuilt, so it finishes as soon as it opens.
    public class AuthActivity : global::Android.App.Activity
    {
        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Finish();
        }
    }
}

namespace Dropbox.CoreApi.Android.Session
{
    public interface ISession
    {
        bool IsLinked { get; }
        void Unlink();
    }

    public class AppKeyPair : Java.Lang.Object
    {
        public AppKeyPair(string key, string secret)
        {
            Key = key;
            Secret = secret;
        }

        public string Key { get; }
        public string Secret { get; }
    }
}

namespace Dropbox.CoreApi.Android.Models
{
    // The app imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}
