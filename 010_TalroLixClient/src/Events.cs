using System;

using TalroLix.Schema;

namespace TalroLix.Client
{
    public delegate void RequestCompleted(Request request);

    public delegate void RequestError(Request request, ErrorEventArgs e);

    public class ErrorEventArgs : EventArgs
    {
        private int code;
        private string message;

        public int Code { get { return code; } }
        public string Message { get { return message; } }

        public ErrorEventArgs(int code, string message)
        {
            this.code = code;
            this.message = message;
        }
    }

    /// <summary>
    /// A way to the processor: Send replaces the package with the processor's answer and raises
    /// the events for its requests.
    /// </summary>
    public interface IConnection
    {
        event RequestCompleted OnResponseReceived;
        event RequestError OnRequestError;

        void Send(ref Package package);
    }
}
