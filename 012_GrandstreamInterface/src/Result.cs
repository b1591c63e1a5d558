/*
 * Reply shape: status "0" means success; response holds the login fields.
 */
using System.ComponentModel;

namespace GrandstreamInterface
{
    [Description]
    public class Result
    {
        public Response response;

        public string status;
    }
}
