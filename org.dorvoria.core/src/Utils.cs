/*
 * Scales a value by display density, adding 0.5, then truncating to int.
 */
namespace org.dorvoria.core {
	public static class Utils {
		public static int GetDiP (int pixels) {
			return (int) (pixels * Android.App.Application.Context.Resources.DisplayMetrics.Density + 0.5f);
		}
	}
}
