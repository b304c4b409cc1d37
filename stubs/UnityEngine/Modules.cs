// Stand-ins for small Unity modules: SceneManagement (scene loads at the end of the frame), Networking
// (a real HTTP GET), Playables (a director that records its plays), Timeline, Advertisements (ShowResult)
// and SocialPlatforms (the local user).
using System;
using System.Net.Http;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestScene(sceneName); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        private readonly string url;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public DownloadHandler downloadHandler { get; private set; } = new DownloadHandler();

        private UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        /// <summary>Does the GET at once; the operation it returns is done.</summary>
        public UnityWebRequestAsyncOperation Send()
        {
            // This blocks until the GET ends or fails after five seconds, unlike Unity's Send,
            // which returns at once and finishes over later frames.
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                using (HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    responseCode = (long)r.StatusCode;
                    downloadHandler.text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        public int plays;
        /// <summary>
        /// This only counts calls, while Unity's director starts playing its timeline.
        /// </summary>
        public void Play() { plays++; }
    }
}

namespace UnityEngine.Timeline
{
    public class TimeControlPlayable { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
    }
}
