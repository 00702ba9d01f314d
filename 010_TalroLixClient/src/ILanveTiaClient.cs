using System;

using TalroLix.Schema;

namespace TalroLix.Client
{
    /// <summary>
    /// What callers use of the client handed out by LanveTiaClient.Instance.
    /// </summary>
    public interface ILanveTiaClient
    {
        IConfiguration Configuration { get; }

        Response SendRequest(Request request);

        Response VoidTrans(TenderedTrans parent);
    }
}
