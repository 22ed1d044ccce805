// Stand-in for Unity's UnityEngine.Networking and WWWForm: requests made at once with HttpClient, or read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's WWWForm and UnityWebRequest family. A form becomes an HttpContent body, and
    /// SendWebRequest either sends it through one shared HttpClient or reads a non-http URL as a
    /// local file. It then hands the bytes to the download handler, whose subclasses build a
    /// Texture2D or AudioClip. Unlike Unity, where a request proceeds over later frames, every
    /// result and error here is set before SendWebRequest returns.
    /// </summary>
    public class WWWForm
    {
        class Part
        {
            public string field, fileName, mimeType;
            public byte[] data;
        }

        readonly List<Part> parts = new List<Part>();

        public void AddField(string fieldName, string value)
        {
            parts.Add(new Part { field = fieldName, data = Encoding.UTF8.GetBytes(value) });
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
        {
            parts.Add(new Part { field = fieldName, data = contents, fileName = fileName ?? "file.dat", mimeType = mimeType ?? "application/octet-stream" });
        }

        // multipart/form-data when there is binary data, else application/x-www-form-urlencoded.
        internal HttpContent ToContent()
        {
            if (!parts.Any(p => p.fileName != null))
            {
                return new FormUrlEncodedContent(parts.Select(p => new KeyValuePair<string, string>(p.field, Encoding.UTF8.GetString(p.data))));
            }
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (Part p in parts)
            {
                if (p.fileName == null)
                {
                    content.Add(new ByteArrayContent(p.data), p.field);
                }
                else
                {
                    ByteArrayContent file = new ByteArrayContent(p.data);
                    file.Headers.ContentType = MediaTypeHeaderValue.Parse(p.mimeType);
                    content.Add(file, p.field, p.fileName);
                }
            }
            return content;
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        HttpContent body;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }
        public string method { get; set; }
        // Seconds; 0 waits without limit.
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandler() };
        }

        // A null form posts an empty form.
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandler(), body = (formData ?? new WWWForm()).ToContent() };
        }

        public static string UnEscapeURL(string s)
        {
            return WebUtility.UrlDecode(s);
        }

        // The whole request runs here, so it is done when this returns.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            byte[] data = null;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                data = SendHttp();
            }
            else
            {
                string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                if (File.Exists(path))
                {
                    data = File.ReadAllBytes(path);
                    responseCode = 200;
                }
                else
                {
                    Fail("Cannot connect to destination host");
                }
            }
            if (downloadHandler != null && data != null)
            {
                downloadHandler.Receive(data, Path.GetFileNameWithoutExtension(url.Split('?')[0]));
            }
            isDone = true;
            UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation { webRequest = this };
            op.Complete();
            return op;
        }

        byte[] SendHttp()
        {
            using (CancellationTokenSource cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource())
            {
                try
                {
                    HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url) { Content = body };
                    using (HttpResponseMessage response = client.Send(request, cts.Token))
                    {
                        responseCode = (int)response.StatusCode;
                        if (responseCode >= 400)
                        {
                            error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                        }
                        MemoryStream buffer = new MemoryStream();
                        response.Content.ReadAsStream(cts.Token).CopyTo(buffer);
                        return buffer.ToArray();
                    }
                }
                catch (OperationCanceledException)
                {
                    Fail("Request timeout");
                }
                catch (HttpRequestException e)
                {
                    SocketException s = e.InnerException as SocketException;
                    Fail(s != null && s.SocketErrorCode == SocketError.HostNotFound ? "Cannot resolve destination host" : "Cannot connect to destination host");
                }
                catch (Exception e) when (e is UriFormatException || e is InvalidOperationException)
                {
                    Fail("Cannot resolve destination host");
                }
                return null;
            }
        }

        void Fail(string message)
        {
            isNetworkError = true;
            responseCode = 0;
            error = message;
        }

        /// <summary>
        /// Does nothing here, unlike Unity, where Dispose releases the request's native resources
        /// and its handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler
    {
        internal DownloadHandler()
        {
        }

        public byte[] data { get; private set; }

        public string text
        {
            get { return data == null ? "" : Encoding.UTF8.GetString(data); }
        }

        internal virtual void Receive(byte[] bytes, string name)
        {
            data = bytes;
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        internal DownloadHandlerTexture()
        {
        }

        // Null when nothing was received.
        public Texture2D texture { get; private set; }

        internal override void Receive(byte[] bytes, string name)
        {
            base.Receive(bytes, name);
            texture = Texture2D.FromBytes(bytes, name);
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerTexture)www.downloadHandler).texture;
        }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        internal DownloadHandlerAudioClip()
        {
        }

        // Null when nothing was received.
        public AudioClip audioClip { get; private set; }

        internal override void Receive(byte[] bytes, string name)
        {
            base.Receive(bytes, name);
            audioClip = AudioClip.FromBytes(bytes, name);
        }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerAudioClip)www.downloadHandler).audioClip;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerTexture() };
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            // audioType is ignored here, since AudioClip.FromBytes gets only the bytes and the
            // file name, whereas Unity uses the type to decode the clip.
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerAudioClip() };
        }
    }

    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
        string fileName { get; }
        string contentType { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        public MultipartFormDataSection(string name, string data)
        {
            sectionName = name;
            sectionData = Encoding.UTF8.GetBytes(data);
        }

        public string sectionName { get; private set; }
        public byte[] sectionData { get; private set; }
        public string fileName { get { return null; } }
        public string contentType { get { return "text/plain; charset=utf-8"; } }
    }

    public class MultipartFormFileSection : IMultipartFormSection
    {
        public MultipartFormFileSection(string name, byte[] data, string fileName, string contentType)
        {
            sectionName = name;
            sectionData = data;
            this.fileName = fileName;
            this.contentType = contentType;
        }

        public string sectionName { get; private set; }
        public byte[] sectionData { get; private set; }
        public string fileName { get; private set; }
        public string contentType { get; private set; }
    }
}
