/*
 * Contract for web request handlers: the parsed request comes in, and the handler writes status,
 * headers and body back through the ref parameters.
 */
namespace ALDEREL.SimpleWebServer
{
	public interface IWebRequestHandler
	{
		void HandleRequest(string Method, string URL, string POSTBody, HTTPHeader[] RequestHeaders, RequestParameter[] GET, RequestParameter[] POST, ref string Status, ref HTTPHeader[] ResponseHeaders, ref byte[] ResponseBody);
	}
}
