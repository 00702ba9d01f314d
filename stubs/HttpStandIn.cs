// Shared by the HTTP stand-ins of stubs/ (AchGateway, OpenEdgeGateway, TsysGateway, TalroLixServer),
// each of which compiles this file: a listener on this machine, at the prefix it is given, that hands
// every request to the stand-in's Answer and sends back the reply that it returns.
using System;
using System.Net;
using System.Threading;

namespace StandIns
{
    public abstract class HttpStandIn
    {
        private readonly HttpListener _Listener = new HttpListener();

        /// <summary>The prefix is a loopback URL such as http://127.0.0.1:PORT/.</summary>
        protected HttpStandIn(string prefix)
        {
            _Listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            _Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Listener.Close();
        }

        /// <summary>The reply to one request, and its content type.</summary>
        protected abstract byte[] Answer(HttpListenerRequest request, out string contentType);

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _Listener.GetContext(); }
                catch (Exception) { return; }
                string contentType;
                byte[] reply = Answer(context.Request, out contentType);
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }
    }
}
