// Stand-in for the Facebook and Twitter sign-in and share plug-in for Android (not the plug-in):
// in memory, signed out at start; signing in always succeeds, and what is posted is kept for a
// run to read and printed. See README.md.
using System.Collections.Generic;

public static class FacebookAndroid
{
	public static bool signedIn;
	public static readonly List<string> posts = new List<string>();
	public static void init(string appId) { }
	public static bool isSessionValid() => signedIn;
	public static void loginWithRequestedPermissions(string[] permissions) => signedIn = true;
	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		posts.Add(caption);
		System.Console.Error.WriteLine("Facebook post: " + caption);
	}
}

public static class TwitterAndroid
{
	public static bool signedIn;
	public static readonly List<string> posts = new List<string>();
	public static void init(string consumerKey, string consumerSecret) { }
	public static bool isLoggedIn() => signedIn;
	public static void showLoginDialog() => signedIn = true;
	public static void postUpdate(string status)
	{
		posts.Add(status);
		System.Console.Error.WriteLine("Twitter post: " + status);
	}
}
