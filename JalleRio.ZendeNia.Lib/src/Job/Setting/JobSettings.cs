/*
 * Groups the six sections that make up one job's settings so they can be handled as a unit. The
 * constructor gives each section a default instance, ToXml writes them in a fixed order inside a
 * job element, ReadXml finds that element and hands it to each section, and Clone builds a copy
 * from each section's own Clone. Validate checks values and combinations across the sections and
 * returns Dutch messages, one per failed rule, each tagged with its section in square brackets.
 * The serialized order is general, source, execution, settings, audio design, destination.
 */
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting
{
    [global::System.Serializable]
    public class JobSettings : ISection, ICloneable
    {
        /// <summary>
        /// The fields are public and start as null. The constructor replaces each with a fresh
        /// section, and the matching properties further down read and write these same fields.
        /// </summary>
        public GeneralSection _generalsection = null;
        public SourceSection _sourcesection = null;
        public ExecutionSection _executionsection = null;
        public SettingsSection _settingsection = null;
        public AudioDesignSection _audiodesignsection = null;
        public DestionationSection _destionationsection = null;

        public JobSettings()
        {
            // Every section is created here so Validate, ToXml, ReadXml and Clone can use them
            // without null checks. ReadXml later fills these instances in place rather than
            // creating new ones.
            _generalsection = new GeneralSection();
            _sourcesection = new SourceSection();
            _executionsection = new ExecutionSection();
            _settingsection = new SettingsSection();
            _audiodesignsection = new AudioDesignSection();
            _destionationsection = new DestionationSection();
        }

        public string[] Validate()
        {
            // Validation does not stop at the first failure: every check runs and adds its own
            // message, so one call reports all problems at once. An empty array means every rule
            // passed.
            List<string> vValidationFailedDescriptions = new List<string>();

            //General section
            if (String.IsNullOrEmpty(this._generalsection.Description))
            {
                // A null or empty description gets only this message. The length message in the
                // next branch applies only to non-empty text, so a 61-character description adds
                // that one instead.
                vValidationFailedDescriptions.Add("[Algemeen] Geen opdracht omschrijving.");
            }
            else if (this._generalsection.Description.Length < 1 || this._generalsection.Description.Length > 60)
            {
                vValidationFailedDescriptions.Add("[Algemeen] Opdracht mag niet groter zijn dan 60 karakters.");
            }

            // MaxDuration is checked only when its option is on; with the option off, any stored
            // value passes. The accepted range is 1 to 60, both ends included.
            if (_generalsection.MaxDurationEnabled)
            {
                if (_generalsection.MaxDuration < 1 || _generalsection.MaxDuration > 60)
                {
                    vValidationFailedDescriptions.Add("[Algemeen] De maximale tijdsduur voor het uitvoeren van de opdracht moet liggen tussen 1 en 60 minuten.");
                }
            }

            // MaxRetry is checked without any enable flag; for example -1 or 21 each add this
            // message.
            if (this._generalsection.MaxRetry < 0 || this._generalsection.MaxRetry > 20)
            {
                    vValidationFailedDescriptions.Add("[Algemeen] Aantal pogingen bij mislukte uitvoer moet liggen tussen 1 en 20.");
            }

            // A command text only matters when its option flag is set, so an empty command with
            // the flag off passes.
            if (this._generalsection.RunCmdWhenFailedEnabled && String.IsNullOrEmpty(this._generalsection.CmdToExecuteWhenFailed.Command))
            {
                vValidationFailedDescriptions.Add("[Algemeen] Commando uitvoeren bij fout is niet ingesteld terwijl de optie wel is geselecteerd.");
            }
            if (this._generalsection.RunCmdWhenSucceedEndabled && String.IsNullOrEmpty(this._generalsection.CmdToExecuteWhenSucceed.Command))
            {
                vValidationFailedDescriptions.Add("[Algemeen] Commando uitvoeren na uitvoeren van opdracht is niet ingesteld terwijl de optie wel is geselecteerd.");
            }

            //Source section
            if (this._sourcesection.Source == SourceEnum.NotSelected)
            {
                vValidationFailedDescriptions.Add("[Bron] Er is geen bron opgegeven.");
            }
            // The source checks are separate ifs on the same Source value, so at most one of the
            // HTTP, FTP, local/network and XML blocks runs per call.
            if (this._sourcesection.Source == SourceEnum.HTTP)
            {
                if (String.IsNullOrEmpty(this._sourcesection.HTTPUrl))
                {
                    vValidationFailedDescriptions.Add("[Download HTTP] Geen URL opgegeven.");
                }
            }
            if (this._sourcesection.Source == SourceEnum.FTP)
            {
                if (this._sourcesection.FTPType == FTPTypeEnum.Rfc1738)
                {
                    if (String.IsNullOrEmpty(this._sourcesection.FTPRFC1738))
                    {
                        vValidationFailedDescriptions.Add("[Download FTP] Geen FTP adres opgegeven.");
                    }
                    else if (!this._sourcesection.FTPRFC1738.StartsWith("ftp://", StringComparison.CurrentCultureIgnoreCase))
                    {
                        vValidationFailedDescriptions.Add("[Download FTP] FTP format niet correct.");
                    }
                }
                else if (this._sourcesection.FTPType == FTPTypeEnum.ByHost)
                {
                    if (String.IsNullOrEmpty(this._sourcesection.FTPFile))
                    {
                        vValidationFailedDescriptions.Add("[Download FTP] FTP bestand of FTP adres is niet opgegeven.");
                    }
                    else if (this._sourcesection.FTPFile.StartsWith("ftp:", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //using URI format, additional parameters are not necessary
                    }
                    else
                    {
                        // Without the ftp: prefix, hostname and username are both required. Each
                        // missing one adds its own message, so both can be reported together.
                        if (String.IsNullOrEmpty(this._sourcesection.FTPHostname))
                        {
                            vValidationFailedDescriptions.Add("[Download FTP] Er is geen hostname, IP adres of FTP adres opgegeven.");
                        }
                        if (String.IsNullOrEmpty(this._sourcesection.FTPUsername))
                        {
                            vValidationFailedDescriptions.Add("[Download FTP] Er is geen inlog accountnaam opgegeven.");
                        }
                    }
                }

            }
            if (this._sourcesection.Source == SourceEnum.LocalNetwork)
            {
                if (String.IsNullOrEmpty(this._sourcesection.File))
                {
                    vValidationFailedDescriptions.Add("[Download lokaal/netwerk] Er is geen bronbestand opgegeven.");
                }
            }
            // An XML source needs both the document URL and the XPath to the audio file, and each
            // missing value is reported separately.
            if (this._sourcesection.Source == SourceEnum.XML)
            {
                if (String.IsNullOrEmpty(this._sourcesection.XmlUrl))
                {
                    vValidationFailedDescriptions.Add("[Download XML] Geen URL naar XML bestand opgegeven.");
                }
                if (String.IsNullOrEmpty(this._sourcesection.XmlXPathAudioFile))
                {
                    vValidationFailedDescriptions.Add("[Download XML] Geen XPath naar audiobestand opgegeven.");
                }
            }

            //Execution section
            if (this._executionsection.ExecutionMethod == ExecutionEnum.NotSelected)
            {
                vValidationFailedDescriptions.Add("[Wanneer uitvoeren] Er is geen type voor wanneer uitvoeren ingevoerd.");
            }
            // The polling rules apply only to XmlUpdate execution. The start-after-end check runs
            // only when fast polling is enabled, while both interval minimums are always enforced.
            // For example, an interval of 9.5 seconds fails because TotalSeconds is below 10, and
            // exactly 10 passes.
            if (this._executionsection.ExecutionMethod == ExecutionEnum.XmlUpdate)
            {
                if (ExecutionSection.XmlFastPoolingTimeEnabled)
                {
                    if (ExecutionSection.XmlFastPoolingStartMinute > ExecutionSection.XmlFastPoolingEndMinute)
                    {
                        vValidationFailedDescriptions.Add("[Wanneer uitvoeren] Voor versneld controleren op nieuwe audiobestand is de periode onjuist. Start minuut ligt hoger dan eind minuut.");
                    }
                }
                if (ExecutionSection.XmlFastPoolingTime.TotalSeconds < 10)
                {
                    vValidationFailedDescriptions.Add("[Wanneer uitvoeren] Versneld controleren op nieuw audiobestand interval moet 10 of hoger liggen.");
                }
                if (ExecutionSection.XmlPoolingTime.TotalSeconds < 10)
                {
                    vValidationFailedDescriptions.Add("[Wanneer uitvoeren] Controleren op nieuw audiobestand interval moet hoger dan 10 liggen.");
                }
            }

            //Audio design section
            if (this._audiodesignsection.AudioDesignMode != AudioDesignMode.DoNotDesign)
            {
                // Silence-detection values are checked only when a design mode other than
                // DoNotDesign is set. Attack and release times must be above zero, so 0 fails as
                // well as negative values. The threshold range of -90 to 0 includes both ends.
                if (this._audiodesignsection.AttackTime <= 0)
                {
                    vValidationFailedDescriptions.Add("[Audio vormgeving] De modulatie tijd voor herkennen van stiltes kan niet lager liggen dan 0.0 sec.");
                }
                if (this._audiodesignsection.ReleaseTime <= 0)
                {
                    vValidationFailedDescriptions.Add("[Audio vormgeving] De stilte tijd voor herkennen van stiltes kan niet lager liggen dan 0.0 sec.");
                }
                if (this._audiodesignsection.Threshold < -90 || this._audiodesignsection.Threshold > 0)
                {
                    vValidationFailedDescriptions.Add("[Audio vormgeving] dB waarde voor stilte herkenning moet liggen tussen -90 en 0 dB.");
                }
            }

            //Destination section
            if (this._destionationsection.DestionationDirectories.Count == 0)
            {
                // At least one destination directory is required, whatever the other options are.
                vValidationFailedDescriptions.Add("[Doel] Er zijn geen doelmappen geselecteerd.");
            }
            // Both gain bounds are inclusive, so -60 and 60 pass while 61 or -61 fail.
            if (this._destionationsection.AudioVolumeGain < -60 || this._destionationsection.AudioVolumeGain > 60)
            {
                vValidationFailedDescriptions.Add("[Doel] Audio volume gain moet tussen -60 en +60 liggen.");
            }

            // A new file name is required only when renaming is switched on.
            if (this._destionationsection.RenameAudioFileEnabled && String.IsNullOrEmpty(this._destionationsection.RenameAudioFile))
            {
                vValidationFailedDescriptions.Add("[Doel] Er is geen nieuwe bestandsnaam opgegeven terwijl het doelbestand hernomen is geselecteerd.");
            }

            //Convert to string array
            return vValidationFailedDescriptions.ToArray();
        }

        /// <summary>
        /// These six properties read and write the same public fields as above. Assigning null
        /// replaces a section, and any later call that uses that section dereferences it.
        /// </summary>
        public GeneralSection GeneralSection
        {
            get { return _generalsection; }
            set { _generalsection = value; }
        }

        public SourceSection SourceSection
        {
            get { return _sourcesection; }
            set { _sourcesection = value; }
        }

        public ExecutionSection ExecutionSection
        {
            get { return _executionsection; }
            set { _executionsection = value; }
        }

        public AudioDesignSection AudioDesignSection
        {
            get { return _audiodesignsection; }
            set { _audiodesignsection = value; }
        }

        public SettingsSection SettingsSection
        {
            get { return _settingsection; }
            set { _settingsection = value; }
        }

        public DestionationSection DestionationSection
        {
            get { return _destionationsection; }
            set { _destionationsection = value; }
        }


        /// <summary>
        /// Returns the job's description, or a placeholder text when the description is null or
        /// empty.
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(_generalsection.Description))
            {
                return "<geen omschrijving>";
            }
            return this._generalsection.Description;
        }

        /// <summary>
        /// Each section writes its own elements inside the single job element. ReadXml hands that
        /// job element to each section, so the opening and closing calls here must stay paired
        /// around the section calls.
        /// </summary>
        public void ToXml(XmlWriter pXmlTextWriter)
        {
            pXmlTextWriter.WriteStartElement("job");
            this._generalsection.ToXml(pXmlTextWriter);
            this._sourcesection.ToXml(pXmlTextWriter);
            this._executionsection.ToXml(pXmlTextWriter);
            this._settingsection.ToXml(pXmlTextWriter); 
            this._audiodesignsection.ToXml(pXmlTextWriter);
            this._destionationsection.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// The ".//job" search takes the first job element under the navigator. Each
        /// section then reads relative to that element.
        /// </summary>
        public void ReadXml(XPathNavigator pXmlPathNav)
        {
            // If no job element exists, SelectSingleNode returns null, and that null is what each
            // section receives.
            XPathNavigator vXmljobNav = pXmlPathNav.SelectSingleNode(".//job");
            // Each section updates its existing instance in place; the fields of this object are
            // not reassigned during reading.
            this._generalsection.ReadXml(vXmljobNav);
            this._sourcesection.ReadXml(vXmljobNav);
            this._executionsection.ReadXml(vXmljobNav);
            this._settingsection.ReadXml(vXmljobNav);
            this._audiodesignsection.ReadXml(vXmljobNav);
            this._destionationsection.ReadXml(vXmljobNav);
        }

        public object Clone()
        {
            // The new instance first gets default sections from the constructor. Each one is then
            // replaced by a clone of this object's section, so the copy shares none of the six
            // section objects with the original.
            JobSettings retVal = new JobSettings();
            retVal._audiodesignsection = (AudioDesignSection)this._audiodesignsection.Clone();
            retVal._destionationsection = (DestionationSection)this._destionationsection.Clone();
            retVal._executionsection = (ExecutionSection)this._executionsection.Clone();
            retVal._generalsection = (GeneralSection)this._generalsection.Clone();
            retVal._settingsection = (SettingsSection)this._settingsection.Clone();
            retVal._sourcesection = (SourceSection)this._sourcesection.Clone();
            retVal.SettingsSection = (SettingsSection)this._settingsection.Clone();
            return retVal;
        }
    }
}
