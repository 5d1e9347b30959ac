/*
 * Checks the licence path of the main window: without a key LicenseKey is empty and
 * LicenseManager.Validate throws, and setting either malformed key throws at once and leaves
 * validation failing.
 */
using System.ComponentModel;
using Xunit;

namespace pelveRio.Tests
{
	public class LicenseTests
	{
		[Fact]
		public void NoProductKeyRunsTheTrial()
		{
			UI.Run(delegate
			{
				mainForm form = UI.NewForm();
				Assert.True(string.IsNullOrEmpty(form.LicenseKey));
				Assert.Throws<LicenseException>(delegate { LicenseManager.Validate(typeof(mainForm), form); });
				form.Dispose();
			});
		}

		[Theory]
		[InlineData("ABCDE-FGHJK-LMNPQ")]   // not base64: the key decrypts to nothing
		[InlineData("QUJDREVGR0g=")]        // base64 that fails to decrypt
		public void AWrongProductKeyIsRefused(string key)
		{
			UI.Run(delegate
			{
				mainForm form = UI.NewForm();
				try
				{
					Assert.Throws<LicenseException>(delegate { form.LicenseKey = key; });
					Assert.Throws<LicenseException>(delegate { LicenseManager.Validate(typeof(mainForm), form); });
				}
				finally
				{
					// Resetting the key is wrapped because it can throw LicenseException as well;
					// the form is disposed either way.
					try { form.LicenseKey = null; } catch (LicenseException) { }
					form.Dispose();
				}
			});
		}
	}
}
