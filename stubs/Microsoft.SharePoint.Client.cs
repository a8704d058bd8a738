// Stand-in for the SharePoint client library; ExecuteQuery stands in for the host web.
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Script.Serialization;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext : IDisposable
    {
        readonly string url;

        public ClientContext(string webFullUrl) { url = webFullUrl; }

        public Web Web { get; } = new Web();

        public event EventHandler<WebRequestEventArgs> ExecutingWebRequest;

        /// <summary>
        /// Unlike the real library, which sends queued operations to the server, this stub raises
        /// ExecutingWebRequest, prints the site, Authorization header and queued requests as JSON
        /// to the console, then clears the queue.
        /// </summary>
        public void ExecuteQuery()
        {
            WebRequestEventArgs args = new WebRequestEventArgs();
            ExecutingWebRequest?.Invoke(this, args);
            Console.WriteLine(new JavaScriptSerializer().Serialize(
                new { Site = url, Authorization = args.WebRequestExecutor.RequestHeaders["Authorization"], Requests = Web.Lists.Queue }));
            Web.Lists.Queue.Clear();
        }

        public void Dispose() { }
    }

    public class Web { public ListCollection Lists { get; } = new ListCollection(); }

    public class ListCollection
    {
        internal readonly List<object> Queue = new List<object>();

        public List Add(ListCreationInformation parameters)
        {
            Queue.Add(parameters);
            return new List { Queue = Queue };
        }
    }

    public class List
    {
        internal List<object> Queue;

        public ListItem AddItem(ListItemCreationInformation parameters) { return new ListItem { Queue = Queue }; }
    }

    public class ListItem : Dictionary<string, object>
    {
        internal List<object> Queue;

        public void Update() { Queue.Add(this); }
    }

    public class ListCreationInformation
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public int TemplateType { get; set; }
        public QuickLaunchOptions QuickLaunchOption { get; set; }
    }

    public class ListItemCreationInformation { }

    public enum ListTemplateType { Contacts = 105 }

    public enum QuickLaunchOptions { Off, On }

    public class WebRequestEventArgs : EventArgs { public WebRequestExecutor WebRequestExecutor { get; } = new WebRequestExecutor(); }

    public class WebRequestExecutor { public WebHeaderCollection RequestHeaders { get; } = new WebHeaderCollection(); }
}
