using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Xml.Linq;

namespace GarsaTecMobile.Data.TRH_Proxy
{
    /// <summary>
    /// Client of the restaurant's web service, an ASMX service: each call posts its fields as a form to
    /// Url/METHOD and the service answers with an XML value. Url comes from TRH_PROXY_URL.
    /// </summary>
    public class TRH_Proxy
    {
        static readonly HttpClient http = new HttpClient();

        public TRH_Proxy()
        {
            Url = Environment.GetEnvironmentVariable("TRH_PROXY_URL") ?? "http://localhost:8642/TRH_Proxy.asmx";
        }

        public string Url { get; set; }

        /// <summary>
        /// Signs a guest up to the eClub; false when the service refuses the entry. A failure to reach
        /// the service throws.
        /// </summary>
        public bool eClubSubmitted(string email, string firstName, string lastName, string birthday, string hasKids, int storeId, bool isTest)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "email", email },
                { "firstName", firstName },
                { "lastName", lastName },
                { "birthday", birthday },
                { "hasKids", hasKids },
                { "storeId", storeId.ToString() },
                { "isTest", isTest ? "true" : "false" },
            });
            using (var response = http.Send(new HttpRequestMessage(HttpMethod.Post, Url + "/eClubSubmitted") { Content = form }))
            {
                response.EnsureSuccessStatusCode();
                return bool.Parse(XElement.Load(response.Content.ReadAsStream()).Value);
            }
        }
    }
}
