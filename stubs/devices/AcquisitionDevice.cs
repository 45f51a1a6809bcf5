// Stand-in for the image acquisition devices (the WIA scanner and camera), which this machine
// does not have. Each device hands over the newest image file of a folder named by a setting:
// the environment variable SVIEW5_SCANNER_DIR for the scanner, SVIEW5_CAMERA_DIR for the camera.
// No folder set, or an empty folder, means no device.
using System;
using System.IO;
using System.Linq;

namespace SView5
{
	public static class AcquisitionDevice
	{
		/// <summary>The file the device hands over (0 scanner, 1 camera), or null when there is no device.</summary>
		public static string Acquire(int device)
		{
			string dir = Environment.GetEnvironmentVariable(device == 0 ? "SVIEW5_SCANNER_DIR" : "SVIEW5_CAMERA_DIR");
			if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
				return null;
			FileInfo newest = new DirectoryInfo(dir).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
			return newest == null ? null : newest.FullName;
		}
	}
}
