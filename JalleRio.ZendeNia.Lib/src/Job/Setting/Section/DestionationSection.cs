/*
 * Holds audio output settings: a list of target directories, optional rename text, and switchable
 * format, bitrate, sample rate, volume gain and channel choices. Each choice is stored as a value
 * plus its own enabled flag. ToXml writes everything as one destination element with a child per
 * setting, and ReadXml reads that layout back through paths relative to the destination element's
 * parent. Clone builds a copy with its own directory list, so adding to the copy's list leaves the
 * original untouched. The nested enums give the allowed values, and several of them serialize by
 * number rather than by name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    [Serializable()]
    public class DestionationSection : ISection, ICloneable
    {
        #region private member vars

        /// <summary>
        /// Clone copies entries one by one into the clone's own list, but the property setter swaps
        /// in the caller's list instance itself.
        /// </summary>
        private List<string> _destionationdirectories = new List<string>();
        private string _renameaudiofile = string.Empty;
        /// <summary>
        /// Each value field below is paired with an enabled flag. ToXml writes the value even while
        /// its flag is false, so a disabled setting still round-trips.
        /// </summary>
        private bool _renameaudiofileenabled = false;
        private DestionationSection.AudioFormat _audioformat = DestionationSection.AudioFormat.MP3;
        private bool _audioformatenable = false;
        private DestionationSection.AudioBitrate _audiobitrate = DestionationSection.AudioBitrate.kbps_128;
        private bool _audiobitrateenabled = false;
        private DestionationSection.SampleRate _audiosamplerate = DestionationSection.SampleRate.Hz_44100;
        private bool _audiosamplerateenabled = false;
        private bool _audiovolumegainenabled = false;
        private int _audiovolumegain = 0;
        /// <summary>
        /// Defaults to true, and ReadXml keeps that value when the alsodesign attribute is missing
        /// or empty.
        /// </summary>
        private bool _audiovolumegainalsodesign = true;
        private bool _channelenabled = false;
        private DestionationSection.Channels _channel = DestionationSection.Channels.Auto;
        #endregion

        #region ICloneable interface
        public object Clone()
        {
            DestionationSection clone = new DestionationSection();
            clone._audiobitrate = this._audiobitrate;
            clone._audiobitrateenabled = this._audiobitrateenabled;
            clone._audioformat = this._audioformat;
            clone._audioformatenable = this._audioformatenable;
            clone._audiosamplerate = this._audiosamplerate;
            clone._audiosamplerateenabled = this._audiosamplerateenabled;
            clone._audiovolumegain = this._audiovolumegain;
            clone._audiovolumegainenabled = this._audiovolumegainenabled;

            // Fills the fresh list that the clone's field initializer created, so the two
            // instances never share a List.
            foreach(string dest in this._destionationdirectories)
            {
                clone._destionationdirectories.Add(dest);
            }

            clone._renameaudiofile = this._renameaudiofile;
            clone._renameaudiofileenabled = this._renameaudiofileenabled;
             clone._audiovolumegainalsodesign = this._audiovolumegainalsodesign;
            clone._channelenabled = this._channelenabled;
            clone._channel = this._channel;
            return clone;
        }
        #endregion

        #region properties


        /// <summary>
        /// Returns the live list, not a copy, so callers that add to it change this section
        /// directly.
        /// </summary>
        public List<string> DestionationDirectories
        {
            get { return this._destionationdirectories; }
            set { this._destionationdirectories = value; }
        }


        public bool RenameAudioFileEnabled
        {
            get { return this._renameaudiofileenabled; }
            set { this._renameaudiofileenabled = value; }
        }


        public string RenameAudioFile
        {
            get { return this._renameaudiofile; }
            set { this._renameaudiofile = value; }
        }


        public bool AudioFormatEnabled
        {
            get { return this._audioformatenable; }
            set { this._audioformatenable = value; }
        }


        public DestionationSection.AudioFormat Audioformat
        {
            get { return this._audioformat; }
            set { this._audioformat = value; }
        }


        public bool AudioBitrateEnabled
        {
            get { return this._audiobitrateenabled; }
            set { this._audiobitrateenabled = value; }
        }


        public DestionationSection.AudioBitrate Audiobitrate
        {
            get { return this._audiobitrate; }
            set { this._audiobitrate = value; }
        }


        public bool AudioSampleRateEnabled
        {
            get { return this._audiosamplerateenabled; }
            set { this._audiosamplerateenabled = value; }
        }


        public DestionationSection.SampleRate AudioSampleRate
        {
            get { return this._audiosamplerate; }
            set { this._audiosamplerate = value; }
        }


        public bool AudioVolumneGainEnabled
        {
            get { return this._audiovolumegainenabled; }
            set { this._audiovolumegainenabled = value; }
        }


        public int AudioVolumeGain
        {
            get { return this._audiovolumegain; }
            set { this._audiovolumegain = value; }
        }

        public bool AudioVolumeGainAlsoDesign
        {
            get { return this._audiovolumegainalsodesign; }
            set { this._audiovolumegainalsodesign = value; }
        }

        public bool ChannelEnabled
        {
            get { return this._channelenabled; }
            set { this._channelenabled = value; }
        }

        public DestionationSection.Channels Channel
        {
            get { return this._channel; }
            set { this._channel = value; }
        }

        #endregion

        #region ISection Members

        public void ToXml(XmlWriter pXmlTextWriter)
        {
            // Everything sits inside one destination element whose children are directories,
            // renameaudiofile, audioformat, bitrate, samplerate, volumegain and channel, in that
            // order. ReadXml looks each child up by path, so the order does not matter when
            // reading.
            pXmlTextWriter.WriteStartElement("destination");
            pXmlTextWriter.WriteStartElement("directories");

            foreach(string dest in this._destionationdirectories)
            {
                pXmlTextWriter.WriteStartElement("directory");
                // Each path goes out as CDATA inside its own directory element, and ReadXml turns
                // each such element back into one list entry.
                pXmlTextWriter.WriteCData(dest);
                pXmlTextWriter.WriteEndElement();
            }

            pXmlTextWriter.WriteEndElement();

               /// rename
            pXmlTextWriter.WriteStartElement("renameaudiofile");
            pXmlTextWriter.WriteAttributeString("enabled", _renameaudiofileenabled.ToString());

            // With no rename text the element stays empty, and ReadXml then reads its Value as an
            // empty string, so a null rename comes back as string.Empty.
            if(!string.IsNullOrEmpty(_renameaudiofile))
                pXmlTextWriter.WriteCData(_renameaudiofile);
            pXmlTextWriter.WriteEndElement();

            /// format
            pXmlTextWriter.WriteStartElement("audioformat");
            pXmlTextWriter.WriteAttributeString("enabled", _audioformatenable.ToString());
            // The format is written by name, for example MP3, and ReadXml parses that name back
            // with Enum.Parse.
            pXmlTextWriter.WriteAttributeString("value", this._audioformat.ToString());
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("bitrate");
            pXmlTextWriter.WriteAttributeString("enabled", _audiobitrateenabled.ToString());
            // Bitrate is written as its number, so kbps_128 gives 128, and ReadXml casts the
            // parsed int straight back to the enum.
            pXmlTextWriter.WriteAttributeString("value", ((int)_audiobitrate).ToString());
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("samplerate");
            pXmlTextWriter.WriteAttributeString("enabled", _audiosamplerateenabled.ToString());
            // Sample rate is numeric too, so Hz_44100 gives 44100. Enum.Parse accepts such a digit
            // string when reading.
            pXmlTextWriter.WriteAttributeString("value", ((int)_audiosamplerate).ToString());
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("volumegain");
            pXmlTextWriter.WriteAttributeString("enabled", _audiovolumegainenabled.ToString());
            pXmlTextWriter.WriteAttributeString("alsodesign", _audiovolumegainalsodesign.ToString());
            pXmlTextWriter.WriteAttributeString("value", _audiovolumegain.ToString());
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("channel");
            pXmlTextWriter.WriteAttributeString("enabled", _channelenabled.ToString());
            // Channel also goes out as a number, so Stereo gives 2 and Auto gives 0.
            pXmlTextWriter.WriteAttributeString("value", ((int)_channel).ToString());
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteEndElement();


        }

        public void ReadXml(XPathNavigator pXmlPathNav)
        {
            // Only the directory list is cleared first. Every other field keeps its current value
            // when its element is absent from the XML.
            _destionationdirectories.Clear();

            // Without any directory element the iteration is skipped and the list stays empty
            // after the Clear above.
            if (pXmlPathNav.SelectSingleNode("destination/directories/directory") != null)
            {
                XPathNodeIterator destinationIterator = pXmlPathNav.Select("destination/directories/directory");

                while (destinationIterator.MoveNext())
                {
                    // Current.Value is the element's text, which includes the CDATA content ToXml
                    // wrote.
                    _destionationdirectories.Add(destinationIterator.Current.Value);
                }
            }


            if (pXmlPathNav.SelectSingleNode("destination/renameaudiofile") != null)
            {
                XPathNavigator renameaudioFileIterator = pXmlPathNav.SelectSingleNode("destination/renameaudiofile");


                // bool.Parse ignores case and accepts the True and False strings that ToXml
                // writes. A missing enabled attribute reads as an empty string and throws a
                // FormatException.
                _renameaudiofileenabled = bool.Parse(renameaudioFileIterator.GetAttribute("enabled", string.Empty));
                _renameaudiofile = renameaudioFileIterator.Value;

            }

            if(pXmlPathNav.SelectSingleNode("destination/audioformat") != null)
            {
                _audioformatenable = bool.Parse(pXmlPathNav.SelectSingleNode("destination/audioformat").GetAttribute("enabled", string.Empty));
                // Enum.Parse is case-sensitive here, so mp3 throws where MP3 parses.
                _audioformat = (AudioFormat)System.Enum.Parse(typeof(DestionationSection.AudioFormat), pXmlPathNav.SelectSingleNode("destination/audioformat").GetAttribute("value", string.Empty));
            }

            if (pXmlPathNav.SelectSingleNode("destination/bitrate") != null)
            {
                _audiobitrateenabled = bool.Parse(pXmlPathNav.SelectSingleNode("destination/bitrate").GetAttribute("enabled", string.Empty));
                // A plain cast accepts any integer, so a value such as 100 yields an AudioBitrate
                // with no matching name rather than an error.
                _audiobitrate = (AudioBitrate)int.Parse(pXmlPathNav.SelectSingleNode("destination/bitrate").GetAttribute("value", string.Empty));
            }

            if (pXmlPathNav.SelectSingleNode("destination/samplerate") != null)
            {
                _audiosamplerateenabled = bool.Parse(pXmlPathNav.SelectSingleNode("destination/samplerate").GetAttribute("enabled", string.Empty));
                // Enum.Parse on a digit string does not check that the number is defined, so 22050
                // would be stored as is.
                _audiosamplerate = (SampleRate)System.Enum.Parse(typeof(DestionationSection.SampleRate), pXmlPathNav.SelectSingleNode("destination/samplerate").GetAttribute("value", string.Empty));
            }


            if (pXmlPathNav.SelectSingleNode("destination/channel") != null)
            {
                _channelenabled = bool.Parse(pXmlPathNav.SelectSingleNode("destination/channel").GetAttribute("enabled", string.Empty));
                _channel = (Channels)System.Enum.Parse(typeof(DestionationSection.Channels), pXmlPathNav.SelectSingleNode("destination/channel").GetAttribute("value", string.Empty));
            }


            if (pXmlPathNav.SelectSingleNode("destination/volumegain") != null)
            {
                XPathNavigator volumengainNav = pXmlPathNav.SelectSingleNode("destination/volumegain");

                _audiovolumegainenabled = bool.Parse(volumengainNav.GetAttribute("enabled", string.Empty));
                // The value attribute is required here. The alsodesign attribute is optional and
                // only overwrites the field when it is present and non-empty.
                _audiovolumegain = int.Parse(volumengainNav.GetAttribute("value", string.Empty));

                if (!string.IsNullOrEmpty(volumengainNav.GetAttribute("alsodesign", string.Empty)))
                {
                    _audiovolumegainalsodesign = bool.Parse(volumengainNav.GetAttribute("alsodesign", string.Empty));
                }
            }
        }
        #endregion

        /// <summary>
        /// Written and read by member name, so ToXml and ReadXml depend on these names and not on
        /// their numbers.
        /// </summary>
        public enum AudioFormat
        {
            unknown,
            MP3 = 1,
            Wave = 2
        }

        /// <summary>
        /// Each member's value is the number in its name, and that number is what ToXml writes, so
        /// changing a value changes the stored XML.
        /// </summary>
        public enum SampleRate
        {
            unknown = 0,
            Hz_96000 = 96000,
            Hz_48000 = 48000,
            Hz_44100 = 44100,
            Hz_32000 = 32000,
            Hz_16000 = 16000

        }

        /// <summary>
        /// Each member's value is the number in its name, and ToXml writes that number, so changing
        /// a value changes the stored XML.
        /// </summary>
        public enum AudioBitrate
        {
            unknown = 0,
            kbps_320 = 320,
            kbps_256 = 256,
            kbps_192 = 192,
            kbps_128 = 128,
            kbps_96 = 96,
            kbps_64 = 64,
            kbps_32 = 32
        }

        /// <summary>
        /// Written by number, so Auto, Mono and Stereo appear in the XML as 0, 1 and 2.
        /// </summary>
        public enum Channels
        {
            Auto = 0,
            Mono = 1,
            Stereo = 2
        }
    }
}
