using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ZENVAREL.Policy
{
    /// <summary>
    /// Policies read from an optional XML file: one element per policy, named by its type, with an optional
    /// instance-id attribute and one child element per setting, e.g.
    /// &lt;policies&gt;&lt;TextStreamPolicyData&gt;&lt;HideSendControls&gt;true&lt;/HideSendControls&gt;&lt;/TextStreamPolicyData&gt;&lt;/policies&gt;
    /// </summary>
    public class PolicyManager : IPolicyManager
    {
        private readonly XElement m_xePolicies;

        public PolicyManager(string strPath)
        {
            m_xePolicies = File.Exists(strPath) ? XElement.Load(strPath) : new XElement("policies");
        }

        public bool TryGetPolicy<T>(out T Policy, string strInstanceId = null) where T : class, new()
        {
            XElement xePolicy = m_xePolicies.Elements(typeof(T).Name)
                .Where(x => (string)x.Attribute("instance-id") == null || (string)x.Attribute("instance-id") == strInstanceId)
                .OrderBy(x => (string)x.Attribute("instance-id") == null)
                .FirstOrDefault();

            Policy = null;
            if (xePolicy == null)
            {
                return false;
            }

            Policy = new T();
            foreach (XElement xeSetting in xePolicy.Elements())
            {
                typeof(T).GetProperty(xeSetting.Name.LocalName)?.SetValue(Policy, XmlConvert.ToBoolean(xeSetting.Value));
            }
            return true;
        }
    }
}
