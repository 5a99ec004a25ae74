// Stand-in web server (see Program.cs): carries one HttpListener request (method, path, query, headers,
// cookies, body) into ASP.NET and its response (status, headers, cookies, body) back out.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public class ListenerWorkerRequest : HttpWorkerRequest
    {
        readonly HttpListenerContext context;
        readonly HttpListenerRequest request;
        readonly HttpListenerResponse response;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        bool headersSent;

        public ListenerWorkerRequest(HttpListenerContext context)
        {
            this.context = context;
            request = context.Request;
            response = context.Response;
        }

        public override string GetUriPath() { return request.Url.AbsolutePath; }
        public override string GetQueryString() { string q = request.Url.Query; return q.Length > 0 ? q.Substring(1) : ""; }
        public override string GetRawUrl() { return request.RawUrl; }
        public override string GetHttpVerbName() { return request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + request.ProtocolVersion; }
        public override string GetRemoteAddress() { return request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return request.LocalEndPoint.Port; }
        public override string GetServerName() { return request.Url.Host; }
        // A page method or a web service operation comes as /Page.aspx/Method: the file, then the path info.
        static readonly System.Text.RegularExpressions.Regex FileAndInfo =
            new System.Text.RegularExpressions.Regex(@"^(.*?\.(?:aspx|asmx|ashx|axd))(/.*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        public override string GetFilePath() { var m = FileAndInfo.Match(request.Url.AbsolutePath); return m.Success ? m.Groups[1].Value : request.Url.AbsolutePath; }
        public override string GetPathInfo() { var m = FileAndInfo.Match(request.Url.AbsolutePath); return m.Success ? m.Groups[2].Value : ""; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }

        public override string MapPath(string virtualPath)
        {
            string app = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            string rel = virtualPath.StartsWith(app, StringComparison.OrdinalIgnoreCase) ? virtualPath.Substring(app.Length) : virtualPath;
            return Path.Combine(HttpRuntime.AppDomainAppPath, rel.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index) { return request.Headers[GetKnownRequestHeaderName(index)]; }

        public override string GetUnknownRequestHeader(string name) { return request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new System.Collections.Generic.List<string[]>();
            foreach (string name in request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    list.Add(new[] { name, request.Headers[name] });
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return null; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            return request.HasEntityBody ? request.InputStream.Read(buffer, 0, size) : 0;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            response.StatusCode = statusCode;
            response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) { SendHeader(GetKnownResponseHeaderName(index), value); }

        public override void SendUnknownResponseHeader(string name, string value) { SendHeader(name, value); }

        void SendHeader(string name, string value)
        {
            // Headers that arrive once the body has started are dropped here without any error.
            if (headersSent) return;
            switch (name.ToLowerInvariant())
            {
                case "content-length": response.ContentLength64 = long.Parse(value); break;
                case "content-type": response.ContentType = value; break;
                case "location": response.RedirectLocation = value; break;
                // ASP.NET's values for these headers are not passed on; HttpListener sets framing
                // and connection headers itself, so the client never sees what ASP.NET chose.
                case "transfer-encoding": case "connection": case "keep-alive": break;
                default: response.Headers.Add(name, value); break;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            headersSent = true;
            if (length > 0) response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename)) SendResponseFromFile(file.SafeFileHandle.DangerousGetHandle(), offset, length, file);
        }

        /// <summary>
        /// Unlike a full web server, this host cannot send a file by handle and throws
        /// NotSupportedException; only the file-name overload streams a file.
        /// </summary>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }

        void SendResponseFromFile(IntPtr unused, long offset, long length, FileStream file)
        {
            headersSent = true;
            if (length < 0) length = file.Length - offset;
            file.Seek(offset, SeekOrigin.Begin);
            var buffer = new byte[64 * 1024];
            while (length > 0)
            {
                int n = file.Read(buffer, 0, (int)Math.Min(buffer.Length, length));
                if (n <= 0) break;
                response.OutputStream.Write(buffer, 0, n);
                length -= n;
            }
        }

        public override void FlushResponse(bool finalFlush) { headersSent = true; response.OutputStream.Flush(); }

        public override void EndOfRequest() { Done.Set(); }
    }
}
