// Stand-ins of the Facebook SDK (Facebook.Unity) and the Twitter plug-in (Twitter): sharing services
// that are not rebuilt. A share writes what would be posted to the console and answers the callback.
using System;

namespace Facebook.Unity
{
    public interface IShareResult { }

    public delegate void FacebookDelegate<T>(T result);

    public static class FB
    {
        class ShareResult : IShareResult { }

        public static void Share(string text, FacebookDelegate<IShareResult> callback)
        {
            Console.WriteLine("[Facebook] post: " + text);
            callback(new ShareResult());
        }
    }
}

namespace Twitter
{
    public delegate void PostTweetCallback(bool success);

    public static class API
    {
        public static void PostTweet(string text, PostTweetCallback callback)
        {
            Console.WriteLine("[Twitter] tweet: " + text);
            callback(true);
        }
    }
}
