/*
 * Resolves relative URIs against the folder given at construction, ignoring the parser's base URI,
 * so a DTD named only by file name is read there.
 */
using System;
using System.Xml;

namespace BpDownloader.Models.Denno
{
    /// <summary>
    /// XmlDocument上でのDTDへの外部参照解決用 [直リン無効対策]
    /// </summary>
    public class XmlLocalUrlResolver : XmlUrlResolver
    {
        private Uri localUri;
        public XmlLocalUrlResolver(Uri localUri)
        {
            this.localUri = localUri;
        }
        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            return (base.ResolveUri(localUri, relativeUri));
        }
    }

}
