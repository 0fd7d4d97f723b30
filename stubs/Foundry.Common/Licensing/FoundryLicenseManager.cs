// Replacement for the maker's Foundry.Common library: reads licence files and checks their XML signature.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Foundry.Common.Licensing
{
    public static class FoundryLicenseManager
    {
        /// <summary>
        /// The licence beside the program: &lt;assembly file name without extension&gt;.lic.xml in
        /// the folder of the type's assembly.
        /// </summary>
        public static ProductLicense GetLicense(Type type, string publicKey)
        {
            var location = type.Assembly.Location;
            var fileName = Path.Combine(Path.GetDirectoryName(location), Path.GetFileNameWithoutExtension(location) + ".lic.xml");

            return GetLicense(type, fileName, publicKey);
        }

        /// <summary>
        /// A licence only when the file is XML carrying an enveloped XML signature over the whole
        /// document that verifies against the RSA public key (RSAKeyValue XML); otherwise null.
        /// </summary>
        public static ProductLicense GetLicense(Type type, string fileName, string publicKey)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    return null;
                }

                var document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                document.Load(fileName);

                // Exactly one signature, a child of the root element, whose one reference is the
                // whole document ("").
                var signatures = document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                if (signatures.Count != 1 || signatures[0].ParentNode != document.DocumentElement)
                {
                    return null;
                }

                var signedXml = new SignedXml(document);
                signedXml.LoadXml((XmlElement)signatures[0]);

                if (signedXml.SignedInfo.References.Count != 1 || ((Reference)signedXml.SignedInfo.References[0]).Uri != string.Empty)
                {
                    return null;
                }

                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(publicKey);

                    return signedXml.CheckSignature(rsa) ? new ProductLicense() : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
