/*
 * Settings for the built-in web server: on/off switch, port (80 by default), and an optional
 * password.
 */
namespace DaldeTix.Data
{
	public class WebServerConfig
	{
		private bool mEnableWebServer = false;
		private int  mServerPort = 80;

		public bool EnableWebServer { get { return mEnableWebServer; } set { mEnableWebServer = value; } }
		public int ServerPort { get { return mServerPort; } set { mServerPort = value; } }

		public bool EnablePassword = false;
		public string Password = string.Empty;
	}
}
