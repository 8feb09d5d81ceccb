using System;
using System.Xml;

using ZENVAREL.ServicesModel.Persistence;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// The older saved form of a log file path: &lt;relative&gt; (to My Documents) and &lt;path&gt;.
    /// </summary>
    public class FilePath
    {
        public FilePath(XmlNode xnPath)
        {
            Relative = xnPath.ValueOrDefault("relative", false);
            Path = xnPath.ValueOrDefault("path", String.Empty);
        }

        public bool Relative { get; }
        public string Path { get; }
    }
}
