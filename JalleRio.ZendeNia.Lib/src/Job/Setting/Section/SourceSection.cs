/*
 * Describes where a job gets its audio, as a source mode plus HTTP, FTP, local file, XML-feed and
 * template settings, and saves and loads it as XML. ToXml writes a "source" element with one child
 * element per group, putting text values in CDATA and flags in attributes. ReadXml reads the same
 * layout back, using a group only when its element has children, and converts FTP data from files
 * that lack a readable FTP type. Clone gives a new instance with its own template-settings
 * dictionary, so changing the clone's settings leaves the original alone.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using JalleRio.ZendeNia.Lib.Job.Execution.Sources;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section {
    public class SourceSection : ISection, ICloneable {

        #region --- Construcor ---
        public SourceSection() {
        }
        #endregion

        #region --- Methods ---
        public object Clone() {
            #region - Init -
            // Each string cloned with Clone().ToString() must be non-null or this throws;
            // string.Clone returns the same instance, so these values share their string objects,
            // which cannot change.
            SourceSection pClone = new SourceSection {
                //Init
                _sourcenum = _sourcenum,
                _httpurl = _httpurl.Clone().ToString(),
                _httpaut = _httpaut,
                _httpautusername = _httpautusername.Clone().ToString(),
                _httpautpassword = _httpautpassword.Clone().ToString(),
                _ftptype = _ftptype,
                _ftphostname = _ftphostname.Clone().ToString(),
                _ftpconnectiontype = _ftpconnectiontype.Clone().ToString(),
                _ftpusername = _ftpusername.Clone().ToString(),
                _ftppassword = _ftppassword.Clone().ToString(),
                _ftpfile = _ftpfile.Clone().ToString(),
                _ftprfc1738 = _ftprfc1738,
                _file = _file.Clone().ToString(),
                _fileremovefinish = _fileremovefinish,
                _xmlurl = _xmlurl.Clone().ToString(),
                _xmlxpathaudiofile = _xmlxpathaudiofile.Clone().ToString(),
                _xmlxpathaudioversion = _xmlxpathaudioversion.Clone().ToString(),
                _xmlaudiovalideuntilenabled = _xmlaudiovalideuntilenabled,
                _xmlxpathaudiovalidateuntil = _xmlxpathaudiovalidateuntil.Clone().ToString(),
                _templateid = _templateid,
                _templatedescription = _templatedescription
            };

            //Settings
            foreach (KeyValuePair<string, string> pSetting in this._templatesettings) {
                // The clone's dictionary starts empty, so Add cannot meet a duplicate key here.
                pClone._templatesettings.Add(pSetting.Key, pSetting.Value);
            }
            #endregion

            // Return
            return pClone;
        }
        #endregion

        #region --- Properities ---

        #region -- Source --
        /// <summary>
        /// Saved as the "mode" attribute by name and read back with Enum.Parse.
        /// </summary>
        public SourceEnum Source {
            get => _sourcenum;
            set => _sourcenum = value;
        }
        #endregion

        #region - HTTP -
        public string HTTPUrl {
            get => _httpurl;
            set => _httpurl = value;
        }

        public bool HTTPAutorisation {
            get => _httpaut;
            set => _httpaut = value;
        }

        public string HTTPAutorisationUsername {
            get => _httpautusername;
            set => _httpautusername = value;
        }

        public string HTTPAutorisationPassword {
            get => _httpautpassword;
            set => _httpautpassword = value;
        }
        #endregion

        #region - FPT -
        public FTPTypeEnum FTPType {
            get => _ftptype;
            set => _ftptype = value;
        }

        public string FTPHostname {
            get => _ftphostname;
            set => _ftphostname = value;
        }

        public string FTPConnectionType {
            get => _ftpconnectiontype;
            set => _ftpconnectiontype = value;
        }
        
        public string FTPUsername {
            get => _ftpusername;
            set => _ftpusername = value;
        }

        public string FTPPassword {
            get => _ftppassword;
            set => _ftppassword = value;
        }

        public string FTPFile {
            get => _ftpfile;
            set => _ftpfile = value;
        }

        public string FTPRFC1738 {
            get => _ftprfc1738;
            set => _ftprfc1738 = value;
        }
        #endregion

        #region - File - 
        public string File {
            get => _file;
            set => _file = value;
        }

        public bool FileRemoveWhenFinish {
            get => _fileremovefinish;
            set => _fileremovefinish = value;
        }
        #endregion

        #region - XML -
        public string XmlUrl {
            get => _xmlurl;
            set => _xmlurl = value;
        }

        public string XmlXPathAudioVersion {
            get => _xmlxpathaudioversion;
            set => _xmlxpathaudioversion = value;
        }

        public string XmlXPathAudioFile {
            get => _xmlxpathaudiofile;
            set => _xmlxpathaudiofile = value;
        }

        public bool XmlAudioValidateEnabled {
            get => _xmlaudiovalideuntilenabled;
            set => _xmlaudiovalideuntilenabled = value;
        }

        public string XmlXPathAudioValidateUntil {
            get => _xmlxpathaudiovalidateuntil;
            set => _xmlxpathaudiovalidateuntil = value;
        }
        #endregion

        #region - Template -
        public Guid TemplateId {
            get => _templateid;
            set => _templateid = value;
        }

        public string TemplateDescription {
            get => _templatedescription;
            set => _templatedescription = value;
        }

        /// <summary>
        /// Uses the indexer, so adding an existing key replaces its value instead of throwing.
        /// </summary>
        public void TemplateSettingsAdd(string Key, string Value) {
            //Set
            _templatesettings[Key] = Value;
        }

        public void TemplateSettingsClear() {
            //Set
            _templatesettings.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; changes made through it show up in this
        /// instance and in the next ToXml.
        /// </summary>
        public Dictionary<string, string> TemplateSettingsGet => _templatesettings;
        #endregion

        /// <summary>
        /// Only the one template id stored in ANPPlatform gives ANWB; every other id, including an
        /// unset one, gives ANP.
        /// </summary>
        public ANPPlatform.Services ANPPlatformService => (TemplateId == ANPPlatform.ANWB_TEMPLATEID ? ANPPlatform.Services.ANWB : ANPPlatform.Services.ANP);
        #endregion

        #region --- Methods ---
        public void ToXml(XmlWriter pXmlTextWriter) {
            #region - Init -
            pXmlTextWriter.WriteStartElement("source");
            pXmlTextWriter.WriteAttributeString("mode", _sourcenum.ToString());
            #endregion

            #region - HTTP -
            pXmlTextWriter.WriteStartElement("http");

            //URL
            pXmlTextWriter.WriteStartElement("url");
            // Text goes in CDATA only when non-empty, so an empty value leaves an empty element,
            // which ReadXml reads back as an empty string.
            if (!string.IsNullOrEmpty(_httpurl)) {
                pXmlTextWriter.WriteCData(_httpurl);
            }

            pXmlTextWriter.WriteEndElement();

            //Autorisation
            pXmlTextWriter.WriteStartElement("autorisation");
            // Flags are written as "True" or "False" for bool.Parse in ReadXml.
            pXmlTextWriter.WriteAttributeString("enabled", _httpaut.ToString());

            pXmlTextWriter.WriteStartElement("username");

            if (!string.IsNullOrEmpty(_httpautusername)) {
                pXmlTextWriter.WriteCData(_httpautusername);
            }

            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("password");
            pXmlTextWriter.WriteCData(_httpautpassword);
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteEndElement();
            // Two closes: the first ends "autorisation", the second ends "http".
            pXmlTextWriter.WriteEndElement();
            #endregion

            #region - FTP -
            pXmlTextWriter.WriteStartElement("ftp");
            // The FTP type is written by name; ReadXml treats a missing or unparseable name as an
            // older file and infers the type.
            pXmlTextWriter.WriteAttributeString("type", _ftptype.ToString());

            pXmlTextWriter.WriteStartElement("hostname");
            // ToString is called on the connection string, so it must not be null when writing.
            pXmlTextWriter.WriteAttributeString("connection", _ftpconnectiontype.ToString());

            if (!string.IsNullOrEmpty(_ftphostname)) {
                pXmlTextWriter.WriteCData(_ftphostname);
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("username");

            if (!string.IsNullOrEmpty(_ftpusername)) {
                pXmlTextWriter.WriteCData(_ftpusername);
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("password");

            if (!string.IsNullOrEmpty(_ftppassword)) {
                pXmlTextWriter.WriteCData(_ftppassword);
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("file");
            if (!string.IsNullOrEmpty(_ftpfile)) {
                pXmlTextWriter.WriteCData(_ftpfile);
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("rfc1738");
            if (!string.IsNullOrEmpty(_ftprfc1738)) {
                pXmlTextWriter.WriteCData(_ftprfc1738);
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteEndElement();
            #endregion

            #region - File -
            // This "file" element sits under "source", apart from the "ftp/file" element above;
            // ReadXml tells them apart by full path.
            pXmlTextWriter.WriteStartElement("file");
            pXmlTextWriter.WriteAttributeString("removewhenfinished", _fileremovefinish.ToString());

            pXmlTextWriter.WriteStartElement("filesource");
            if (!string.IsNullOrEmpty(_file)) {
                pXmlTextWriter.WriteCData(_file);
            }

            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
            #endregion

            #region - Xml -
            pXmlTextWriter.WriteStartElement("xml");

            //URL
            pXmlTextWriter.WriteStartElement("url");
            if (!string.IsNullOrEmpty(_xmlurl)) {
                pXmlTextWriter.WriteCData(_xmlurl);
            }
            pXmlTextWriter.WriteEndElement();

            //Xpath AudioFile
            pXmlTextWriter.WriteStartElement("xpathaudiofile");
            if (!string.IsNullOrEmpty(_xmlxpathaudiofile)) {
                pXmlTextWriter.WriteCData(_xmlxpathaudiofile);
            }
            pXmlTextWriter.WriteEndElement();

            //XPath AudioVersion
            pXmlTextWriter.WriteStartElement("xpathaudioversion");
            if (!string.IsNullOrEmpty(_xmlxpathaudioversion)) {
                pXmlTextWriter.WriteCData(_xmlxpathaudioversion);
            }
            pXmlTextWriter.WriteEndElement();

            //AudioValidUntil
            pXmlTextWriter.WriteStartElement("xpathaudiovalideuntil");
            pXmlTextWriter.WriteAttributeString("enabled", _xmlaudiovalideuntilenabled.ToString());

            if (!string.IsNullOrEmpty(_xmlxpathaudiovalidateuntil)) {
                pXmlTextWriter.WriteCData(_xmlxpathaudiovalidateuntil);
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteEndElement();
            #endregion

            #region - Template -
            pXmlTextWriter.WriteStartElement("template");
            pXmlTextWriter.WriteAttributeString("id", _templateid.ToString());
            // The description is written as an attribute, as stored.
            pXmlTextWriter.WriteAttributeString("description", _templatedescription);

            // The "settings" element is always written, but it gets "setting" children only when a
            // template id is set; ReadXml likewise skips settings for an unset id.
            pXmlTextWriter.WriteStartElement("settings");

            //if template is not empty
            if (_templateid != Guid.Empty) {
                //Template Settings
                foreach (KeyValuePair<string, string> pKeyVal in _templatesettings) {
                    // One "setting" element per entry, with key and value as attributes; ReadXml
                    // adds them back in the order written.
                    pXmlTextWriter.WriteStartElement("setting");

                    pXmlTextWriter.WriteAttributeString("key", pKeyVal.Key);
                    pXmlTextWriter.WriteAttributeString("value", pKeyVal.Value);

                    pXmlTextWriter.WriteEndElement();

                }
            }
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteEndElement();
            #endregion

            // Closes "source", opened at the start of this method.
            pXmlTextWriter.WriteEndElement();
        }

        public void ReadXml(XPathNavigator pXmlPathNav) {
            // If "source" is missing or has no children, nothing is read and every field keeps its
            // current value.
            if (pXmlPathNav.SelectSingleNode("source") != null && pXmlPathNav.SelectSingleNode("source").HasChildren) {
                _sourcenum = (SourceEnum)Enum.Parse(typeof(SourceEnum), pXmlPathNav.SelectSingleNode("source").GetAttribute("mode", string.Empty));

                #region - HTTP -
                // The "http", "ftp", "file" and "xml" elements must exist once "source" has
                // children: SelectSingleNode returns null for a missing one, and calling
                // HasChildren on it throws. Only "template" and "ftp/rfc1738" are checked for
                // null.
                if (pXmlPathNav.SelectSingleNode("source/http").HasChildren) {
                    // Value gives the element's text including CDATA content, so an element
                    // written empty reads back as an empty string.
                    _httpurl = pXmlPathNav.SelectSingleNode("source/http/url").Value;
                    _httpaut = bool.Parse(pXmlPathNav.SelectSingleNode("source/http/autorisation").GetAttribute("enabled", string.Empty));
                    _httpautusername = pXmlPathNav.SelectSingleNode("source/http/autorisation/username").Value;
                    _httpautpassword = pXmlPathNav.SelectSingleNode("source/http/autorisation/password").Value;
                }
                #endregion

                #region - FTP -
                if (pXmlPathNav.SelectSingleNode("source/ftp").HasChildren) {
                    _ftphostname = pXmlPathNav.SelectSingleNode("source/ftp/hostname").Value;
                    _ftpconnectiontype = pXmlPathNav.SelectSingleNode("source/ftp/hostname").GetAttribute("connection", string.Empty);
                    _ftpusername = pXmlPathNav.SelectSingleNode("source/ftp/username").Value;
                    _ftppassword = pXmlPathNav.SelectSingleNode("source/ftp/password").Value;
                    _ftpfile = pXmlPathNav.SelectSingleNode("source/ftp/file").Value;
                    // Optional, so files without this element still load and keep the current
                    // value.
                    if (pXmlPathNav.SelectSingleNode("source/ftp/rfc1738") != null) {
                        _ftprfc1738 = pXmlPathNav.SelectSingleNode("source/ftp/rfc1738").Value;
                    }

                    #region Convert Type
                    //Init
                    bool pIsOldVersion = true;
                    // GetAttribute returns an empty string when "type" is missing, which skips the
                    // parse below and leaves the file treated as an older one.
                    string pTypeString = pXmlPathNav.SelectSingleNode("source/ftp").GetAttribute("type", string.Empty);

                    //Try Parse
                    if (!string.IsNullOrEmpty(pTypeString)) {
                        // Enum.Parse throws on a name that is not a FTPTypeEnum member; the catch
                        // turns that into the older-file path instead of failing the load.
                        try {
                            _ftptype = (FTPTypeEnum) Enum.Parse(typeof(FTPTypeEnum), pTypeString);
                            pIsOldVersion = false;
                        }
                        catch {
                            pIsOldVersion = true;
                        }
                    }

                    //if Failed
                    if (pIsOldVersion) {
                        if (_ftpfile.StartsWith("ftp://", StringComparison.CurrentCultureIgnoreCase)) {
                            _ftptype = FTPTypeEnum.Rfc1738;
                        } else {
                            _ftptype = FTPTypeEnum.ByHost;
                        }
                    }

                    //If is rfc1738 is selected
                    if (_ftptype == FTPTypeEnum.Rfc1738 && _ftpfile.StartsWith("ftp://", StringComparison.CurrentCultureIgnoreCase)) {
                        _ftprfc1738 = _ftpfile;
                        _ftpfile = string.Empty;
                    }
                    #endregion
                }
                #endregion

                #region - File -
                // The "removewhenfinished" attribute is required here; bool.Parse throws when it
                // is missing.
                if (pXmlPathNav.SelectSingleNode("source/file").HasChildren) {
                    _fileremovefinish = bool.Parse(pXmlPathNav.SelectSingleNode("source/file").GetAttribute("removewhenfinished", string.Empty));
                    _file = pXmlPathNav.SelectSingleNode("source/file/filesource").Value;
                }
                #endregion

                #region - Xml -
                if (pXmlPathNav.SelectSingleNode("source/xml").HasChildren) {
                    _xmlurl = pXmlPathNav.SelectSingleNode("source/xml/url").Value;
                    _xmlxpathaudiofile = pXmlPathNav.SelectSingleNode("source/xml/xpathaudiofile").Value;
                    _xmlxpathaudioversion = pXmlPathNav.SelectSingleNode("source/xml/xpathaudioversion").Value;
                    // The "enabled" attribute is required once "xml" has children, for the same
                    // reason.
                    _xmlaudiovalideuntilenabled = bool.Parse(pXmlPathNav.SelectSingleNode("source/xml/xpathaudiovalideuntil").GetAttribute("enabled", string.Empty));
                    _xmlxpathaudiovalidateuntil = pXmlPathNav.SelectSingleNode("source/xml/xpathaudiovalideuntil").Value;
                }
                #endregion

                #region - Template -
                if (pXmlPathNav.SelectSingleNode("source/template") != null) {
                    //Get
                    string pTemplateIdTxt = pXmlPathNav.SelectSingleNode("source/template").GetAttribute("id", string.Empty);

                    // A missing id or the empty Guid's text leaves the template id, description
                    // and settings as they were.
                    if (!string.IsNullOrEmpty(pTemplateIdTxt)) {
                        //Only if template is nto Empty
                        if (pTemplateIdTxt != Guid.Empty.ToString()) {
                            // new Guid throws FormatException when the text is not a valid Guid.
                            _templateid = new Guid(pTemplateIdTxt);
                            _templatedescription = pXmlPathNav.SelectSingleNode("source/template").GetAttribute("description", string.Empty);

                            //Get Settings
                            XPathNodeIterator pXpathNodes = pXmlPathNav.SelectSingleNode("source/template").Select("settings/setting");

                            while (pXpathNodes.MoveNext()) {
                                // Add throws on a key already present, whether repeated in the XML
                                // or left from an earlier call, since the dictionary is not
                                // cleared here. The attribute namespace is taken from the passed
                                // navigator's node.
                                _templatesettings.Add(pXpathNodes.Current.GetAttribute("key", pXmlPathNav.NamespaceURI), pXpathNodes.Current.GetAttribute("value", pXmlPathNav.NamespaceURI));
                            }
                        }
                    }
                }
                #endregion
            }
        }
        #endregion

        #region --- Variables ---

        #region --- Source ---
        /// <summary>
        /// NotSelected until a mode is set or read from XML.
        /// </summary>
        private SourceEnum _sourcenum = SourceEnum.NotSelected;
        #endregion

        #region --- HTTP ---
        private string _httpurl = string.Empty;
        private bool _httpaut = false;
        private string _httpautusername = string.Empty;
        private string _httpautpassword = string.Empty;
        #endregion

        #region --- FPT ---
        /// <summary>
        /// With no initializer this starts at the enum's zero value until set or read.
        /// </summary>
        private FTPTypeEnum _ftptype;
        private string _ftphostname = string.Empty;
        private string _ftpconnectiontype = string.Empty;
        private string _ftpusername = string.Empty;
        private string _ftppassword = string.Empty;
        private string _ftpfile = string.Empty;
        private string _ftprfc1738 = string.Empty;
        #endregion

        #region - File -
        private string _file = string.Empty;
        private bool _fileremovefinish = false;
        #endregion

        #region - Xml -
        private string _xmlurl = string.Empty;
        private string _xmlxpathaudiofile = string.Empty;
        private string _xmlxpathaudioversion = string.Empty;
        private bool _xmlaudiovalideuntilenabled = false;
        private string _xmlxpathaudiovalidateuntil = string.Empty;
        #endregion

        #region - Template - 
        private Guid _templateid = Guid.Empty;
        /// <summary>
        /// Starts as null, unlike the other strings; Clone copies it directly without calling
        /// Clone().ToString().
        /// </summary>
        private string _templatedescription;
        /// <summary>
        /// Created once per instance and never replaced; Clone fills the new instance's own
        /// dictionary, and ReadXml and TemplateSettingsAdd add to this one.
        /// </summary>
        private Dictionary<string, string> _templatesettings = new Dictionary<string, string>();
        #endregion

        #endregion

    }
}
