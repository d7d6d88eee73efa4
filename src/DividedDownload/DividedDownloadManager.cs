using System;

namespace DividedDownload
{
	/// <summary>
	/// Downloads or deletes the asset bundles of the chosen world-map areas.
	/// </summary>
	public class DividedDownloadManager
	{
		public void Download(int[] areas)
		{
			throw new NotImplementedException();
		}

		public void Delete(int[] areas)
		{
			throw new NotImplementedException();
		}

		public void Update()
		{
			throw new NotImplementedException();
		}
	}
}
