/*
 * Describes the choices a job editor offers: source options keyed by description and execute
 * options keyed by number, each naming an input user-control type and carrying display text. A
 * template starts either with a fixed manual set of options and the id Guid.Empty, or from an XML
 * node that supplies only its id and texts. LoadTemplateData then adds raw ISections data and
 * parses source and execute options from XML. It creates each option's ISection objects by
 * reflection through CreateISection and lets each one read its own data. JobDataLoaded reports
 * whether that load completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;

namespace JalleRio.ZendeNia.Lib.Job.JobTemplate
{
    public class JobTemplate
    {
        /// <summary>
        /// Set only at the end of a LoadTemplateData run that completes without throwing.
        /// </summary>
        private bool _jobdataloaded = false;
        private Template _template;

        #region Constructor

        /// <summary>
        /// Create instance of JobTemplate for manual option. The manual option has the guid = Guid.Empty
        /// </summary>
        /// <param name="pManual">Manual option or not. Manual option need to be true</param>
        public JobTemplate(bool pManual)
        {
            _template = new Template();

            // A template that is not manual gets a fresh random id and no options.
            if (!pManual)
                _template.id = System.Guid.NewGuid();

            if (pManual)
            {
                _template.id = Guid.Empty;

                // Source options are keyed by Description, so the built-in descriptions must be
                // distinct or Dictionary.Add throws; a source option from XML with the same
                // description later replaces the built-in one.
                SourceOption bso = new SourceOption();
                bso.Description = "Audiobestand downloaden van een webserver (HTTP).";
                bso.TypeInputUserControl = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionSourceHTTP";
                bso.Info = "Download een audiobestand van een webserver. U voert in een webadres naar het audiobestand (HTTP of URL/URI link).";
                bso.IsAudiotemplate = false;
                bso.Source = SourceEnum.HTTP;
                _template.SourceOptions.Add(bso.Description, bso);

                SourceOption bso1 = new SourceOption();
                bso1.Description = "Audiobestand downloaden van een FTP server";
                bso1.TypeInputUserControl = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionSourceFTP";
                bso1.Info = "Download het audiobestand van een FTP server. Minimaal dient u de FTP server, username en wachtwoord in te voeren. Ook geeft u aan de bestandslokatie naar het audiobestand op de FTP server.";
                bso1.IsAudiotemplate = false;
                bso1.Source = SourceEnum.FTP;
                _template.SourceOptions.Add(bso1.Description, bso1);

                SourceOption bso2 = new SourceOption();
                bso2.Description = "Audiobestand ophalen vanaf lokale systeem of netwerk";
                bso2.TypeInputUserControl = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionSourceLocal";
                bso2.Info = "Hiermee haalt u het audiobestand op van uw eigen computer of van een ander systeem binnen het netwerk.";
                bso2.IsAudiotemplate = false;
                bso2.Source = SourceEnum.LocalNetwork;
                _template.SourceOptions.Add(bso2.Description, bso2);

                // The XML source option is offered only in the Professional edition; other
                // editions get four source options.
                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
                {
                    SourceOption bso4 = new SourceOption();
                    bso4.Description = "Audiobestand gegevens uit een XML bestand halen.";
                    bso4.TypeInputUserControl = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionSourceXML";
                    bso4.Info = "Gebruik deze optie als de informatie over het audiobestand beschikbaar wordt gesteld vanuit een XML document.";
                    bso4.IsAudiotemplate = false;
                    bso4.Source = SourceEnum.XML;
                    _template.SourceOptions.Add(bso4.Description, bso4);
                }

                SourceOption bso3 = new SourceOption();
                bso3.Description = "Beschikbare audioleveranciers (Internet is nodig).";
                // The supplier-list option has no input control and is the only built-in option
                // marked as an audio template.
                bso3.TypeInputUserControl = null;
                bso3.Info = "Hiermee selecteert u uit een lijst van audioleveranciers (Internet is nodig).";
                bso3.IsAudiotemplate = true;
                bso3.Source = SourceEnum.Template;
                _template.SourceOptions.Add(bso3.Description, bso3);



                ExecuteOption boe = new ExecuteOption();
                boe.Description = "Uitvoeren volgens tijdschema";
                boe.TypeInputUserControl = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionTimeSchema";
                boe.Info = "De opdracht wordt uitgevoerd volgens een tijdschema.";
                // Execute options are keyed by a button number: 1 here, and 2 below only in the
                // Professional edition.
                _template.ExecuteOptions.Add(1, boe);

                if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional)
                {
                    ExecuteOption boe1 = new ExecuteOption();
                    boe1.Description = "Uitvoeren bij nieuw bronbestand";
                    boe1.TypeInputUserControl = "JalleRio.ZendeNia.Win32.Forms.Jobs.UC.UCFunctionRunXml";
                    boe1.Info = "De opdracht wordt uitgevoerd bij een nieuw bronbestand (indien wordt ondersteund door leverancier).";
                    _template.ExecuteOptions.Add(2, boe1);
                }
            }
        }

        /// <summary>
        /// Create an instance of JobTemplate from an XML template description.
        /// </summary>
        /// <param name="pXmlnode">XMlNode of job template</param>
        public JobTemplate(XmlNode pXmlnode)
        {
            _template = new Template();
            // The id attribute must be a valid Guid string, or the Guid constructor throws
            // FormatException.
            _template.id = new Guid(pXmlnode.Attributes["id"].Value);
            // The description, info and infourl elements must exist and have a first child; a
            // missing element gives null and this access throws NullReferenceException. Options
            // stay empty until LoadTemplateData runs.
            _template.Description = pXmlnode["description"].FirstChild.Value;
            _template.Info = pXmlnode["info"].FirstChild.Value;
            _template.InfoUrl = pXmlnode["infourl"].FirstChild.Value;
        }
        #endregion

        #region Public functions

        /// <summary>
        /// LoadTemplateData. This function is called to load template data for the JobTemplate object to use executing.
        /// </summary>
        /// <param name="pXmlnode">XmlNode containg a template</param>
        public void LoadTemplateData(XmlNode pXmlnode)
        {
            if (_template == null)
                return;

            {
                // The node must contain an isections element. Each isection child is stored under
                // its type attribute, with its data element kept as raw XML, and a repeated type
                // makes Dictionary.Add throw.
                XmlNode node = pXmlnode.SelectSingleNode("isections");
                if (node.HasChildNodes)
                {
                    foreach (XmlNode isection in pXmlnode.SelectNodes("isections/isection"))
                    {
                        _template.ISections.Add(isection.Attributes["type"].Value, isection["data"]);
                    }
                }
            }

            foreach(XmlNode iNode in pXmlnode.SelectNodes("jobtemplates/sources/source"))
            {
                SourceOption so = new SourceOption();
                // The sourcedescription, uctype and info elements are required and must have text
                // content.
                so.Description = iNode["sourcedescription"].FirstChild.Value;
                so.TypeInputUserControl = iNode["uctype"].FirstChild.Value;
                so.Info = iNode["info"].FirstChild.Value;

                so.ISectionData = new List<ISection>();
                // Enumerating the isectiondata element visits each of its child nodes; each child
                // must carry a type attribute that names an ISection type, and a data element that
                // the new instance reads.
                foreach (XmlNode iiNode in iNode["isectiondata"])
                {
                    ISection isec = CreateISection(iiNode.Attributes["type"].Value);
                    isec.ReadXml(iiNode["data"].CreateNavigator());
                    so.ISectionData.Add(isec);
                }

                // The executeoption element is optional; when present, its text must parse as an
                // integer.
                if (iNode["executeoption"] != null)
                    so.ExecuteOption = int.Parse(iNode["executeoption"].FirstChild.Value);

                if (iNode["info"] != null)
                    so.Info = iNode["info"].FirstChild.Value;

                // The hide and changelabels elements must exist but may be empty. Hide text is
                // split on '|' into control names, so "lblA|txtB" gives two entries.
                if (iNode["hide"].FirstChild != null && !string.IsNullOrEmpty(iNode["hide"].FirstChild.Value))
                    so.HideControls = iNode["hide"].FirstChild.Value.Split('|');

                so.ChangeTextLabels = new Dictionary<string, string>();
                // Labels are read only when the first child of changelabels has children of its
                // own; each child maps its control attribute to its text, and a repeated control
                // throws.
                if (iNode["changelabels"].FirstChild != null && iNode["changelabels"].FirstChild.HasChildNodes)
                {
                    foreach (XmlNode labelnode in iNode["changelabels"])
                    {
                        so.ChangeTextLabels.Add(labelnode.Attributes["control"].Value, labelnode.FirstChild.Value);
                    }
                }



                // An existing option with the same description, whether built in or read earlier
                // from the XML, is replaced, and other options are kept. Source and
                // IsAudiotemplate are not set from XML, so they keep their default values.
                if (_template.SourceOptions.ContainsKey(so.Description))
                    _template.SourceOptions.Remove(so.Description);

                _template.SourceOptions.Add(so.Description, so);
            }


            // Unlike source options, execute options are reset first, so the built-in manual
            // entries are discarded on every load, even when the XML holds no execute elements.
            _template.ExecuteOptions = new Dictionary<int, ExecuteOption>();
            foreach(XmlNode iNode in pXmlnode.SelectNodes("jobtemplates/executions/execute"))
            {
                ExecuteOption eo = new ExecuteOption();
                eo.Description = iNode["description"].FirstChild.Value;
                eo.TypeInputUserControl = iNode["uctype"].FirstChild.Value;
                eo.Info = iNode["info"].FirstChild.Value;

                eo.ISectionData = new List<ISection>();
                foreach (XmlNode iiNode in iNode["isectiondata"])
                {
                    ISection isec = CreateISection(iiNode.Attributes["type"].Value);
                    isec.ReadXml(iiNode["data"].CreateNavigator());
                    eo.ISectionData.Add(isec);
                }

                //Hide controls:
                if (iNode["hide"].FirstChild != null && !string.IsNullOrEmpty(iNode["hide"].FirstChild.Value))
                    eo.HideControls = iNode["hide"].FirstChild.Value.Split('|');

                if (iNode["info"] != null)
                    eo.Info = iNode["info"].FirstChild.Value;

                eo.ChangeTextLabels = new Dictionary<string, string>();
                if (iNode["changelabels"].FirstChild != null && iNode["changelabels"].FirstChild.HasChildNodes)
                {
                    foreach (XmlNode labelnode in iNode["changelabels"])
                    {
                        eo.ChangeTextLabels.Add(labelnode.Attributes["control"].Value, labelnode.FirstChild.Value);
                    }
                }

                // The option attribute becomes the dictionary key; when two execute elements share
                // a number, the later one wins.
                int buttonNr = int.Parse(iNode.Attributes["option"].Value);
                if (_template.ExecuteOptions.ContainsKey(buttonNr))
                    _template.ExecuteOptions.Remove(buttonNr);
                _template.ExecuteOptions.Add(buttonNr, eo);
            }

            // If anything above throws, this stays false even though the template may already be
            // partly changed.
            _jobdataloaded = true;
        }
        #endregion

        /// <summary>
        /// Create an ISection instance from a type name, only for types that implement ISection.
        /// </summary>
        /// <param name="pTypeName">Type name of the section</param>
        private static ISection CreateISection(string pTypeName)
        {
            // Unless the name is assembly-qualified, Type.GetType looks only in the calling
            // assembly and the core library.
            Type type = Type.GetType(pTypeName);
            // This rejects only a resolved type that does not implement ISection; an unresolved
            // name passes null on, and Activator.CreateInstance then throws ArgumentNullException.
            if (type != null && !typeof(ISection).IsAssignableFrom(type))
                throw new InvalidCastException(string.Format("Type '{0}' is not an ISection.", pTypeName));

            // The type needs a public parameterless constructor.
            return (ISection)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Get if job data for template has been loaded
        /// </summary>
        public bool JobDataLoaded
        {
            get { return _jobdataloaded; }
        }

        /// <summary>
        /// Get the template (Template)
        /// </summary>
        public Template GetTemplate
        {
            get { return _template; }
        }

        public override string ToString()
        {
            // A manual template never sets Description, so this returns an empty string.
            return _template.Description;
        }

        #region Template object
        public class Template
        {
            public Guid id = Guid.Empty;
            public string Description = string.Empty;
            public string Info = string.Empty;
            public string InfoUrl = string.Empty;

            public Dictionary<string, SourceOption> SourceOptions = new Dictionary<string, SourceOption>();
            public Dictionary<int, ExecuteOption> ExecuteOptions = new Dictionary<int, ExecuteOption>();

            /// <summary>
            /// Raw data elements keyed by the isection type attribute, stored by LoadTemplateData
            /// without parsing.
            /// </summary>
            public Dictionary<string, XmlNode> ISections = new Dictionary<string, XmlNode>();
        }

        public class BaseOption
        {
            public string Description;
            public List<ISection> ISectionData;
            

            /// <summary>
            /// Type name of the input control, held as text; null for the supplier-list option.
            /// </summary>
            public string TypeInputUserControl;

            /// <summary>
            /// HideControls stays null when the hide element is empty; after an XML load
            /// ChangeTextLabels is never null.
            /// </summary>
            public string[] HideControls;
            public Dictionary<string, string> ChangeTextLabels;

            public string Info;

            /// <summary>
            /// Set only on the built-in manual source options.
            /// </summary>
            public SourceEnum Source;

            public override string ToString()
            {
                return Description;
            }
        }

        public class SourceOption : BaseOption
        {
            public int ExecuteOption;
            /// <summary>
            /// True only for the built-in supplier-list option.
            /// </summary>
            public bool IsAudiotemplate;
        }

        public class ExecuteOption : BaseOption
        {
        }
        #endregion
    }


}
