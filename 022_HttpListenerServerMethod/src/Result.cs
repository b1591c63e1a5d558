/*
 * Holds the status and token fields deserialized from the login reply JSON.
 */
using System;
using System.ComponentModel;

namespace HttpListenerServerMethod
{
    [Serializable]
    public class Result
    {
        [Description]
        public string status { get; set; }

        [Description]
        public string token { get; set; }
    }
}
