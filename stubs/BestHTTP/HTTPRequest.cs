// Replacement for the BestHTTP client (not its code), handing on to the framework's HttpClient.
// A request is sent when Send is called and its callback runs before Send returns.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public enum HTTPMethods { Get, Post }

    public class HTTPResponse
    {
        public string DataAsText { get; internal set; }
    }

    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Uri uri;
        readonly HTTPMethods method;
        readonly OnRequestFinishedDelegate callback;
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            method = methodType;
            this.callback = callback;
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        /// <summary>Calls back with the answer, or with a null response when the request fails.</summary>
        public void Send()
        {
            HTTPResponse response = null;
            try
            {
                HttpResponseMessage answer = method == HTTPMethods.Post
                    ? client.PostAsync(uri, new FormUrlEncodedContent(fields)).Result
                    : client.GetAsync(uri).Result;
                response = new HTTPResponse { DataAsText = answer.Content.ReadAsStringAsync().Result };
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e.Message);
            }
            if (callback != null) callback(this, response);
        }
    }
}
