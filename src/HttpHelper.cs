using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace IPToUSB
{
    public class HttpHelper
    {
        //POST the body as JSON to the url, with the given headers, and return the response text
        public static string HttpPost(string url, string body, Dictionary<String, String> headers)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                if (headers != null)
                {
                    foreach (KeyValuePair<String, String> header in headers)
                    {
                        // Applied after the JSON default, so a caller's Content-Type overrides it.
                        client.Headers[header.Key] = header.Value;
                    }
                }
                // A non-success status throws WebException instead of returning the body.
                return client.UploadString(url, "POST", body);
            }
        }
    }
}
