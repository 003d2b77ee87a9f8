/*
 * Holds scheduling settings: an execution mode, one or two start minutes, a per-weekday DayTime
 * schedule, and polling intervals for the xml mode with an optional faster interval inside a
 * minute window. The constructor fills the schedule with a default DayTime for each of the seven
 * DayOfWeek values, and Clone, ToXml and ReadXml all walk that list. ToXml nests each DayTime's
 * attributes under an element named after the lower-case weekday, and ReadXml hands each such
 * element back to the matching DayTime.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    public class ExecutionSection: ISection, ICloneable
    {
         #region private member vars

        private ExecutionEnum _execution = ExecutionEnum.NotSelected;
        private int _startminute = 53;


        /// <summary>
        /// Key: Day of the Week
        /// Value: Time Schema of the particluar day
        /// </summary>
        private SortedList<DayOfWeek, DayTime> _timeschema = new SortedList<DayOfWeek, DayTime>();

        private bool _usesecondhour = false;
        private int _startminute2 = 0;

        private bool _xmlrunbyapplicationstart = false;
        /// <summary>
        /// Normal polling defaults to one minute. Fast polling defaults to ten seconds, with a
        /// window from minute 53 to minute 59.
        /// </summary>
        private TimeSpan _xmlpoolingtime = new TimeSpan(0, 1, 0);
        private bool _xmlfastpoolingenabled = false;
        private int _xmlfastpoolingstartminute = 53;
        private int _xmlfastpoolingendminute = 59;
        private TimeSpan _xmlfastpooingtime = new TimeSpan(0, 0, 10);
        #endregion

        public ExecutionSection()
        {
            // Enum.GetValues yields all seven weekdays, and SortedList keeps them ordered by enum
            // value, Sunday (0) first and Saturday (6) last, which is also the order ToXml writes
            // them in.
            foreach (DayOfWeek weekDay in Enum.GetValues(typeof(DayOfWeek)))
            {
                DayTime dt = new DayTime();
                _timeschema.Add(weekDay, dt);
            }


        }

        public object Clone()
        {
            ExecutionSection clone = new ExecutionSection();

            clone._execution = this._execution;
            clone._startminute = this._startminute;
            clone._usesecondhour = this._usesecondhour;
            clone._startminute2 = this._startminute2;

            foreach(KeyValuePair<DayOfWeek, DayTime> value in this._timeschema)
            {
                // The clone's constructor already created all seven keys, so the indexer
                // overwrites those entries with copies and only adds a key that is missing there.
                // A null entry stays null.
                clone._timeschema[value.Key] = value.Value == null ? null : (DayTime)value.Value.Clone();
            }
            clone._xmlfastpooingtime = this._xmlfastpooingtime;
            clone._xmlfastpoolingenabled = this._xmlfastpoolingenabled;
            clone._xmlfastpoolingendminute = this._xmlfastpoolingendminute;
            clone._xmlfastpoolingstartminute = this._xmlfastpoolingstartminute;
            clone._xmlpoolingtime = this._xmlpoolingtime;
            clone._xmlrunbyapplicationstart = this._xmlrunbyapplicationstart;

            return clone;
        }

        #region properties

        public ExecutionEnum ExecutionMethod
        {
            get { return this._execution; }
            set { this._execution = value; }
        }

        public int StartMinute
        {
            get { return this._startminute; }
            set { this._startminute = value; }
        }


        
        public bool UseStarthourSecond
        {
            get { return this._usesecondhour; }
            set { this._usesecondhour = value; }
        }

        public int StartMinuteSecond
        {
            get { return this._startminute2; }
            set { this._startminute2 = value; }
        }
        /// <summary>
        /// Key: Day of the Week
        /// Value: Time Schema of the particluar day
        /// </summary>
        public SortedList<DayOfWeek, DayTime> Timeschema
        {
            get { return this._timeschema; }
            set { this._timeschema = value; }
        }


        /// <summary>
        /// Xml execution
        /// </summary>
        public bool XmlRunApplicationStart
        {
            get { return this._xmlrunbyapplicationstart; }
            set { this._xmlrunbyapplicationstart = value; }
        }

        public TimeSpan XmlPoolingTime
        {
            get { return this._xmlpoolingtime; }
            set { this._xmlpoolingtime = value; }
        }

        public bool XmlFastPoolingTimeEnabled
        {
            get { return this._xmlfastpoolingenabled; }
            set { this._xmlfastpoolingenabled = value; }
        }

        public int XmlFastPoolingStartMinute
        {
            get { return this._xmlfastpoolingstartminute; }
            set { this._xmlfastpoolingstartminute = value; }
        }
        public int XmlFastPoolingEndMinute
        {
            get { return this._xmlfastpoolingendminute; }
            set { this._xmlfastpoolingendminute = value; }
        }

        public TimeSpan XmlFastPoolingTime
        {
            get { return this._xmlfastpooingtime; }
            set { this._xmlfastpooingtime = value; }
        }
        #endregion

        #region ISection Members

        public void ToXml(XmlWriter pXmlTextWriter)
        {
            
            pXmlTextWriter.WriteStartElement("execution");
            pXmlTextWriter.WriteAttributeString("mode", this._execution.ToString());

             pXmlTextWriter.WriteStartElement("timeschema");
            pXmlTextWriter.WriteAttributeString("startminute", this._startminute.ToString());
            // The attribute named usesecondminute carries the _usesecondhour flag. ReadXml uses
            // the same name, so the two must change together.
            pXmlTextWriter.WriteAttributeString("usesecondminute", this._usesecondhour.ToString());
            pXmlTextWriter.WriteAttributeString("startminutesecond", this._startminute2.ToString());
            pXmlTextWriter.WriteStartElement("days");

            foreach (KeyValuePair<DayOfWeek, DayTime> dayTime in this._timeschema)
            {
                // Weekday names are lower-cased, so Monday becomes monday, and ReadXml builds its
                // lookup path the same way. Every schedule value must be non-null here, because
                // its ToXml is called directly.
                pXmlTextWriter.WriteStartElement(dayTime.Key.ToString().ToLower());
                dayTime.Value.ToXml(pXmlTextWriter);
                pXmlTextWriter.WriteEndElement();
            }
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();




            /// serialize xml exec
            pXmlTextWriter.WriteStartElement("xml");
            pXmlTextWriter.WriteAttributeString("runbyapplicationstart", this._xmlrunbyapplicationstart.ToString());
            
            pXmlTextWriter.WriteStartElement("checktime");
            pXmlTextWriter.WriteStartElement("normal");
            // TotalSeconds writes the interval as seconds, so the default one minute becomes 60.
            // ReadXml parses it with int.Parse into a TimeSpan of that many seconds, so only
            // whole-second intervals read back.
            pXmlTextWriter.WriteAttributeString("interval", this._xmlpoolingtime.TotalSeconds.ToString());
            pXmlTextWriter.WriteEndElement();

            pXmlTextWriter.WriteStartElement("fast");
            pXmlTextWriter.WriteAttributeString("enabled", this._xmlfastpoolingenabled.ToString());
            pXmlTextWriter.WriteAttributeString("interval", this._xmlfastpooingtime.TotalSeconds.ToString());
            pXmlTextWriter.WriteAttributeString("startminute", this._xmlfastpoolingstartminute.ToString());
            pXmlTextWriter.WriteAttributeString("endminute", this._xmlfastpoolingendminute.ToString());
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
            pXmlTextWriter.WriteEndElement();
           
            // Closes the outer execution element. The xml element is written inside it, which is
            // why ReadXml looks for execution/xml.
            pXmlTextWriter.WriteEndElement();
            
        }

        /// <summary>
        /// ".//execution" and the later lookups are relative, so the navigator must sit on the
        /// execution element's parent. A missing timeschema or xml
        /// element returns null, and reading HasChildren on it throws.
        /// </summary>
        public void ReadXml(XPathNavigator pXmlPathNav)
        {
            // A missing mode attribute reads as an empty string, and Enum.Parse throws on it.
            _execution = (ExecutionEnum)Enum.Parse(typeof(ExecutionEnum), pXmlPathNav.SelectSingleNode(".//execution").GetAttribute("mode", string.Empty));

            /// deserialize timeschema
            if (pXmlPathNav.SelectSingleNode("execution/timeschema").HasChildren)
            {
                this._startminute = int.Parse(pXmlPathNav.SelectSingleNode("execution/timeschema").GetAttribute("startminute", string.Empty));

                // When usesecondminute is absent, the second start is reset to off and minute 0
                // rather than left at its previous value. When it is present, startminutesecond
                // must be present as well.
                if (!string.IsNullOrEmpty(pXmlPathNav.SelectSingleNode("execution/timeschema").GetAttribute("usesecondminute", string.Empty)))
                {
                    this._usesecondhour = bool.Parse(pXmlPathNav.SelectSingleNode("execution/timeschema").GetAttribute("usesecondminute", string.Empty));
                    this._startminute2 = int.Parse(pXmlPathNav.SelectSingleNode("execution/timeschema").GetAttribute("startminutesecond", string.Empty));
                }
                else
                {
                    this._startminute2 = 0;
                    this._usesecondhour = false;
                }
                // Iterates the keys already in the schedule, so only those weekdays are read. A
                // day whose element is missing gets a null navigator, which DayTime.ReadXml
                // ignores, so that day keeps its current values.
                foreach (KeyValuePair<DayOfWeek, DayTime> dayTime in this._timeschema)
                {
                    dayTime.Value.ReadXml(pXmlPathNav.SelectSingleNode(string.Format("execution/timeschema/days/{0}", dayTime.Key.ToString().ToLower())));
                }
            }
            // Once xml has children, checktime/normal and checktime/fast must both exist with
            // every attribute read below.
            if (pXmlPathNav.SelectSingleNode("execution/xml").HasChildren)
            {
                XPathNavigator xmlIterator = pXmlPathNav.SelectSingleNode("execution/xml");
                this._xmlrunbyapplicationstart = bool.Parse( xmlIterator.GetAttribute("runbyapplicationstart",  string.Empty));

                // The seconds become a TimeSpan, so 60 gives 00:01:00 and 10 gives 00:00:10.
                this._xmlpoolingtime =  new TimeSpan(0, 0, int.Parse(xmlIterator.SelectSingleNode("checktime/normal").GetAttribute("interval",  string.Empty)));
               

                this._xmlfastpoolingenabled = bool.Parse(xmlIterator.SelectSingleNode("checktime/fast").GetAttribute("enabled", string.Empty));

                this._xmlfastpooingtime = new TimeSpan(0, 0, int.Parse(xmlIterator.SelectSingleNode("checktime/fast").GetAttribute("interval",  string.Empty)));

                this._xmlfastpoolingstartminute = int.Parse(xmlIterator.SelectSingleNode("checktime/fast").GetAttribute("startminute",  string.Empty));
                this._xmlfastpoolingendminute = int.Parse(xmlIterator.SelectSingleNode("checktime/fast").GetAttribute("endminute", string.Empty));
            }
        }
        #endregion
                
    }
}
