using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    /// <summary>
    /// Base interface all settings classes
    /// </summary>
    public interface ISection
    {
        #region Methods

        /// <summary>
        /// Write settings as an xml object
        /// </summary>
        void ToXml(System.Xml.XmlWriter pXmlTextWriter);

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="pXmlPathNav">The p XML path nav.</param>
        void ReadXml(XPathNavigator pXmlPathNav);

        #endregion
    }
}
