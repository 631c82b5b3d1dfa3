using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TTVProxy;
using TTVProxy.TTVApi;

/// <summary>
/// What the forms reach through AppContext.Service: one client of the TV service gives the channel
/// list and the guide; the records manager keeps the recordings and numbers them.
/// </summary>
public class ServiceHub
{
    public readonly ServiceClient Client;
    public readonly RecordsManager Recordings;

    public ServiceHub()
    {
        Client = new ServiceClient();
        Recordings = new RecordsManager();
    }
}

namespace TTVProxy.TTVApi
{
    public class Channel
    {
        public int id;
        public string name;
        public string group_name;
        public int epg_id;
        public string content_id;

        /// <summary>
        /// The id of the channel's stream at the engine.
        /// </summary>
        public string GetId()
        {
            return content_id;
        }

        public int GetEpgId()
        {
            return epg_id;
        }
    }

    public class Epg
    {
        public string name;
        public DateTime StartTime;
        public DateTime EndTime;
        public int channel_id;
    }

    /// <summary>
    /// The TV service over HTTP, at the address of the setting service/address. The login gives a
    /// session that the channel list and the guide need.
    /// </summary>
    public class ServiceClient
    {
        private string session;

        public bool LoggedIn
        {
            get { return session != null; }
        }

        public bool Login(string login, string password)
        {
            session = null;
            try
            {
                session = (string)JObject.Parse(Get("login?login=" + Uri.EscapeDataString(login) + "&password=" + Uri.EscapeDataString(password)))["session"];
            }
            catch (WebException)
            {
            }
            return LoggedIn;
        }

        /// <summary>
        /// The channel list.
        /// </summary>
        public List<Channel> GetChannels()
        {
            return JsonConvert.DeserializeObject<List<Channel>>(Get("channels?session=" + session));
        }

        /// <summary>
        /// The guide of one channel.
        /// </summary>
        public List<Epg> GetEpg(int epgId)
        {
            return JsonConvert.DeserializeObject<List<Epg>>(Get("epg?session=" + session + "&id=" + epgId));
        }

        private static string Get(string query)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(AppContext.Settings.GetString("service", "address", "http://127.0.0.1:8090/") + query);
        }
    }
}
