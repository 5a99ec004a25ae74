// Stand-in for Microsoft.Web.Administration.ApplicationPool and its parts (not served here): each
// property the installer sets writes the attribute of the same name in the pool's <add> element, as IIS keeps it.
using System;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ProcessModelIdentityType
    {
        NetworkService = 2,
        SpecificUser = 3
    }

    /// <summary>
    /// Only Classic is declared here, with the same value as in Microsoft.Web.Administration, which
    /// also has Integrated (0).
    /// </summary>
    public enum ManagedPipelineMode
    {
        Classic = 1
    }

    public abstract class ConfigurationElement
    {
        protected readonly XElement Element;

        internal ConfigurationElement(XElement element)
        {
            Element = element;
        }

        internal XElement Child(string name)
        {
            var child = Element.Element(name);
            if (child == null)
                Element.Add(child = new XElement(name));
            return child;
        }

        protected void Set(string name, object value)
        {
            Element.SetAttributeValue(name, value);
        }
    }

    public sealed class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XElement element) : base(element) { }

        public ApplicationPoolProcessModel ProcessModel { get { return new ApplicationPoolProcessModel(Child("processModel")); } }
        public ApplicationPoolRecycling Recycling { get { return new ApplicationPoolRecycling(Child("recycling")); } }
        /// <summary>
        /// These properties can only be set in this stub, while Microsoft.Web.Administration also
        /// lets them be read.
        /// </summary>
        public bool AutoStart { set { Set("autoStart", value ? "true" : "false"); } }
        public bool Enable32BitAppOnWin64 { set { Set("enable32BitAppOnWin64", value ? "true" : "false"); } }
        public ManagedPipelineMode ManagedPipelineMode { set { Set("managedPipelineMode", value); } }
        public long QueueLength { set { Set("queueLength", value); } }
        public string ManagedRuntimeVersion { set { Set("managedRuntimeVersion", value); } }
    }

    public sealed class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XElement element) : base(element) { }

        public ProcessModelIdentityType IdentityType { set { Set("identityType", value); } }
        public string UserName { set { Set("userName", value); } }
        public string Password { set { Set("password", value); } }
        /// <summary>
        /// LINQ to XML writes a TimeSpan as an XML duration such as "PT20M", not in the "00:20:00"
        /// form that IIS keeps.
        /// </summary>
        public TimeSpan IdleTimeout { set { Set("idleTimeout", value); } }
    }

    public sealed class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(XElement element) : base(element) { }

        public ApplicationPoolPeriodicRestart PeriodicRestart { get { return new ApplicationPoolPeriodicRestart(Child("periodicRestart")); } }
    }

    public sealed class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(XElement element) : base(element) { }

        public long PrivateMemory { set { Set("privateMemory", value); } }
        public TimeSpan Time { set { Set("time", value); } }
    }
}
