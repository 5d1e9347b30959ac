/*
 * Licenses a mainForm only when its LicenseKey, decrypted with oggEncrypt.getKey(), equals the
 * assembly's product name. Otherwise it throws with the trial text, or returns null when
 * exceptions are not allowed.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;

namespace pelveRio
{
    /// <summary>
    /// 製品キー（mainForm.LicenseKey）を確かめてライセンスを与える。
    /// キーがないか正しくなければLicenseExceptionを投げ、体験版として動かす
    /// </summary>
    public class oggFileLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // An instance that is not a mainForm is never licensed.
            mainForm form = instance as mainForm;
            if (form != null && isValidKey(form.LicenseKey))
            {
                return new oggFileLicense(form.LicenseKey);
            }
            if (allowExceptions)
            {
                throw new LicenseException(type, instance, oggResourceManager.GetString("TrialText"));
            }
            return null;
        }

        /// <summary>
        /// 製品キーを製品の鍵で復号すると製品名になるか
        /// </summary>
        private static bool isValidKey(string key)
        {
            // Null or empty keys are rejected without attempting to decrypt.
            if (String.IsNullOrEmpty(key))
            {
                return false;
            }
            try
            {
                return oggEncrypt.DecryptString(key, oggEncrypt.getKey()) == oggAssembly.AssemblyProduct;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        private class oggFileLicense : License
        {
            private string key;

            public oggFileLicense(string _key)
            {
                key = _key;
            }

            public override string LicenseKey
            {
                get { return key; }
            }

            /// <summary>
            /// Holds no resources, so there is nothing to release.
            /// </summary>
            public override void Dispose()
            {
            }
        }
    }
}
