/*
 * Describes one audio file slot of the audio design: a file path, a mix-point flag with a mix time
 * in milliseconds, and a forced-insert option with minimum and maximum times. The description is
 * set once by the constructor and is neither written nor read as XML. ToXml and ReadXml map the
 * other values to attributes of a single audiofile element, with the path as the element's text.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    public class AudioFileDesign : ISection, ICloneable
    {
        private string _audiofile = String.Empty;
        private bool _mixpoint = false;
        private int _mixtime = 0;

        public AudioFileDesign(string pDescription)
        {
            this.Description = pDescription;
        }

        public object Clone()
        {
            AudioFileDesign retVal = new AudioFileDesign(this.Description);
            retVal._audiofile = this._audiofile.Clone().ToString();
            retVal._mixpoint = this._mixpoint;
            retVal._mixtime = this._mixtime;
            retVal.ForceAudioInsertedEnabled = this.ForceAudioInsertedEnabled;
            retVal.ForceAudioInsertedMinimalTime = this.ForceAudioInsertedMinimalTime;
            retVal.ForceAudioInsertedMaximalTime = this.ForceAudioInsertedMaximalTime;
            return retVal;
        }

        public string AudioFile
        {
            get { return _audiofile; }
            set { _audiofile = value; }
        }

        public bool MixPoint
        {
            get { return _mixpoint; }
            set { _mixpoint = value; }
        }

        public int MixTime
        {
            get { return _mixtime; }
            set { _mixtime = value; }
        }

        public bool ForceAudioInsertedEnabled { get; set; }
        public int ForceAudioInsertedMinimalTime { get; set; }
        public int ForceAudioInsertedMaximalTime { get; set; }


        public string Description { get; private set; }

        public void ToXml(XmlWriter pXmlTextWriter)
        {
            pXmlTextWriter.WriteStartElement("audiofile");
            pXmlTextWriter.WriteAttributeString("mixpoint", this._mixpoint.ToString());
            pXmlTextWriter.WriteAttributeString("mixtime_ms", this._mixtime.ToString());
            pXmlTextWriter.WriteAttributeString("forceaudioinsertenabled", this.ForceAudioInsertedEnabled.ToString());
            pXmlTextWriter.WriteAttributeString("forceaudioinsertminimaltime_ms", this.ForceAudioInsertedMinimalTime.ToString());
            pXmlTextWriter.WriteAttributeString("forceaudioinsertmaximaltime_ms", this.ForceAudioInsertedMaximalTime.ToString());
            // The path is written as CDATA only when it is non-empty. An empty path gives an
            // element with no text, which ReadXml reads back as an empty string.
            if(!String.IsNullOrEmpty(this._audiofile))
            {
                pXmlTextWriter.WriteCData(this._audiofile);
            }
            pXmlTextWriter.WriteEndElement();
        }

        public void ReadXml(XPathNavigator pXmlPathNav)
        {
            // The element's text becomes the path. The mixpoint attribute is required: when it is
            // missing, GetAttribute returns an empty string and bool.Parse throws.
            this._audiofile = pXmlPathNav.Value.ToString();
            this._mixpoint = bool.Parse(pXmlPathNav.GetAttribute("mixpoint", String.Empty));
            // mixtime_ms is preferred; otherwise mixtime is read as seconds, so "2.5" gives 2500.
            // If both are missing, the current mix time is kept.
            string mixtimeattr = pXmlPathNav.GetAttribute("mixtime_ms", String.Empty);
			if (!string.IsNullOrEmpty(mixtimeattr))
			{
				this._mixtime = Convert.ToInt32(mixtimeattr);
			}
			else
			{
				mixtimeattr = pXmlPathNav.GetAttribute("mixtime", String.Empty);
				this._mixtime = JobSupport.GetMsFromDecimal(mixtimeattr, this._mixtime);
			}

            // The forced-insert values are reset to false and 0 before reading, so a missing
            // attribute clears any earlier value instead of keeping it, unlike the mix time.
            this.ForceAudioInsertedEnabled = false;
            string forceaudioinserted = pXmlPathNav.GetAttribute("forceaudioinsertenabled", String.Empty);
            if (!String.IsNullOrEmpty(forceaudioinserted))
            {
                this.ForceAudioInsertedEnabled = System.Convert.ToBoolean(forceaudioinserted);
            }
            this.ForceAudioInsertedMinimalTime = 0;
            string minimalInsertTime = pXmlPathNav.GetAttribute("forceaudioinsertminimaltime_ms", String.Empty);
            if (!String.IsNullOrEmpty(minimalInsertTime))
            {
                this.ForceAudioInsertedMinimalTime = System.Convert.ToInt32(minimalInsertTime);
            }

            this.ForceAudioInsertedMaximalTime = 0;
            string maximalInsertTime = pXmlPathNav.GetAttribute("forceaudioinsertmaximaltime_ms", String.Empty);
            if (!String.IsNullOrEmpty(maximalInsertTime))
            {
                this.ForceAudioInsertedMaximalTime = System.Convert.ToInt32(maximalInsertTime);
            }
        }
    }
}
