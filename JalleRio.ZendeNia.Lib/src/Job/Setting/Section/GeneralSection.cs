/*
 * Holds a job's general settings: an identifier, a description, a duration limit, a retry count,
 * commands to run on success or failure, an sms flag, follow-up job identifiers for success and
 * failure, and a flag for creating an XML document. ToXml writes them as one general element with
 * a child element per group. ReadXml reads that layout back through paths relative to the general
 * element's parent. Clone copies every field and property, including the identifier, into a new
 * instance.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    [Serializable()]
    public class GeneralSection : ISection, ICloneable
    {

        #region private member vars
        /// <summary>
        /// Each new instance gets a fresh Guid here, and Clone and ReadXml then overwrite it.
        /// </summary>
        private Guid _guid = Guid.NewGuid();
        private string _description = string.Empty;
        private bool _maxdurationenable = false;
        private int _maxduration = 10;
        private int _maxretrys = 3;
        private bool _runcmdwhenfailedenabled = false;
        /// <summary>
        /// ToXml and ReadXml use both command objects without a null check, so they must stay
        /// non-null.
        /// </summary>
        private CmdToExecute _cmdwhenfailed = new CmdToExecute();
        private bool _runcmdwhensucceedabled = false;
        private CmdToExecute _cmdwhensucceed = new CmdToExecute();
        private bool _smswhenfailed = false;
        private bool _createxmldoc = false;

        #endregion

        public object Clone()
        {
            GeneralSection clone = new GeneralSection();
            clone._cmdwhenfailed = (CmdToExecute)this._cmdwhenfailed.Clone();
            clone._cmdwhensucceed = (CmdToExecute)this._cmdwhensucceed.Clone();
            clone._createxmldoc = this._createxmldoc;
            clone._description = this._description.Clone().ToString();
            // The clone keeps this instance's Guid instead of the new one its constructor made, so
            // both report the same identifier.
            clone._guid = this._guid;
            clone._maxduration = this._maxduration;
            clone._maxdurationenable = this._maxdurationenable;
            clone._maxretrys = this._maxretrys;
            clone._runcmdwhenfailedenabled = this._runcmdwhenfailedenabled;
            clone._runcmdwhensucceedabled = this._runcmdwhensucceedabled;
            clone._smswhenfailed = this._smswhenfailed;

            // These auto-properties have no named backing field, so they are copied through their
            // setters.
            clone.FailedRemoveDestionationJobs = this.FailedRemoveDestionationJobs;
            clone.FailedRunJob = this.FailedRunJob;
            clone.FailedRunJobEnabled = this.FailedRunJobEnabled;

            clone.SuccessRunJob = this.SuccessRunJob;
            clone.SuccessRunJobEnabled = this.SuccessRunJobEnabled;
            return clone;
        }

        #region properties

        public Guid Guid
        {
            get { return this._guid; }
            set { this._guid = value; }
        }


        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }


        public bool MaxDurationEnabled
        {
            get { return this._maxdurationenable; }
            set { this._maxdurationenable = value; }
        }


        public int MaxDuration
        {
            get { return this._maxduration; }
            set { this._maxduration = value; }
        }


        public int MaxRetry
        {
            get { return this._maxretrys; }
            set { this._maxretrys = value; }
        }


        public bool RunCmdWhenFailedEnabled
        {
            get { return this._runcmdwhenfailedenabled; }
            set {this._runcmdwhenfailedenabled = value;}
        }

        public CmdToExecute CmdToExecuteWhenFailed
        {
            get{return this._cmdwhenfailed;}
            set{this._cmdwhenfailed = value;}
        }

        public bool RunCmdWhenSucceedEndabled
        {
            get{return this._runcmdwhensucceedabled;}
            set{this._runcmdwhensucceedabled = value;}
        }

        public CmdToExecute CmdToExecuteWhenSucceed
        {
            get { return this._cmdwhensucceed; }
            set { this._cmdwhensucceed = value; }
        }


        public bool SMSWhenFailed
        {
            get { return this._smswhenfailed; }
            set { this._smswhenfailed = value; }
        }

        /// <summary>
        /// The auto-properties below have no initializers, so they hold false or Guid.Empty until
        /// they are set or read from XML.
        /// </summary>
        public bool FailedRemoveDestionationJobs
        {
            get;
            set;
        }

        public bool FailedRunJobEnabled
        {
            get;
            set;
        }

        public Guid SuccessRunJob
        {
            get;
            set;
        }

        public bool SuccessRunJobEnabled
        {
            get;
            set;
        }

        public Guid FailedRunJob
        {
            get;
            set;
        }

        public bool CreateXMLDoc
        {
            get { return this._createxmldoc; }
            set { this._createxmldoc = value; }
        }
        #endregion

        #region ISection Members

        

        public void ToXml(XmlWriter pXmlTextWriter)
        {
            // The child order is id, description, maxduration, retrys, cmd, sms, failedsettings,
            // successsettings and xmldoc. ReadXml finds each child by path, so reading does not
            // depend on this order.
            pXmlTextWriter.WriteStartElement("general");

            /// id element
            pXmlTextWriter.WriteStartElement("id");
            // Guid.ToString gives the hyphenated form that the Guid constructor in ReadXml parses
            // back.
            pXmlTextWriter.WriteString(this._guid.ToString());
            pXmlTextWriter.WriteEndElement();

            /// description element
            pXmlTextWriter.WriteStartElement("description");
            // WriteString escapes markup characters, so any description text round-trips as the
            // element's Value.
            pXmlTextWriter.WriteString(this._description);
            pXmlTextWriter.WriteEndElement();


            /// maxduration element
            pXmlTextWriter.WriteStartElement("maxduration");
            pXmlTextWriter.WriteAttributeString("enabled", this._maxdurationenable.ToString());
            pXmlTextWriter.WriteAttributeString("duration", this._maxduration.ToString());
            pXmlTextWriter.WriteEndElement();

            /// retrys
            pXmlTextWriter.WriteStartElement("retrys");
            pXmlTextWriter.WriteAttributeString("value", this._maxretrys.ToString());
            pXmlTextWriter.WriteEndElement();


            /// cmd
            pXmlTextWriter.WriteStartElement("cmd");

            pXmlTextWriter.WriteStartElement("whendone");
            pXmlTextWriter.WriteAttributeString("enabled", this._runcmdwhensucceedabled.ToString());
            pXmlTextWriter.WriteStartElement("command");
            // An empty or null command leaves the element empty. ReadXml then reads back an empty
            // string, so null does not survive the round trip, and the same holds for the
            // parameter elements.
            if (!string.IsNullOrEmpty(this._cmdwhensucceed.Command))
            {
                pXmlTextWriter.WriteCData(this._cmdwhensucceed.Command);
            }
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("parameter");
            if (!string.IsNullOrEmpty(this._cmdwhensucceed.Parameters))
            {
                pXmlTextWriter.WriteCData(this._cmdwhensucceed.Parameters);
            }
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("whenfailed");
            pXmlTextWriter.WriteAttributeString("enabled", this._runcmdwhenfailedenabled.ToString());
            pXmlTextWriter.WriteStartElement("command");
            if (!string.IsNullOrEmpty(this._cmdwhenfailed.Command))
            {
                pXmlTextWriter.WriteCData(this._cmdwhenfailed.Command);
            }
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("parameter");
            if (!string.IsNullOrEmpty(this._cmdwhenfailed.Parameters))
            {
                pXmlTextWriter.WriteCData(this._cmdwhenfailed.Parameters);
            }
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();


            /// sms
            pXmlTextWriter.WriteStartElement("sms");
            pXmlTextWriter.WriteStartElement("whenfailed");
            pXmlTextWriter.WriteAttributeString("enabled", this._smswhenfailed.ToString());
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("failedsettings");
            pXmlTextWriter.WriteAttributeString("removedestionationfiles", this.FailedRemoveDestionationJobs.ToString());
            pXmlTextWriter.WriteStartElement("runjob");
            pXmlTextWriter.WriteAttributeString("enabled", this.FailedRunJobEnabled.ToString());
            // The job identifier is written even while running it is disabled, because ReadXml
            // parses it with new Guid whenever failedsettings exists.
            pXmlTextWriter.WriteAttributeString("job", this.FailedRunJob.ToString());
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("successsettings");
            pXmlTextWriter.WriteStartElement("runjob");
            pXmlTextWriter.WriteAttributeString("enabled", this.SuccessRunJobEnabled.ToString());
            pXmlTextWriter.WriteAttributeString("job", this.SuccessRunJob.ToString());
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();


            pXmlTextWriter.WriteStartElement("xmldoc");
            pXmlTextWriter.WriteAttributeString("enabled", this._createxmldoc.ToString());
            pXmlTextWriter.WriteEndElement();


            pXmlTextWriter.WriteEndElement();
        }

        public void ReadXml(XPathNavigator pXmlPathNav)
        {
            // An empty id keeps the current Guid, and only if that Guid is Guid.Empty is a new one
            // generated. The general/id and general/description elements must both exist, because
            // .Value is read from them directly.
            if(!string.IsNullOrEmpty(pXmlPathNav.SelectSingleNode("general/id").Value))
                this._guid = new Guid(pXmlPathNav.SelectSingleNode("general/id").Value);
            else if (_guid == Guid.Empty)
                this._guid = Guid.NewGuid();

            this._description = pXmlPathNav.SelectSingleNode("general/description").Value;

            if (pXmlPathNav.SelectSingleNode("general/maxduration") != null)
            {
                this._maxdurationenable = bool.Parse(pXmlPathNav.SelectSingleNode("general/maxduration").GetAttribute("enabled", string.Empty));
                this._maxduration = int.Parse(pXmlPathNav.SelectSingleNode("general/maxduration").GetAttribute("duration", string.Empty));
            }
            if (pXmlPathNav.SelectSingleNode("general/retrys") != null)
            {
                this._maxretrys = int.Parse(pXmlPathNav.SelectSingleNode("general/retrys").GetAttribute("value", string.Empty));
            }
            // general/cmd and general/sms must be present, since HasChildren is read from the
            // selected node directly. Inside cmd, whendone and whenfailed are each optional, but
            // when one exists its command and parameter children are required.
            if (pXmlPathNav.SelectSingleNode("general/cmd").HasChildren)
            {
                XPathNavigator cmdNavigator = pXmlPathNav.SelectSingleNode("general/cmd");

                if (cmdNavigator.SelectSingleNode("whendone") != null)
                {
                    this._runcmdwhensucceedabled = bool.Parse(cmdNavigator.SelectSingleNode("whendone").GetAttribute("enabled", string.Empty));
                    // Only Command and Parameters are replaced, on the existing CmdToExecute
                    // objects, so any other state those objects hold is kept.
                    this._cmdwhensucceed.Command = cmdNavigator.SelectSingleNode("whendone/command").Value;
                    this._cmdwhensucceed.Parameters = cmdNavigator.SelectSingleNode("whendone/parameter").Value;
                }

                if (cmdNavigator.SelectSingleNode("whenfailed") != null)
                {
                    this._runcmdwhenfailedenabled = bool.Parse(cmdNavigator.SelectSingleNode("whenfailed").GetAttribute("enabled", string.Empty));
                    this._cmdwhenfailed.Command = cmdNavigator.SelectSingleNode("whenfailed/command").Value;
                    this._cmdwhenfailed.Parameters = cmdNavigator.SelectSingleNode("whenfailed/parameter").Value;
                }
            }

            if (pXmlPathNav.SelectSingleNode("general/sms").HasChildren)
            {
                // Once sms has any child, sms/whenfailed with its enabled attribute is required.
                this._smswhenfailed = bool.Parse(pXmlPathNav.SelectSingleNode("general/sms/whenfailed").GetAttribute("enabled", string.Empty));
            }

            if (pXmlPathNav.SelectSingleNode("general/xmldoc") != null)
            {
                this._createxmldoc = bool.Parse(pXmlPathNav.SelectSingleNode("general/xmldoc").GetAttribute("enabled", string.Empty));
            }

            // Without failedsettings, the three failure properties keep their current values. With
            // it, a runjob child and a valid Guid string in its job attribute are required.
            if(pXmlPathNav.SelectSingleNode("general/failedsettings") != null)
            {
                this.FailedRemoveDestionationJobs = bool.Parse(pXmlPathNav.SelectSingleNode("general/failedsettings").GetAttribute("removedestionationfiles", string.Empty));
                this.FailedRunJobEnabled = bool.Parse(pXmlPathNav.SelectSingleNode("general/failedsettings/runjob").GetAttribute("enabled", string.Empty));
                this.FailedRunJob = new Guid( pXmlPathNav.SelectSingleNode("general/failedsettings/runjob").GetAttribute("job", string.Empty));
            }

            // Without successsettings, both success properties keep their current values. With it,
            // runjob must carry both enabled and a parseable Guid in job.
            if(pXmlPathNav.SelectSingleNode("general/successsettings") != null)
            {
                this.SuccessRunJobEnabled = bool.Parse(pXmlPathNav.SelectSingleNode("general/successsettings/runjob").GetAttribute("enabled", string.Empty));
                this.SuccessRunJob = new Guid(pXmlPathNav.SelectSingleNode("general/successsettings/runjob").GetAttribute("job", string.Empty));
            }
        }
        #endregion
    }
}
