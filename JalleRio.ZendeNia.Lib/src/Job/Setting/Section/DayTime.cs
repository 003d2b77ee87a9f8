/*
 * Holds one day's hour settings, a mode plus a start and end hour, and moves them to and from XML
 * attributes. ToXml writes only attributes, so the caller must already have opened the element
 * they belong to. ReadXml reads the same three attribute names back from a navigator positioned on
 * that element. Clone copies the three value fields into a new instance.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    [Serializable()]
   public class DayTime : ISection, ICloneable
    {
        #region private member vars

       private DayTimeMode _daytimemode = DayTimeMode.ExecuteEveryHour;
       private int _starthour = 0;
       private int _endhour = 23;
        #endregion

        #region clonable interface
        public object Clone()
        {
            DayTime retClone = new DayTime();
            retClone._daytimemode = this._daytimemode;
            retClone._endhour = this._endhour;
            retClone._starthour = this._starthour;

            return retClone;
        }
        #endregion

        #region properties

       public DayTimeMode DaytimeMode
       {
           get{return this._daytimemode;}
           set { this._daytimemode = value; }
       }


       public int Starthour
       {
           get { return this._starthour; }
           set { this._starthour = value; }
       }


       public int Endhour
       {
           get { return this._endhour; }
           set { this._endhour = value; }
       }


       #endregion

        #region ISection Members

       public void ToXml(XmlWriter pXmlTextWriter)
       {
           pXmlTextWriter.WriteAttributeString("daytimemode", this._daytimemode.ToString());
           pXmlTextWriter.WriteAttributeString("starthour", this._starthour.ToString());
           pXmlTextWriter.WriteAttributeString("endhour", this._endhour.ToString());
       }

       public void ReadXml(XPathNavigator pXmlPathNav)
       {
           // A null navigator, as when a day's element is absent, leaves the current values in
           // place.
           if (pXmlPathNav != null)
           {
               // Enum.Parse matches the names ToXml wrote, such as ExecuteEveryHour,
               // case-sensitively. A missing attribute comes back as an empty string, which both
               // Enum.Parse and int.Parse reject with an exception.
               this._daytimemode = (DayTimeMode)Enum.Parse(typeof(DayTimeMode), pXmlPathNav.GetAttribute("daytimemode", string.Empty));
               this._starthour = int.Parse(pXmlPathNav.GetAttribute("starthour", string.Empty));
               this._endhour = int.Parse(pXmlPathNav.GetAttribute("endhour", string.Empty));
           }
       }
       #endregion

       public enum DayTimeMode { DontExecute, ExecuteEveryHour, ExecuteBetweenHours };
    }
}
