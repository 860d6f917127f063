// Stand-in for the e-mail service's .NET SDK (sib_api_v3_sdk) and its v3 API server, which are
// not to be had here: only what src/ calls. The real package takes its place unchanged.
using System;
using System.Collections.Generic;

namespace sib_api_v3_sdk.Client
{
    public class Configuration
    {
        public static Configuration Default = new Configuration();

        public Dictionary<string, string> ApiKey = new Dictionary<string, string>();

        public void AddApiKey(string keyName, string key)
        {
            ApiKey[keyName] = key;
        }
    }

    public class ApiException : Exception
    {
        public int ErrorCode { get; }

        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
