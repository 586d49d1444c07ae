// Stand-in for the school's cloud service (kaoqin002): a small host that serves OBTANIXService.asmx
// in-process. An HttpListener on 127.0.0.1 takes each request and hands it to ASP.NET
// (HttpRuntime.ProcessRequest) through a SimpleWorkerRequest that carries the body and headers.
// Usage: mono kaoqin002.exe <port> <data file>
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace SafeBodyguard.com.briviren.kaoqin002
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string data = Path.GetFullPath(args[1]);
            // The output folder holds the .asmx and, in bin/, this assembly (copied by the build).
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", AppDomain.CurrentDomain.BaseDirectory);
            host.Run(port, data);
        }
    }

    public class Host : MarshalByRefObject
    {
        /// <summary>
        /// Unlike MarshalByRefObject's default lease, which lets an idle remoted object expire
        /// after a few minutes, returning null keeps this Host alive across the AppDomain boundary
        /// for as long as Run loops.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Run(int port, string dataFile)
        {
            Store.Load(dataFile);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("kaoqin002 on http://127.0.0.1:" + port + "/OBTANIXService.asmx, data " + dataFile);
            while (true)
            {
                Request request = new Request(listener.GetContext());
                HttpRuntime.ProcessRequest(request);
                request.Done.WaitOne();
            }
        }
    }

    public class Request : SimpleWorkerRequest
    {
        HttpListenerContext context;
        byte[] body;
        MemoryStream output = new MemoryStream();
        public ManualResetEvent Done = new ManualResetEvent(false);

        public Request(HttpListenerContext context)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.context = context;
            MemoryStream input = new MemoryStream();
            context.Request.InputStream.CopyTo(input);
            body = input.ToArray();
        }

        public override string GetHttpVerbName()
        {
            return context.Request.HttpMethod;
        }

        public override string GetRawUrl()
        {
            return context.Request.RawUrl;
        }

        public override string GetKnownRequestHeader(int index)
        {
            // Content-Length comes from the body already read in the constructor, not from the
            // client's header.
            if (index == HeaderContentLength)
            {
                return body.Length.ToString();
            }
            return context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return context.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            string[] names = context.Request.Headers.AllKeys;
            string[][] headers = new string[names.Length][];
            for (int i = 0; i < names.Length; i++)
            {
                headers[i] = new string[] { names[i], context.Request.Headers[names[i]] };
            }
            return headers;
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name == "Content-Type")
            {
                context.Response.ContentType = value;
            }
            else if (name != "Content-Length" && name != "Transfer-Encoding" && name != "Connection" && name != "Keep-Alive")
            {
                context.Response.AddHeader(name, value);
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            output.Write(data, 0, length);
        }

        /// <summary>
        /// Output is only buffered here; EndOfRequest sends it all at once with its length.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            try
            {
                context.Response.ContentLength64 = output.Length;
                context.Response.OutputStream.Write(output.GetBuffer(), 0, (int)output.Length);
                context.Response.Close();
            }
            catch (Exception e)
            {
                // The connection closed before the reply; the service goes on with the next one.
                Console.Error.WriteLine(GetRawUrl() + ": " + e.Message);
                context.Response.Abort();
            }
            Done.Set();
        }
    }
}
