// Stand-in for Microsoft.Web.Administration.ServerManager (IIS 7+ configuration API, not served here).
// It keeps the application pools in a small applicationHost.config-shaped XML file: the path in the
// APPLICATIONHOST_CONFIG environment variable, else applicationHost.config next to this assembly.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class ServerManager : IDisposable
    {
        private readonly string _path;
        private readonly XDocument _doc;

        public ServerManager()
        {
            _path = Environment.GetEnvironmentVariable("APPLICATIONHOST_CONFIG");
            if (string.IsNullOrEmpty(_path))
                _path = Path.Combine(Path.GetDirectoryName(typeof(ServerManager).Assembly.Location), "applicationHost.config");
            _doc = File.Exists(_path) ? XDocument.Load(_path)
                : new XDocument(new XElement("configuration", new XElement("system.applicationHost", new XElement("applicationPools"))));
            ApplicationPools = new ApplicationPoolCollection(_doc.Root.Element("system.applicationHost").Element("applicationPools"));
        }

        public ApplicationPoolCollection ApplicationPools { get; private set; }

        public void CommitChanges()
        {
            _doc.Save(_path);
        }

        /// <summary>
        /// Disposing does nothing here, while the library's ServerManager releases the
        /// configuration system it opened.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public sealed class ApplicationPoolCollection
    {
        private readonly XElement _section;

        internal ApplicationPoolCollection(XElement section)
        {
            _section = section;
        }

        public ApplicationPool Add(string name)
        {
            if (_section.Elements("add").Any(e => (string)e.Attribute("name") == name))
                throw new COMException("Cannot add duplicate collection entry of type 'add' with unique key attribute 'name' set to '" + name + "'");
            var add = new XElement("add", new XAttribute("name", name ?? ""));
            _section.Add(add);
            return new ApplicationPool(add);
        }
    }
}
