/*
 * Reads the product name and version from the running assembly's metadata.
 */
using System.Reflection;

namespace pelveRio
{
	/// <summary>
	/// アセンブリの製品名とバージョン
	/// </summary>
	internal static class oggAssembly
	{
		public static string AssemblyProduct
		{
			get
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				// Without an AssemblyProductAttribute the product name is an empty string rather
				// than an exception.
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		public static string AssemblyVersion
		{
			get
			{
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}
	}
}
