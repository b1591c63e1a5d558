/*
 * Carries the login challenge and session cookie returned by the server.
 */
namespace GrandstreamInterface
{
    public class Response
    {
        public string challenge;

        public string cookie;
    }
}
