/*
 * Static helpers used while a job runs. FormatName expands %...% placeholders in a name template
 * for a given moment, and FormatNameForDeleting turns the same template into an anchored regex
 * that matches any name FormatName could have produced. ReadXMLDataOfJob downloads the job's XML
 * source and pulls out the audio file reference and its times. CountStartTimes lists a timetable
 * job's starts for the coming week, and CheckJobsOnSameStarttime compares those lists across jobs
 * to find a clash. The remaining helpers derive format, sample rate and extension from BASS
 * channel data, and build a Dutch countdown text.
 */
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.General.Enums;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using static JalleRio.ZendeNia.Lib.Job.Setting.Section.DestionationSection;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
  /// <summary>
  /// This classs contains alle the functions for job execution.
  /// </summary>
  public class GeneralFunctions
  {
    /// <summary>
    /// Dutch culture info.
    /// </summary>
    private static readonly CultureInfo CultureInfoNL = new CultureInfo("nl-NL");

    /// <summary>
    /// Format a supplied
    /// </summary>
    /// <param name="Job">Job settings</param>
    /// <param name="Filename">Filename, for taking out the name i.c.w. with %BESTANDSNAAM% </param>
    /// <param name="Value"></param>
    /// <param name="pDateTime">Current datetime</param>
    /// <returns>Fromated destinationfile</returns>
    public static string FormatName(JobSettings Job, string Filename, string Value, DateTime pDateTime)
    {
      // Only the job's description is taken from the settings; all substitution happens in the
      // string overload below.
      return FormatName(Job.GeneralSection.Description, Filename, Value, pDateTime);
    }


    /// <summary>
    /// Format a supplied string
    /// </summary>
    /// <param name="JobDescription">Jobname / description</param>
    /// <param name="Filename">File to handle</param>
    /// <param name="Value">Supplied string to parse</param>
    /// <param name="pDateTime">Date to parse for</param>
    /// <returns></returns>
    public static string FormatName(string JobDescription, string Filename, string Value, DateTime pDateTime)
    {
      var Ret = Value;
      // Any placeholder containing ":setnexthour=1" moves the whole moment one hour forward, so
      // every placeholder in the value uses the shifted time, and the flag text is removed
      // everywhere. For example "%hh:setnexthour=1%" at 23:30 becomes "%hh%" for 00:30 the next
      // day and gives "00", and a %dd% in the same value then gives the next day's number.
      if (Regex.Match(Ret, @"%.*:setnexthour=1.*%").Success)
      {
        pDateTime = pDateTime.AddHours(1);
        Ret = Ret.Replace(":setnexthour=1", "");
      }
      // Replacements are exact and case-sensitive, so only the listed spellings expand and
      // anything else stays as typed; "00" pads to two digits and ":1" drops the padding, so hour
      // 7 gives "07" or "7".
      Ret = Ret.Replace("%hh%", pDateTime.Hour.ToString("00"));
      Ret = Ret.Replace("%hh:1%", pDateTime.Hour.ToString());
      // The +1 forms read the hour one hour later and wrap, so at 23:xx "%hh+1%" gives "00" while
      // the date placeholders keep the current day.
      Ret = Ret.Replace("%hh+1%", pDateTime.AddHours(1).Hour.ToString("00"));
      Ret = Ret.Replace("%hh:1+1%", pDateTime.AddHours(1).Hour.ToString());
      Ret = Ret.Replace("%hh+1:1%", pDateTime.AddHours(1).Hour.ToString());

      Ret = Ret.Replace("%HH%", pDateTime.Hour.ToString("00"));
      Ret = Ret.Replace("%HH:1%", pDateTime.Hour.ToString());
      Ret = Ret.Replace("%HH+1%", pDateTime.AddHours(1).Hour.ToString("00"));
      Ret = Ret.Replace("%HH:1+1%", pDateTime.AddHours(1).Hour.ToString());
      Ret = Ret.Replace("%HH+1:1%", pDateTime.AddHours(1).Hour.ToString());

      Ret = Ret.Replace("%dd%", pDateTime.Day.ToString("00"));
      Ret = Ret.Replace("%dd:1%", pDateTime.Day.ToString());

      Ret = Ret.Replace("%DD%", pDateTime.Day.ToString("00"));
      Ret = Ret.Replace("%DD:1%", pDateTime.Day.ToString());

      Ret = Ret.Replace("%mm%", pDateTime.Month.ToString("00"));
      Ret = Ret.Replace("%mm:1%", pDateTime.Month.ToString());

      Ret = Ret.Replace("%MM%", pDateTime.Month.ToString("00"));
      Ret = Ret.Replace("%MM:1%", pDateTime.Month.ToString());

      Ret = Ret.Replace("%jjjj%", pDateTime.ToString("yyyy"));
      Ret = Ret.Replace("%jjjj:2%", pDateTime.ToString("yy"));

      Ret = Ret.Replace("%JJJJ%", pDateTime.ToString("yyyy"));
      Ret = Ret.Replace("%JJJJ:2%", pDateTime.ToString("yy"));

      Ret = Ret.Replace("%mi%", pDateTime.Minute.ToString("00"));
      Ret = Ret.Replace("%mi:1%", pDateTime.Minute.ToString());

      Ret = Ret.Replace("%MI%", pDateTime.Minute.ToString("00"));
      Ret = Ret.Replace("%MI:1%", pDateTime.Minute.ToString());

      Ret = Ret.Replace("%ddmmjjjj%", pDateTime.ToString("ddMMyyyy"));

      var LocalCulture = new CultureInfo("nl-NL");
      var Calendar = LocalCulture.Calendar;
      var Rule = LocalCulture.DateTimeFormat.CalendarWeekRule;
      var FirstDayOfWeek = LocalCulture.DateTimeFormat.FirstDayOfWeek;

      // The week number uses the calendar, week rule and first weekday of the nl-NL culture,
      // whatever the machine's culture is.
      var Week = Calendar.GetWeekOfYear(pDateTime, Rule, FirstDayOfWeek);
      Ret = Ret.Replace("%wk%", Week.ToString("00"));
      Ret = Ret.Replace("%wk:1%", Week.ToString());

      Ret = Ret.Replace("%WK%", Week.ToString("00"));
      Ret = Ret.Replace("%WK:1%", Week.ToString());

      // Day names come from nl-NL in full or abbreviated form; %DW:n% gives the .NET DayOfWeek
      // number, Sunday 0 through Saturday 6.
      Ret = Ret.Replace("%DW%", CultureInfoNL.DateTimeFormat.GetDayName(pDateTime.DayOfWeek));
      Ret = Ret.Replace("%dw%", CultureInfoNL.DateTimeFormat.GetDayName(pDateTime.DayOfWeek));
      Ret = Ret.Replace("%DW:1%", CultureInfoNL.DateTimeFormat.GetAbbreviatedDayName(pDateTime.DayOfWeek));
      Ret = Ret.Replace("%dw:1%", CultureInfoNL.DateTimeFormat.GetAbbreviatedDayName(pDateTime.DayOfWeek));
      Ret = Ret.Replace("%DW:n%", ((int)pDateTime.DayOfWeek).ToString());
      Ret = Ret.Replace("%dw:n%", ((int)pDateTime.DayOfWeek).ToString());

      Ret = Ret.Replace("%cp%", Environment.MachineName);
      Ret = Ret.Replace("%CP%", Environment.MachineName);

      // A null job description yields the literal word "opdracht"; an empty one just removes the
      // placeholder.
      Ret = Ret.Replace("%opdracht%", (JobDescription == null) ? "opdracht" : JobDescription);
      Ret = Ret.Replace("%OPDRACHT%", (JobDescription == null) ? "opdracht" : JobDescription);

      // Only the lowercase spelling is recognised; it becomes the name without folder or
      // extension, so "C:\in\news.mp3" gives "news", and a null or empty name removes the
      // placeholder.
      Ret = Ret.Replace("%bestandsnaam%", !string.IsNullOrEmpty(Filename) ? Path.GetFileNameWithoutExtension(Filename) : string.Empty);

      return Ret;
    }

    /// <summary>
    /// Builds an anchored regex matching every name FormatName could produce from the same
    /// template, whatever date and time it used, so files made on other runs can be matched.
    /// </summary>
    public static string FormatNameForDeleting(string JobDescription, string Value, DateTime pDateTime)
    {
      // Dots are escaped before any pattern text is inserted, so the \d tokens added below are not
      // changed by this step.
      var Ret = Value.Replace(".", @"\.");
      // Each date or time placeholder becomes its digits; the result is a pattern for whole file
      // names.
      Ret = Ret.Replace("%hh%", @"\d{2}");
      // Unpadded forms accept one or two digits, and the +1 forms need no shift because only the
      // digit count matters; "nieuws_%jjjj%%mm%%dd%_%hh%.mp3" becomes
      // "^nieuws_\d{4}\d{2}\d{2}_\d{2}\.mp3$".
      Ret = Ret.Replace("%hh:1%", @"\d{1,2}");
      Ret = Ret.Replace("%hh+1%", @"\d{2}");
      Ret = Ret.Replace("%hh:1+1%", @"\d{1,2}");
      Ret = Ret.Replace("%hh+1:1%", @"\d{1,2}");
      Ret = Ret.Replace("%HH%", @"\d{2}");
      Ret = Ret.Replace("%HH:1%", @"\d{1,2}");
      Ret = Ret.Replace("%HH+1%", @"\d{2}");
      Ret = Ret.Replace("%HH:1+1%", @"\d{1,2}");
      Ret = Ret.Replace("%HH+1:1%", @"\d{1,2}");
      Ret = Ret.Replace("%dd%", @"\d{2}");
      Ret = Ret.Replace("%dd:1%", @"\d{1,2}");
      Ret = Ret.Replace("%DD%", @"\d{2}");
      Ret = Ret.Replace("%DD:1%", @"\d{1,2}");
      Ret = Ret.Replace("%mm%", @"\d{2}");
      Ret = Ret.Replace("%mm:1%", @"\d{1,2}");
      Ret = Ret.Replace("%MM%", @"\d{2}");
      Ret = Ret.Replace("%MM:1%", @"\d{1,2}");
      Ret = Ret.Replace("%jjjj%", @"\d{4}");
      Ret = Ret.Replace("%jjjj:2%", @"\d{2}");
      Ret = Ret.Replace("%JJJJ%", @"\d{4}");
      Ret = Ret.Replace("%JJJJ:2%", @"\d{2}");
      Ret = Ret.Replace("%mi%", @"\d{2}");
      Ret = Ret.Replace("%mi:1%", @"\d{1,2}");
      Ret = Ret.Replace("%MI%", @"\d{2}");
      Ret = Ret.Replace("%MI:1%", @"\d{1,2}");
      Ret = Ret.Replace("%wk%", @"\d{2}");
      Ret = Ret.Replace("%wk:1%", @"\d{1,2}");
      Ret = Ret.Replace("%WK%", @"\d{2}");
      Ret = Ret.Replace("%WK:1%", @"\d{1,2}");
      Ret = Ret.Replace("%cp%", Environment.MachineName);
      Ret = Ret.Replace("%CP%", Environment.MachineName);
      // The description is regex-escaped so its characters match literally; null matches the word
      // "opdracht", just as FormatName writes it.
      Ret = Ret.Replace("%opdracht%", (JobDescription == null) ? "opdracht" : Regex.Escape(JobDescription));
      Ret = Ret.Replace("%OPDRACHT%", (JobDescription == null) ? "opdracht" : Regex.Escape(JobDescription));
      // The anchors make the pattern cover the whole name, so a longer name that merely contains a
      // match is not accepted.
      return "^" + Ret + "$";
    }

    /// <summary>
    /// Downloads the job's XML source and extracts the audio file reference and, in the
    /// Professional edition, its version time and validity limit; the first failure returns false
    /// with a Dutch message.
    /// </summary>
    public static bool ReadXMLDataOfJob(JobSettings Job, out string AudioFile, out DateTime AudioTime, out DateTime IsValideUntil, out string ErrorMessage)
    {
      // Every out value is set before any early return, so callers get empty text and
      // DateTime.MinValue for anything not read.
      ErrorMessage = string.Empty;
      AudioFile = string.Empty;
      AudioTime = DateTime.MinValue;
      IsValideUntil = DateTime.MinValue;

      string XmlString = string.Empty;

      Uri RestUri = null;
      try
      {
        RestUri = new Uri(Job.SourceSection.XmlUrl);
      }
      catch (UriFormatException Ex)
      {
        ErrorMessage = string.Format("Kan URL niet valideren. {0}", Ex.Message);
        return false;
      }

      try
      {
        var webRequest = new WebClient();

        // User and pass?
        Regex re = new Regex(@"\[.+\]");
        // Credentials come from bracketed text in the URL: "[abc:xyz]" splits into "[abc" and
        // "xyz]", and stripping a bracket from each gives user "abc" and password "xyz"; the match
        // is greedy, from the first "[" to the last "]".
        Match match = re.Match(Job.SourceSection.XmlUrl);
        if (match.Success)
        {
          string[] UserPass = match.Value.Split(':');
          // With no colon, or more than one, the split does not give two parts and the request is
          // sent without credentials.
          if (UserPass.Length == 2)
          {
            var MyCredentialCache = new CredentialCache
            {
              { RestUri, "basic", new NetworkCredential(UserPass[0].Substring(1), UserPass[1].Substring(0, UserPass[1].Length - 1)) }
            };

            webRequest.Credentials = MyCredentialCache;
          }
        }

        XmlString = webRequest.DownloadString(RestUri);

        // An empty download is thrown here so the catch below reports it with the same message as
        // a network failure.
        if (string.IsNullOrEmpty(XmlString))
        {
          throw new ApplicationException("Geen XML data gedownload.");
        }
      }
      catch (Exception Ex)
      {
        ErrorMessage = string.Format("Inlezen XML data mislukt. {0}", Ex.Message);
        return false;
      }

      var RadioXML = new XmlDocument();
      try
      {
        RadioXML.LoadXml(XmlString);
      }
      catch (XmlException Ex)
      {
        ErrorMessage = string.Format("Inlezen XML data mislukt. {0}", Ex.Message);
        return false;
      }
      // A missing node is an error, but a node without a usable value only leaves AudioFile empty
      // and the method can still return true.
      var item = RadioXML.SelectSingleNode(Job.SourceSection.XmlXPathAudioFile);
      if (item == null)
      {
        ErrorMessage = "XPath naar audiobestand bestaat niet of is leeg.";
        return false;
      }
      AudioFile = string.Empty;
      if (item.FirstChild != null && !string.IsNullOrEmpty(item.FirstChild.Value))
      {
        AudioFile = item.FirstChild.Value;
      }
      else if (Job.SourceSection.XmlXPathAudioFile.Contains("@"))
      {
        // When the XPath holds an attribute test such as "[@src]", the name is cut out with
        // Substring(2, length - 3), dropping "[@" and "]" to give "src"; only lowercase letter
        // names are found.
        Match match2 = Regex.Match(Job.SourceSection.XmlXPathAudioFile, @"\[@[a-z]*\]");
        if (match2.Success)
        {
          string name = match2.Value.Substring(2, match2.Value.Length - 3);
          if (item.Attributes[name] != null)
          {
            AudioFile = item.Attributes[name].Value;
          }
        }
      }
      // Version and validity are read only in the Professional edition and only when an audio file
      // was found; otherwise both stay DateTime.MinValue.
      if (ApplicationConfiguration.RunningEdition == EditionsEnum.Professional && !string.IsNullOrEmpty(AudioFile))
      {
        if (!string.IsNullOrEmpty(Job.SourceSection.XmlXPathAudioVersion))
        {
          item = RadioXML.SelectSingleNode(Job.SourceSection.XmlXPathAudioVersion);
          if (item == null || item.FirstChild == null || string.IsNullOrEmpty(item.FirstChild.Value))
          {
            ErrorMessage = "XPath naar datum/tijdstip van audiobestand bestaat niet of is leeg.";
            return false;
          }
          try
          {
            // DateTime.Parse uses the current thread culture, so the XML text must fit that
            // culture's date format.
            AudioTime = DateTime.Parse(item.FirstChild.Value);
          }
          catch (FormatException Ex)
          {
            ErrorMessage = "Waarde van XPath naar audiobestand versie is niet juist opgemaakt. " + Ex.Message;
            return false;
          }
        }
        // When validation is enabled the validity XPath is mandatory and must hold a parseable
        // date.
        if (Job.SourceSection.XmlAudioValidateEnabled)
        {
          item = RadioXML.SelectSingleNode(Job.SourceSection.XmlXPathAudioValidateUntil);
          if (item == null || item.FirstChild == null || string.IsNullOrEmpty(item.FirstChild.Value))
          {
            ErrorMessage = "XPath naar geldigheid van audiobestand bestaat niet of is leeg";
            return false;
          }
          try
          {
            IsValideUntil = DateTime.Parse(item.FirstChild.Value);
          }
          catch (FormatException Ex)
          {
            ErrorMessage = "Waarde van XPath naar audiobestand geldigheid is niet goed geformat. " + Ex.Message;
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Lists every planned start of a timetable job after CountFrom through the coming week, sorted
    /// ascending; any other execution method gives null.
    /// </summary>
    public static List<DateTime> CountStartTimes(JobSettings Job, DateTime CountFrom)
    {
      if (Job.ExecutionSection.ExecutionMethod != ExecutionEnum.Timeschema) return null;

      var Ret = new List<DateTime>();

      // We wissen nooit precies wanneer deze functie wordt opgeroepen binnen een minuut.....maak wel een kopie
      DateTime SingleDay = CountFrom;
      // The window ends seven days after CountFrom, but the cursor later moves from midnight to
      // midnight, so from Monday 10:20 the loop covers Monday through the next Monday in full;
      // from exactly midnight it covers seven days.
      var EndDay = SingleDay.AddDays(7);
      while (SingleDay < EndDay)
      {
        if (Job.ExecutionSection.Timeschema[SingleDay.DayOfWeek].DaytimeMode != DayTime.DayTimeMode.DontExecute)
        {
          int Hour = 0;
          // On the first day counting starts at CountFrom's hour; every later day starts at hour
          // 0.
          if (CountFrom.Date == SingleDay.Date)
          {
            // Zelfde dag
            Hour = CountFrom.Hour;
          }
          while (Hour <= 23)
          {
            // In ExecuteBetweenHours mode only hours from Starthour through Endhour inclusive
            // count; the other executing modes use all 24 hours.
            if ((Job.ExecutionSection.Timeschema[SingleDay.DayOfWeek].DaytimeMode != DayTime.DayTimeMode.ExecuteBetweenHours)
                || ((Hour >= Job.ExecutionSection.Timeschema[SingleDay.DayOfWeek].Starthour)
                && (Hour <= Job.ExecutionSection.Timeschema[SingleDay.DayOfWeek].Endhour)))
            {
              // StartMinute and StartMinuteSecond must lie between 0 and 59, or the DateTime
              // constructor throws ArgumentOutOfRangeException.
              var DateForCounting = new DateTime(SingleDay.Year, SingleDay.Month, SingleDay.Day, Hour, Job.ExecutionSection.StartMinute, 0);
              // Opstarten in de toekomst? Toevoegen
              if (DateForCounting > CountFrom) Ret.Add(DateForCounting);
              // Tweede startminuut per uur
              if (Job.ExecutionSection.UseStarthourSecond && (Job.ExecutionSection.StartMinute != Job.ExecutionSection.StartMinuteSecond))
              {
                // The second minute can be earlier than the first, so 45 and 15 add 10:45 before
                // 10:15; that is why the list is sorted before returning.
                DateForCounting = new DateTime(SingleDay.Year, SingleDay.Month, SingleDay.Day, Hour, Job.ExecutionSection.StartMinuteSecond, 0);
                // Opstarten in de toekomst? Toevoegen
                if (DateForCounting > CountFrom) Ret.Add(DateForCounting);
              }
            }
            Hour++;
          }
        }
        // The cursor is reset to midnight, so every day after the first is judged by date only.
        SingleDay = new DateTime(SingleDay.Year, SingleDay.Month, SingleDay.Day, 0, 0, 0).AddDays(1);
      }

      // Chronologisch opschonen en alleen vanaf de huidige datum en tijd

      return Ret.Where(a => a > CountFrom).OrderBy(x => x).ToList();
    }

    /// <summary>
    /// Turns a remaining time into Dutch text rounded up: a negative span gives "0 seconden", under
    /// a minute shows seconds, otherwise hours and minutes.
    /// </summary>
    public static string CreateCountdownText(TimeSpan CountDownTime)
    {
      // Set in string
      StringBuilder CountdownString = new StringBuilder();
      if (CountDownTime.TotalSeconds < 0)
      {
        CountdownString.Append("0 seconden");
      }
      else
      {
        // The seconds part is raised by one, so 0.4 s shows "1 seconde" and 59.5 s shows "60
        // seconden".
        if (CountDownTime.TotalSeconds < 60)
        {
          // Toon secondentelling
          CountdownString.AppendFormat("{0} {1}", (CountDownTime.Seconds + 1).ToString(), (CountDownTime.Seconds + 1 == 1) ? "seconde" : "seconden");
        }
        else
        {
          // Toon minuten en uren
          CountDownTime = CountDownTime.Add(new TimeSpan(0, 1, 0));
          // A minute was added above so partial minutes round up: 1:30:20 becomes 1:31:20 and
          // shows "1 uur 31 minuten"; the trailing space in "uur " and "uren " separates hours
          // from minutes.
          if (CountDownTime.Hours > 0)
          {
            CountdownString.AppendFormat("{0} {1}", ((int)CountDownTime.TotalHours).ToString(), (int)CountDownTime.TotalHours == 1 ? "uur " : "uren ");
          }
          // With zero minutes, such as 1:59:10 rounding to 2:00:10, the result is "2 uren "
          // including its trailing space.
          if (CountDownTime.Minutes > 0)
          {
            CountdownString.AppendFormat("{0} {1}", CountDownTime.Minutes.ToString(), (CountDownTime.Minutes == 1) ? "minnut" : "minuten");
          }
        }
      }
      return CountdownString.ToString();
    }

    /// <summary>
    /// Maps the AudioFormat already set on the file, normally by
    /// ShowFriendlyChannelInfoAndGetAudioData, to an extension with leading dot; unknown and any
    /// other value give an empty string.
    /// </summary>
    public static string GetFileExtensionbyFileToHandle(FileToHandle fileToHandle)
    {
      switch (fileToHandle.AudioFormat)
      {
        case AudioFormat.MP3: return ".mp3";
        case AudioFormat.Wave: return ".wav";
        case AudioFormat.unknown: return "";
        default: return "";
      }
    }

    /// <summary>
    /// Sets AudioFormat and SampleRate on the given file from its BASS channel info, so ChannelInfo
    /// must be filled first. The ctype name text is searched, so MP1, MP2 and MP3 all count as MP3
    /// and a name containing WAV counts as Wave.
    /// </summary>
    public static string ShowFriendlyChannelInfoAndGetAudioData(FileToHandle FileHandle)
    {
      // ctype is not friendly.... :(
      if (FileHandle.ChannelInfo.ctype.ToString().Contains("MP1")
        || FileHandle.ChannelInfo.ctype.ToString().Contains("MP2")
        || FileHandle.ChannelInfo.ctype.ToString().Contains("MP3")) FileHandle.AudioFormat = AudioFormat.MP3;
      else
      if (FileHandle.ChannelInfo.ctype.ToString().Contains("WAV")) FileHandle.AudioFormat = AudioFormat.Wave;
      else FileHandle.AudioFormat = AudioFormat.unknown;

      // A frequency of 0 means no rate is known; otherwise the member named "Hz_" plus the rate is
      // looked up, so 44100 gives "Hz_44100".
      if (FileHandle.ChannelInfo.freq == 0)
      {
        FileHandle.SampleRate = SampleRate.unknown;
      }
      else
      try
      {
        // A rate without a matching member makes Enum.Parse throw, and the catch turns that into
        // SampleRate.unknown.
        FileHandle.SampleRate = (SampleRate)Enum.Parse(typeof(SampleRate), string.Format("Hz_{0}", FileHandle.ChannelInfo.freq.ToString()));
      }
      catch (Exception)
      {
        FileHandle.SampleRate = SampleRate.unknown;
      }

      return FileHandle.ChannelInfo.ToString();
    }

    /// <summary>
    /// Finds two valid timetable jobs sharing a start time in the coming week, returning the first
    /// pair found with pSameTime set to that time, or null with pSameTime left at
    /// DateTime.MinValue.
    /// </summary>
    public static List<JobSettings> CheckJobsOnSameStarttime(List<JobSettings> pJobs, out DateTime pSameTime)
    {
      pSameTime = DateTime.MinValue;
      // One moment is taken for all jobs, so every list is counted from the same point and times
      // compare exactly.
      var StartTime = DateTime.Now;
      var AllTimes = new Dictionary<JobSettings, List<DateTime>>();
      foreach (var Job in pJobs)
      {
        // Timeschema and valideert?
        if ((Job.ExecutionSection.ExecutionMethod == ExecutionEnum.Timeschema)
          && (Job.Validate().Length == 0))
        {
          var Starts = CountStartTimes(Job, StartTime);
          // Jobs not on the timetable or failing Validate are left out; Dictionary.Add throws if
          // the same job instance appears twice in pJobs.
          AllTimes.Add(Job, Starts);
        }
      }
      foreach (var Main in AllTimes)
      {
        // Hebben de jobs starttijden?
        if (Main.Value.Count == 0) continue;
        foreach (var startTime in Main.Value)
        {
          foreach (var compare in AllTimes)
          {
            // Niet met zichzelf vergelijken, hebben de andere jobs starttijden?
            if (compare.Key.GeneralSection.Guid.Equals(Main.Key.GeneralSection.Guid) || (compare.Value.Count <= 0)) continue;
            // Vergelijk individuele starttijden
            foreach (var time in compare.Value)
            {
              // Every start of each job is compared with every start of the others in dictionary
              // order, and the first equal pair ends the search.
              if (time.Equals(startTime))
              {
                var ret = new List<JobSettings>();
                ret.Add(Main.Key);
                ret.Add(compare.Key);
                pSameTime = time;
                return ret;
              }
            }
          }
        }
      }
      return null;
    }
  }
}
