/*
 * Keeps one shared instance that points at a Resources folder beside the executable and applies a
 * configured culture to the calling thread.
 */
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer.Internationalization
{
	public class HRResourceManager
	{
		private static HRResourceManager _instance = null;
		private string _cultureString;
		private string _resourcePath;
		private ResourceManager _resourceManager;
		public static HRResourceManager Instance
		{
			get
			{
				// Built on first access; later reads reuse the same object.
				if (_instance == null)
				{
					_instance = new HRResourceManager();
				}

				return _instance;
			}
		}

		private void SetResource()
		{
			this._resourceManager = System.Resources.ResourceManager.CreateFileBasedResourceManager("resource", this._resourcePath, null);
		}

		public void SetCulture()
		{
			CultureInfo cultureInfo = new CultureInfo(this._cultureString);

			// Setting both cultures makes formatting and resource lookups on this thread follow
			// one culture.
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
		}

		private HRResourceManager()
		{
			this._resourcePath = Application.StartupPath + @"/Resources";
		}
	}
}
