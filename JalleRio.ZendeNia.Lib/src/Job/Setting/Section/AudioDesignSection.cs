/*
 * Holds a job's audio design settings in three groups. The first is the values for splitting audio
 * on silence: threshold, attack and release times, a keep-silence flag and a minimum item
 * duration. The second is seven AudioFileDesign slots, and the third is the trim settings for the
 * beginning and end of the audio. ToXml writes the first two groups inside an audiodesign element
 * and the trim group in a separate audioedit element beside it, and ReadXml reads both back
 * relative to the parent navigator. Clone copies every value and clones each slot, so a copy can
 * be edited independently.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    public class AudioDesignSection : ISection, ICloneable
    {
        private AudioDesignMode _audiodesignmode;
        /// <summary>
        /// The default threshold is -40, and the default release and attack times are 850 and 1000
        /// milliseconds. Keep-silence starts as true here, but ReadXml sets it to false when a
        /// split element lacks the attribute.
        /// </summary>
        private int _threshold = -40;
        private int _releaseTime = 850;
        private int _attackTime = 1000;
        private bool _keepsilence = true;
        /// <summary>
        /// MinItemDuration is serialized as minitemduration, and ReadXml leaves it unchanged when
        /// that attribute is absent.
        /// </summary>
        public int MinItemDuration = 0;

        /// <summary>
        /// Each slot gets a fixed Dutch description at construction. Descriptions are never written
        /// to XML, so after a read the slots keep the descriptions set here.
        /// </summary>
        private AudioFileDesign _open = new AudioFileDesign("Opener");
        private AudioFileDesign _background = new AudioFileDesign("Achtergrond");
        private AudioFileDesign _afterHeader = new AudioFileDesign("Na aankondiging");
        private AudioFileDesign _betweenItems = new AudioFileDesign("Tussen de (nieuws)items");
        private AudioFileDesign _beforeLastItem = new AudioFileDesign("Voor het laatste (nieuws)item");
        private AudioFileDesign _beforeFooter = new AudioFileDesign("Voor de afkondiging");
        private AudioFileDesign _closer = new AudioFileDesign("Sluiter");


        public AudioDesignSection()
        {
            // The trim defaults are: disabled, no silence length, a beginning threshold of -45 and
            // an end threshold of -80. The other settings take their values from the field
            // initializers.
            this.TrimEnabled = false;
            this.TrimSilenceBegin = 0;
            this.TrimSilenceEnd = 0;
            this.TrimThresholdDbBegin = -45;
            this.TrimThresholdDbEnd = -80;
        }

        public object Clone()
        {
            AudioDesignSection retVal = new AudioDesignSection();
            retVal._audiodesignmode = this._audiodesignmode;
            retVal._threshold = this._threshold;
            retVal._releaseTime = this._releaseTime;
            retVal._attackTime = this._attackTime;
            retVal._keepsilence = this._keepsilence;
            retVal.MinItemDuration = this.MinItemDuration;
            // Each of the seven slots becomes a clone of this object's slot, so changing a slot in
            // the copy does not affect the original.
            retVal._open = (AudioFileDesign)this._open.Clone();
            retVal._background = (AudioFileDesign)this._background.Clone();
            retVal._afterHeader = (AudioFileDesign)this._afterHeader.Clone();
            retVal._betweenItems = (AudioFileDesign)this._betweenItems.Clone();
            retVal._beforeLastItem = (AudioFileDesign)this._beforeLastItem.Clone();
            retVal._beforeFooter = (AudioFileDesign)this._beforeFooter.Clone();
            retVal._closer = (AudioFileDesign)this._closer.Clone();

            retVal.TrimEnabled = this.TrimEnabled;
            retVal.TrimThresholdDbBegin = this.TrimThresholdDbBegin;
            retVal.TrimThresholdDbEnd = this.TrimThresholdDbEnd;
            retVal.TrimSilenceBegin = this.TrimSilenceBegin;
            retVal.TrimSilenceEnd = this.TrimSilenceEnd;

            return retVal;
        }

        public AudioDesignMode AudioDesignMode
        {
            get { return _audiodesignmode; }
            set { _audiodesignmode = value; }
        }

        public int Threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }

        public int ReleaseTime
        {
            get { return _releaseTime; }
            set { _releaseTime = value; }
        }

        public int AttackTime
        {
            get { return _attackTime; }
            set { _attackTime = value; }
        }

        public bool KeepSilence
        {
            get { return _keepsilence; }
            set { _keepsilence = value; }
        }

        public AudioFileDesign AudioFileOpen
        {
            get { return _open; }
            set { _open = value; }
        }

        public AudioFileDesign AudioFileBackground
        {
            get { return _background; }
            set { _background = value; }
        }

        public AudioFileDesign AudioFileAfterHeader
        {
            get { return _afterHeader; }
            set { _afterHeader = value; }
        }

        public AudioFileDesign AudioFileBetweenItems
        {
            get { return _betweenItems; }
            set { _betweenItems = value; }
        }

        public AudioFileDesign AudioFileBeforeLatestItem
        {
            get { return _beforeLastItem; }
            set { _beforeLastItem = value; }
        }

        public AudioFileDesign AudioFileFooter
        {
            get { return _beforeFooter; }
            set { _beforeFooter = value; }
        }

        public AudioFileDesign AudioFileCloser
        {
            get { return _closer; }
            set { _closer = value; }
        }

        /// <summary>
        /// The trim silence lengths are held in seconds here but stored in XML as milliseconds,
        /// while the trim thresholds are whole numbers.
        /// </summary>
        public bool TrimEnabled
        { get; set; }

        public int TrimThresholdDbBegin
        { get; set; }

        public int TrimThresholdDbEnd
        { get; set; }

        public double TrimSilenceBegin
        { get; set; }

        public double TrimSilenceEnd
        { get; set; }

        public void ToXml(XmlWriter pXmlTextWriter)
        {
            pXmlTextWriter.WriteStartElement("audiodesign");
            // The mode is written as the enum member's name, which ReadXml turns back into a value
            // with Enum.Parse. Renaming an enum member therefore stops existing files from
            // reading.
            pXmlTextWriter.WriteAttributeString("mode", this._audiodesignmode.ToString());

            //Silence split options
            pXmlTextWriter.WriteStartElement("split");
            // Numbers are written with ToString under the current culture. Release and attack
            // times go out in milliseconds under the _ms attribute names, which ReadXml prefers
            // over the plain names that hold seconds.
            pXmlTextWriter.WriteAttributeString("threshold", this._threshold.ToString());
            pXmlTextWriter.WriteAttributeString("releasetime_ms", this._releaseTime.ToString());
            pXmlTextWriter.WriteAttributeString("attacktime_ms", this._attackTime.ToString());
            pXmlTextWriter.WriteAttributeString("keepsilence", this._keepsilence.ToString());
            pXmlTextWriter.WriteAttributeString("minitemduration", this.MinItemDuration.ToString());
            pXmlTextWriter.WriteEndElement();

            //Audio design options
            pXmlTextWriter.WriteStartElement("design");
            // Each slot gets its own wrapper element, and ReadXml finds the slot's audiofile child
            // by that wrapper name. The wrapper names here must match the paths used in ReadXml.
            pXmlTextWriter.WriteStartElement("open");
            this._open.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("background");
            this._background.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("afterheader");
            this._afterHeader.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("betweenitems");
            this._betweenItems.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("beforelatestitem");
            this._beforeLastItem.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("beforefooter");
            this._beforeFooter.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("closer");
            this._closer.ToXml(pXmlTextWriter);
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
           
            // This closes audiodesign, so audioedit is written as its sibling under the parent
            // element rather than inside it. For the same reason, ReadXml looks for audioedit
            // directly under its navigator.
            pXmlTextWriter.WriteEndElement();

            //Audio edit options
            pXmlTextWriter.WriteStartElement("audioedit");
            pXmlTextWriter.WriteStartElement("trim");
            pXmlTextWriter.WriteAttributeString("enabled", this.TrimEnabled.ToString());
            pXmlTextWriter.WriteStartElement("begin");
            pXmlTextWriter.WriteAttributeString("threshold", this.TrimThresholdDbBegin.ToString());
            // Seconds are converted to milliseconds, so a trim silence of 1.5 seconds is written
            // as 1500, in the current culture's number format.
            pXmlTextWriter.WriteAttributeString("silence", TimeSpan.FromSeconds(this.TrimSilenceBegin).TotalMilliseconds.ToString());
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteStartElement("end");
            pXmlTextWriter.WriteAttributeString("threshold", this.TrimThresholdDbEnd.ToString());
            pXmlTextWriter.WriteAttributeString("silence", TimeSpan.FromSeconds(this.TrimSilenceEnd).TotalMilliseconds.ToString());
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
        }

        public void ReadXml(XPathNavigator pXmlPathNav)
        {
            // The ".//audiodesign" search looks under the navigator, and the mode attribute is
            // required. If the element or the attribute is missing, the parse throws.
            XPathNavigator vXmpAudioDesignNav = pXmlPathNav.SelectSingleNode(".//audiodesign");
            this._audiodesignmode = (AudioDesignMode)Enum.Parse(typeof(AudioDesignMode), vXmpAudioDesignNav.GetAttribute("mode", String.Empty));

            // Unlike the .//audiodesign lookup above, this path matches only when audiodesign is a
            // direct child of the navigator node. When split is absent, all split values keep
            // their current values.
            if (pXmlPathNav.SelectSingleNode("audiodesign/split") != null)
            {
                XPathNavigator vXmpSplitNav = pXmlPathNav.SelectSingleNode("audiodesign/split");
                // Threshold is required once split exists: int.Parse throws on a missing or
                // non-numeric attribute.
                this._threshold = int.Parse(vXmpSplitNav.GetAttribute("threshold", String.Empty));

                // The _ms attribute is preferred. Without it, the plain attribute is read as
                // seconds, so releasetime="0.85" becomes 850 ms. If that attribute is also absent,
                // the current value is passed as the default and kept.
                string releasetimeattr = vXmpSplitNav.GetAttribute("releasetime_ms", String.Empty);
				if (!string.IsNullOrEmpty(releasetimeattr))
				{
					this._releaseTime = Convert.ToInt32(releasetimeattr);
				}
				else
				{
					releasetimeattr = vXmpSplitNav.GetAttribute("releasetime", String.Empty);
					this._releaseTime = JobSupport.GetMsFromDecimal(releasetimeattr, this._releaseTime);
				}

				string minitemdur = vXmpSplitNav.GetAttribute("minitemduration", String.Empty);
                if (!String.IsNullOrEmpty(minitemdur))
                {
                    this.MinItemDuration = Convert.ToInt32(minitemdur);
                }

				// The attack time is read the same way as the release time, so attacktime="1"
				// gives 1000 ms.
				string attacktimeattr = vXmpSplitNav.GetAttribute("attacktime_ms", String.Empty);
				if (!string.IsNullOrEmpty(attacktimeattr))
				{
					this._attackTime = Convert.ToInt32(attacktimeattr);
				}
				else
				{
					attacktimeattr = vXmpSplitNav.GetAttribute("attacktime", String.Empty);
					this._attackTime = JobSupport.GetMsFromDecimal(attacktimeattr, this._attackTime);
				}
				// A missing or empty keepsilence attribute means false, not the initializer's
				// true. Any other value must parse as a boolean, or bool.Parse throws.
				if (String.IsNullOrEmpty(vXmpSplitNav.GetAttribute("keepsilence", String.Empty)))
                {
                    this._keepsilence = false;
                }
                else
                {
                    this._keepsilence = bool.Parse(vXmpSplitNav.GetAttribute("keepsilence", String.Empty));
                }
            }

            //Audio design options
            if (pXmlPathNav.SelectSingleNode("audiodesign/design") != null && pXmlPathNav.SelectSingleNode("audiodesign/design").HasChildren)
            {
                // The slots are read only when design has child elements, so an empty design
                // element leaves every slot as it was. Each slot reads the audiofile element under
                // its wrapper name.
                XPathNavigator vXmpDesignNav = pXmlPathNav.SelectSingleNode("audiodesign/design");
                this._open.ReadXml(vXmpDesignNav.SelectSingleNode("open/audiofile"));
                this._background.ReadXml(vXmpDesignNav.SelectSingleNode("background/audiofile"));
                this._afterHeader.ReadXml(vXmpDesignNav.SelectSingleNode("afterheader/audiofile"));
                this._betweenItems.ReadXml(vXmpDesignNav.SelectSingleNode("betweenitems/audiofile"));
                this._beforeLastItem.ReadXml(vXmpDesignNav.SelectSingleNode("beforelatestitem/audiofile"));
                this._beforeFooter.ReadXml(vXmpDesignNav.SelectSingleNode("beforefooter/audiofile"));
                this._closer.ReadXml(vXmpDesignNav.SelectSingleNode("closer/audiofile"));
            }

			//Audio edit options
			if (pXmlPathNav.SelectSingleNode("audioedit") != null)
            {
                // Once audioedit exists, trim, begin and end are all required together with their
                // attributes, and a missing one makes the lookups or parse calls fail. Without
                // audioedit, the trim values stay as they were.
                XPathNavigator vXmpAudioEditNav = pXmlPathNav.SelectSingleNode("audioedit/trim");
                this.TrimEnabled = bool.Parse(vXmpAudioEditNav.GetAttribute("enabled", String.Empty));

                XPathNavigator vXmpAudioEditBeginNav = pXmlPathNav.SelectSingleNode("audioedit/trim/begin");
                this.TrimThresholdDbBegin = int.Parse(vXmpAudioEditBeginNav.GetAttribute("threshold", String.Empty));
                // Milliseconds are turned back into seconds, so silence="1500" gives 1.5.
                // Double.Parse uses the current culture, which matches how ToXml wrote the value.
                this.TrimSilenceBegin = TimeSpan.FromMilliseconds(Double.Parse(vXmpAudioEditBeginNav.GetAttribute("silence", String.Empty))).TotalSeconds;

                XPathNavigator vXmpAudioEditEndNav = pXmlPathNav.SelectSingleNode("audioedit/trim/end");
                this.TrimThresholdDbEnd = int.Parse(vXmpAudioEditEndNav.GetAttribute("threshold", String.Empty));
                this.TrimSilenceEnd = TimeSpan.FromMilliseconds(Double.Parse(vXmpAudioEditEndNav.GetAttribute("silence", String.Empty))).TotalSeconds;
            }
        }
    }
}
