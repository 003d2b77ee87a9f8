using System;
using System.Collections.Generic;
using System.Threading;
using JalleRio.ZendeNia.Lib.AudioLib.BassGeneral;
using JalleRio.ZendeNia.Lib.AudioLib.Lame;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.Data;
using JalleRio.ZendeNia.Lib.AudioLib.Mix.Enums;
using JalleRio.ZendeNia.Lib.AudioLib.NewsSplit;
using JalleRio.ZendeNia.Lib.AudioLib.Support;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Mix;
using Un4seen.Bass.AddOn.Tags;
using Un4seen.Bass.Misc;

namespace JalleRio.ZendeNia.Lib.AudioLib.Mix.MixNews
{
  public class MixNews
  {
    private string _sourcefilename = string.Empty;
    private Dictionary<MixNewsPositions, MixFile> _mixFiles = new Dictionary<MixNewsPositions, MixFile>();
    private List<string> _errorMessage = new List<string>();
    private int _threshold = -40;
    private int _attackTime = 2000;
    private int _releaseTime = 250;
    private bool _keepsilence = false;
    private Thread _runningthread;
    private Exception _exceptionduringprocess;

    /// <summary>
    /// Starts the mix on a worker thread and blocks until it ends. Problems that can be recovered from end
    /// up in ErrorMessages. Only an exception stored by the worker is rethrown here.
    /// </summary>
    public void Run()
    {
      _exceptionduringprocess = null;
      _runningthread = new Thread(RunAsync);
      _runningthread.Start();

      // IsAlive also ends the loop after Cancel calls Thread.Abort, whatever state the aborted
      // worker ends in.
      while (_runningthread.IsAlive) // loop is active while the thread runs
        Thread.Sleep(10);

      // The exception was captured on the worker thread and is rethrown on the caller's thread, so
      // callers see it as coming from Run.
      if (_exceptionduringprocess != null) throw _exceptionduringprocess;
    }

    /// <summary>
    /// Builds the whole mixed bulletin. The order is: optional split into items, timing
    /// calculation, opener, first item, remaining items with stingers, sign-off part, then the
    /// closer. The output is encoded to a "_mix_" file that replaces the source only when success
    /// is set. Every return inside the try still runs the finally block, and leaves success false
    /// so the source is kept.
    /// </summary>
    private void RunAsync()
    {
      _errorMessage.Clear();

      if (_sourcefilename == string.Empty)
      {
        _errorMessage.Add("Geen bronstand opgegeven.");
        return;
      }

      if (!System.IO.File.Exists(_sourcefilename))
      {
        _errorMessage.Add(string.Format("Bestand '{0}' niet gevonden.", _sourcefilename));
        return;
      }

      // REGISTER BASS
      BassNet.Registration("registration@example.com", "YOUR-BASS-REGISTRATION-KEY");
      if (_mixFiles.Count == 0) return;

      List<MixNewsPositions> tomiss = new List<MixNewsPositions>();
      // An entry with an empty filename is dropped without a message. An entry whose file does not
      // exist is dropped with a message. Removal is deferred to the second loop because a
      // Dictionary cannot be changed while it is enumerated.
      foreach (KeyValuePair<MixNewsPositions, MixFile> mf in _mixFiles)
      {
        if (mf.Value.Filename == string.Empty)
          tomiss.Add(mf.Key);
        else
          if (mf.Value.Filename != string.Empty)
          if (!System.IO.File.Exists(mf.Value.Filename))
          {
            _errorMessage.Add(string.Format("Bestand '{0}' is niet gevonden.", mf.Value.Filename));
            tomiss.Add(mf.Key);
          }
      }
      foreach (MixNewsPositions i in tomiss)
        _mixFiles.Remove(i);

      //Run
      bool success = false;
      bool ismp3 = false;
      int audiofile = 0;
      int sourcefile = 0;
      int mixfile = 0;
      int tempfile = 0;
      SortedList<int, AudioItem> listaudioitems = new SortedList<int, AudioItem>();
      double start = 0d;
      double checkinterval = 0d;
      double mixpointplus = 0d;

      double? minimumforcedinsert = null;
      double? maximumforcedinsert = null;
      double forcednew = 0d;
      int updatestart = -1;

      Un4seen.Bass.Misc.BaseEncoder encoder = null;
      AudioItem openerAudioItemx = null;
      AudioItem closerAudioItemx = null;
      string tempfilename = null;
      Un4seen.Bass.AddOn.Tags.TAG_INFO tags = null;
      JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit newssplit = null;

      try
      {
        if (!Bass.BASS_Init(0, Constants.DefaultSampleRateBassInit, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero) && BassFunctions.BASSLatestError() != "BASS_ERROR_ALREADY")
          throw new ApplicationException("BASS Initialization failed: " + BassFunctions.BASSLatestError());

        #region Check of it van toepassing is om het bestand te splitsen
        // Splitting is needed only for positions that sit between parts of the bulletin. Opener,
        // Background and Closer can be mixed around the unsplit file.
        bool split = false;
        if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging) || 
            _mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging) ||
            _mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem) || 
            _mixFiles.ContainsKey(MixNewsPositions.BetweenNewsItems))
        {
          #region split het bestand uit met de newssplit voordat er gemixt gaat worden
          split = true;

          // NEWS SPLIT
          newssplit = new JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit();
          newssplit.SourceFile = _sourcefilename;
          newssplit.DestinationDirectory = System.IO.Path.GetDirectoryName(_sourcefilename);
          newssplit.Threshold = _threshold;
          newssplit.SetAttackTime(_attackTime);
          newssplit.SetReleaseTime(_releaseTime);
          newssplit.MinDurationOfItemInMs = this.MinDurationOfItemInMs;
          newssplit.KeepSilence = KeepSilence;

          // Controleer wat van het bestand afgesplitst moet worden
          JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.TypeSplitEnum splittype = JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.TypeSplitEnum.SplitAllItems;
          // Without stingers between or before the last item, only the parts that get a stinger
          // are split off. SplitAllItems stays the default whenever either of those positions is
          // set.
          if (!_mixFiles.ContainsKey(MixNewsPositions.BetweenNewsItems) &&
              !_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem))
          {
            if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging) && _mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging))
            {
              // Bulletin met aankondiging en afkondiging opsplitsen
              splittype = JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.TypeSplitEnum.SplitHeader | JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.TypeSplitEnum.SplitFooter;
            }
            else
            {
              // Alleen maar de aankondiging opsplitsen
              if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging))
              {
                splittype = JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.TypeSplitEnum.SplitHeader;
              }
              // Alleen maar de afkondiging opsplitsen
              else if (_mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging))
              {
                splittype = JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.TypeSplitEnum.SplitFooter;
              }
            }
          }

          // Splitsen
          newssplit.Run(splittype);

          if (newssplit.IsError)
          {
            _errorMessage.Add(newssplit.ErrorMessage);
            return;
          }

          // Controleer of het opgesplitste bestand voldoet aan de eisen
          int numberitems = 1;
          if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging)) numberitems++;
          if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem)) numberitems++;
          if (_mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging)) numberitems++;

          if (newssplit.FilesOfNewsItems.Count < numberitems)
          {
            _exceptionduringprocess = new ApplicationException("Het aantal (nieuws)item in het audiobestand is te weinig om het bulletin te voorzien van alle audiovormgeving bestanden.");
            return;
          }

          // Verwijder het eerste bestand en zet dit bestand als AudioItem in de openerAudioItem en die wordt via de juist manier ingemixt;
          if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging))
          {
            // The first split part is the intro and is mixed separately as the opener item, before
            // the AfterAankondiging stinger.
            openerAudioItemx = new AudioItem(newssplit.FilesOfNewsItems[0]);
          }
          if (_mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging))
          {
            // The last split part is the sign-off and is mixed separately after the
            // BeforeAfkondiging stinger.
            closerAudioItemx = new AudioItem(newssplit.FilesOfNewsItems[newssplit.FilesOfNewsItems.Count - 1]);
          }
          // The last part is removed before the first, so index 0 still refers to the intro. The
          // count check above guarantees that enough parts remain for both removals.
          if (closerAudioItemx != null) newssplit.FilesOfNewsItems.RemoveAt(newssplit.FilesOfNewsItems.Count - 1);
          if (openerAudioItemx != null) newssplit.FilesOfNewsItems.RemoveAt(0);

          foreach (JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.AudioItemData aid in newssplit.FilesOfNewsItems)
          {
            // Keys run 0, 1, 2… in split order, so the SortedList can be indexed by position as
            // well as by key.
            listaudioitems.Add(audiofile++, new AudioItem(aid));
          }
          #endregion
        }
        #endregion
        if (split == false)
        {
          // Open het bronbestand en gebruik het als enig item
          int opener = Bass.BASS_StreamCreateFile(_sourcefilename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE | 
            BASSFlag.BASS_SAMPLE_FLOAT);
          if (opener == 0)
          {
            _exceptionduringprocess = new ApplicationException(string.Format("Kan bestand '{0}' niet openen. Foutmelding: {1}", _sourcefilename, BassFunctions.BASSLatestError()));
            return;

          }

          JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.AudioItemData aid = new JalleRio.ZendeNia.Lib.AudioLib.NewsSplit.NewsSplit.AudioItemData();
          aid.Filename = _sourcefilename;
          aid.Number = 0;
          aid.MillisecondsStartInOriginalFile = TimeSpan.Zero;
          // The end position is the full length of the source, so this item spans the whole
          // original file.
          aid.MillisecondsEndInOriginalFile = TimeSpan.FromSeconds(Bass.BASS_ChannelBytes2Seconds(opener, Bass.BASS_ChannelGetLength(opener)));
          listaudioitems.Add(0, new AudioItem(aid));

          Bass.BASS_StreamFree(opener);
        }

        if (listaudioitems.Count == 0)
        {
          _exceptionduringprocess = new ApplicationException("Geen audiobestand gevonden.");
          return;
        }
        // The mix is written next to the source under a "_mix_" prefix. Any leftover from an
        // earlier run is deleted first.
        tempfilename = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_sourcefilename), string.Format("_mix_{0}", System.IO.Path.GetFileName(_sourcefilename)));
        if (System.IO.File.Exists(tempfilename)) System.IO.File.Delete(tempfilename);
        #region Bepaal de totale tijd voordat er gemixt gaat worden
        // Open het bronbestand
        sourcefile = Bass.BASS_StreamCreateFile(_sourcefilename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
        if (sourcefile == 0) throw new Exception(string.Format("Fout openen van bron audiobestand '{0}'. Foutmelding {1}", _sourcefilename, BassFunctions.BASSLatestError()));

        // Lees de tags uit van het bronbestand
        tags = Un4seen.Bass.AddOn.Tags.BassTags.BASS_TAG_GetFromFile(_sourcefilename);
        if (tags == null) throw new Exception(string.Format("Kan geen data uitlezen uit het bron audiobestand '{0}'. Foutmelding {1}", _sourcefilename, BassFunctions.BASSLatestError()));
        // Controleer of het om een mp3 bestand gaat
        if (tags.channelinfo.ctype == BASSChannelType.BASS_CTYPE_STREAM_MP3) ismp3 = true;

        // Starts as the number of gaps between the remaining items. It is reduced once for each
        // positional stinger, because that stinger takes the place of a between-items stinger in
        // one gap. Example: 5 items with AfterAankondiging and BeforeLatestNewsItem set gives 4 -
        // 1 - 1 = 2 between-items stingers.
        int nummeritem = listaudioitems.Count - 1;
        // Pak de eerste when last file en bepaal hoelang het duurt voordat erop gemixt wordt
        if (_mixFiles.ContainsKey(MixNewsPositions.Opener))
        {
          // Open het bestand en bepaal de lengte van het bestand
          int olengte = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Opener].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (olengte != 0)
          {
            // TotalDuration is filled in only when the file opens. Otherwise it keeps whatever
            // value the MixFile already had.
            _mixFiles[MixNewsPositions.Opener].TotalDuration = Bass.BASS_ChannelBytes2Seconds(olengte, Bass.BASS_ChannelGetLength(olengte));
            Bass.BASS_StreamFree(olengte);
          }
          // mixpointplus estimates how far into the output the items are pushed. A stinger with a
          // mix point adds only up to its mix point, capped at its length, because the next part
          // starts there. Without a mix point it adds its full length. Example: an 8 s opener with
          // MixPoint 5 adds 5. With MixPoint 10 it adds 8.
          if (_mixFiles[MixNewsPositions.Opener].UseMixPoint)
          {
            if (_mixFiles[MixNewsPositions.Opener].TotalDuration < _mixFiles[MixNewsPositions.Opener].MixPoint)
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.Opener].TotalDuration;
            }
            else
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.Opener].MixPoint;
            }
          }
          else
          {
            mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.Opener].TotalDuration;
          }
        }
        if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging))
        {
          // Open het bestand en bepaal de lengte van het bestand
          int alengte = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.AfterAankondiging].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (alengte != 0)
          {
            _mixFiles[MixNewsPositions.AfterAankondiging].TotalDuration = Bass.BASS_ChannelBytes2Seconds(alengte, Bass.BASS_ChannelGetLength(alengte));
            Bass.BASS_StreamFree(alengte);
          }
          if (_mixFiles[MixNewsPositions.AfterAankondiging].UseMixPoint)
          {
            if (_mixFiles[MixNewsPositions.AfterAankondiging].TotalDuration < _mixFiles[MixNewsPositions.AfterAankondiging].MixPoint)
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.AfterAankondiging].TotalDuration;
            }
            else
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.AfterAankondiging].MixPoint;
            }
          }
          else
          {
            mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.AfterAankondiging].TotalDuration;
          }
          nummeritem--; // het aantal items met 1 verlagen omdat het bestand na de aankondiging hierbij geteld moet worden;
        }

        if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem))
        {
          // Open het bestand en bepaal de lengte van het bestand
          int alengte = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.BeforeLatestNewsItem].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (alengte != 0)
          {
            _mixFiles[MixNewsPositions.BeforeLatestNewsItem].TotalDuration = Bass.BASS_ChannelBytes2Seconds(alengte, Bass.BASS_ChannelGetLength(alengte));
            Bass.BASS_StreamFree(alengte);
          }
          if (_mixFiles[MixNewsPositions.BeforeLatestNewsItem].UseMixPoint)
          {
            if (_mixFiles[MixNewsPositions.BeforeLatestNewsItem].TotalDuration < _mixFiles[MixNewsPositions.BeforeLatestNewsItem].MixPoint)
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.BeforeLatestNewsItem].TotalDuration;
            }
            else
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.BeforeLatestNewsItem].MixPoint;
            }
          }
          else
          {
            mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.BeforeLatestNewsItem].TotalDuration;
          }
          nummeritem--; // het aantal items met 1 verlagen omdat het bestand voor het laatste nieuwsitem hierbij geteld moet worden;
        }
        if (_mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging))
        {
          // Open het bestand en bepaal de lengte van het bestand
          int alengte = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.BeforeAfkondiging].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (alengte != 0)
          {
            _mixFiles[MixNewsPositions.BeforeAfkondiging].TotalDuration = Bass.BASS_ChannelBytes2Seconds(alengte, Bass.BASS_ChannelGetLength(alengte));
            Bass.BASS_StreamFree(alengte);
          }
          if (_mixFiles[MixNewsPositions.BeforeAfkondiging].UseMixPoint)
          {
            if (_mixFiles[MixNewsPositions.BeforeAfkondiging].TotalDuration < _mixFiles[MixNewsPositions.BeforeAfkondiging].MixPoint)
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.BeforeAfkondiging].TotalDuration;
            }
            else
            {
              mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.BeforeAfkondiging].MixPoint;
            }
          }
          else
          {
            mixpointplus = mixpointplus + _mixFiles[MixNewsPositions.BeforeAfkondiging].TotalDuration;
          }
          nummeritem--; // het aantal items met 1 verlagen omdat het bestand na de afkondiging hierbij geteld moet worden;
        }
        // The between-items stinger counts once per gap, but only when it uses a mix point.
        // Example: a 3 s stinger with MixPoint 2 and nummeritem 2 adds 4.
        if (_mixFiles.ContainsKey(MixNewsPositions.BetweenNewsItems))
        {
          if (_mixFiles[MixNewsPositions.BetweenNewsItems].UseMixPoint)
          {
            // Open het bestand en bepaal de lengte van het bestand
            int blengte = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.BetweenNewsItems].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
            if (blengte != 0)
            {
              _mixFiles[MixNewsPositions.BetweenNewsItems].TotalDuration = Bass.BASS_ChannelBytes2Seconds(blengte, Bass.BASS_ChannelGetLength(blengte));
              Bass.BASS_StreamFree(blengte);
            }
            if (_mixFiles[MixNewsPositions.BetweenNewsItems].TotalDuration < _mixFiles[MixNewsPositions.BetweenNewsItems].MixPoint)
            {
              mixpointplus = mixpointplus + (_mixFiles[MixNewsPositions.BetweenNewsItems].TotalDuration * nummeritem);
            }
            else
            {
              mixpointplus = mixpointplus + (_mixFiles[MixNewsPositions.BetweenNewsItems].MixPoint * nummeritem);
            }
          }
        }
        // Meet de lengte van de audioitems af
        foreach (KeyValuePair<int, AudioItem> item in listaudioitems)
        {
          int openeraudioitem = Bass.BASS_StreamCreateFile(item.Value.Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (openeraudioitem != 0)
          {
            mixpointplus = mixpointplus + Bass.BASS_ChannelBytes2Seconds(openeraudioitem, Bass.BASS_ChannelGetLength(openeraudioitem));
            Bass.BASS_StreamFree(openeraudioitem);
          }
        }

        // Controleer of er in de opdracht de tijdsberekening wordt gebruik gemaakt moet worden om te bepalen waar het laatste nieuwsitem geplaatst moet worden;
        if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem))
        {
          // updatestart is the index of the item the BeforeLatestNewsItem stinger should precede.
          // When there is no separate sign-off part and the last item's Duration is below 5000,
          // that short last item is treated as the tail, and the stinger is aimed at the one
          // before it.
          updatestart = listaudioitems.Count - 1;
          if (closerAudioItemx == null && listaudioitems[listaudioitems.Count - 1].Duration < 5000)
            updatestart = listaudioitems.Count - 2;

          // With forced insert enabled, the stinger must fall inside a window given by
          // ForceInsertAtEndTimeMinimal and ForceInsertAtEndTimeMaximal, each offset by
          // mixpointplus.
          if (_mixFiles[MixNewsPositions.BeforeLatestNewsItem].ForceInsertAtEndEnabled)
          {
            // Bepaal de plek van invoegen
            minimumforcedinsert = mixpointplus + _mixFiles[MixNewsPositions.BeforeLatestNewsItem].ForceInsertAtEndTimeMinimal;
            maximumforcedinsert = mixpointplus + _mixFiles[MixNewsPositions.BeforeLatestNewsItem].ForceInsertAtEndTimeMaximal;
            for (int ix = 0; ix < listaudioitems.Count - 1; ix++)
            {
              AudioItem audioitemnext = listaudioitems[ix + 1];

              // Item positions are kept in milliseconds and divided by 1000 to compare in seconds
              // with the window bounds.
              double pp = listaudioitems[ix].GetEndtPositionInOriginalAudiofile / 1000d;
              double np = audioitemnext.GetStartPositionInOriginalAudiofile / 1000d;

              // The first gap is used where the previous item ends after the window minimum and
              // the next item starts before the window maximum. forcednew then becomes the end of
              // that earlier item.
              if (minimumforcedinsert < pp) // positie MOET groter zijn dan de minimum instelling
                if (maximumforcedinsert > np) // positie MOET kleiner zijn dan de maximum instelling
                {
                  forcednew = pp; // bepaal het nieuwe punt om het te splitsen bestand in te voegen
                  break; // verlaat de loop die zoekt naar het gewenste punt om in te voegen en te wijzigen
                }
            }
            // A forcednew of 0 means no gap fitted. The start of the target item is then clamped
            // into the window. Example: window 40–60 s with the item at 70 s gives 60; with the
            // item at 50 s it stays 50.
            if (forcednew == 0)
            {
              double lip = listaudioitems[updatestart].GetStartPositionInOriginalAudiofile / 1000d; // start positie van het item die vervroecht moet worden.
              // kijk of de start positie tussen de opgegeven bereik ligt;
              if (lip < minimumforcedinsert)
              {
                forcednew = (double)minimumforcedinsert;
              }
              else if (lip > maximumforcedinsert)
              {
                forcednew = (double)maximumforcedinsert;
              }
              else
              {
                forcednew = lip;
              }
            }
          }
          else
          {
            // Without forced insert, the target item's start in the original file is shifted by
            // every stinger that plays before it up to its mix point. Each shift is capped at that
            // stinger's length, and the between-items shift is multiplied by nummeritem.
            forcednew = listaudioitems[updatestart].GetStartPositionInOriginalAudiofile / 1000d;

            if (_mixFiles.ContainsKey(MixNewsPositions.Opener))
            {
              if (_mixFiles[MixNewsPositions.Opener].UseMixPoint)
              {
                double op = _mixFiles[MixNewsPositions.Opener].MixPoint;
                if (_mixFiles[MixNewsPositions.Opener].TotalDuration < op) op = _mixFiles[MixNewsPositions.Opener].TotalDuration;
                forcednew = forcednew + op;
              }
            }
            if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging))
            {
              if (_mixFiles[MixNewsPositions.AfterAankondiging].UseMixPoint)
              {
                double op = _mixFiles[MixNewsPositions.AfterAankondiging].MixPoint;
                if (_mixFiles[MixNewsPositions.AfterAankondiging].TotalDuration < op) op = _mixFiles[MixNewsPositions.AfterAankondiging].TotalDuration;
                forcednew = forcednew + op;
              }
            }
            if (_mixFiles.ContainsKey(MixNewsPositions.BetweenNewsItems))
            {
              if (_mixFiles[MixNewsPositions.BetweenNewsItems].UseMixPoint)
              {
                double op = _mixFiles[MixNewsPositions.BetweenNewsItems].MixPoint;
                if (_mixFiles[MixNewsPositions.BetweenNewsItems].TotalDuration < op) op = _mixFiles[MixNewsPositions.BetweenNewsItems].TotalDuration;
                forcednew = forcednew + (nummeritem * op);
              }
            }
          }
        }
        #endregion

        #region Maak nu het mixbestand
        // Maak de nieuwe fileencoder aan waarmee het data wordt uitgeschreven in het uiteindelijk tijdelijk bestand
        // Maak het doelbestand met Kanalen;
        int channels = 2;
        // Default follows the source's channel count, Mono forces 1, and Stereo keeps 2. The mixer
        // always uses the source's sample rate.
        if (ChannelSetting == ChannelSettings.Mono) channels = 1;
        else if (ChannelSetting == ChannelSettings.Default) channels = tags.channelinfo.chans;
        // The mixer is a decode stream, so nothing plays. Audio only advances when
        // BASS_ChannelGetData pulls it, and every pull feeds the encoder attached to this mixer.
        mixfile = BassMix.BASS_Mixer_StreamCreate(tags.channelinfo.freq, channels, BASSFlag.BASS_STREAM_DECODE);
        if (mixfile == 0) throw new Exception(string.Format("Fout openen van bron audiobestand '{0}'. Foutmelding {1}", _sourcefilename, BassFunctions.BASSLatestError()));

        if (ismp3 == true) // Als het bronbestand toevalig een mp3 bestand is dan maken we een mp3 LAME encoder aan
        {
          Un4seen.Bass.Misc.EncoderLAME lameencoder = Lame.Lame.CreateLAME(mixfile);
          // A bitrate of 0 means the tags did not report one, and the LAME default is kept.
          if (tags.bitrate != 0) lameencoder.LAME_Bitrate = tags.bitrate;
          lameencoder.LAME_TargetSampleRate = tags.channelinfo.freq;
          encoder = lameencoder;
        }
        else // Het bestand was geen mp3, dan maken we een WAV encoder aan
        {
          Un4seen.Bass.Misc.EncoderWAV wavencoder = new Un4seen.Bass.Misc.EncoderWAV(mixfile);
          encoder = wavencoder;
        }

        // Maak het doelbestand
        encoder.OutputFile = tempfilename;

        // Verhoog de prioriteit van de threat
        ThreadingSupport.SetThreadPriority(encoder);
        // Priority is raised only around the encoder start and reset straight after.
        encoder.Start(null, IntPtr.Zero, false);
        ThreadingSupport.ResetThreadPriority(encoder);

        // hoeveeleheid te lezen data in bytes
        tempfile = (int)Bass.BASS_ChannelSeconds2Bytes(mixfile, 0.1d); // 100 miliseconds
        var audiodata = new short[tempfile];

        #region Mix de variabele onderdelen die voor aan staan
        // Controleer of het bestand beschikt over een instelling om te mixen
        if (_mixFiles.ContainsKey(MixNewsPositions.Opener))
        {
          _mixFiles[MixNewsPositions.Opener].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Opener].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (_mixFiles[MixNewsPositions.Opener].BassHandlr == 0)
          {
            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Opener].Filename, BassFunctions.BASSLatestError()));
          }
          else
          {
            BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Opener].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);

            // Without a mix point, the opener is played to its end before anything else is added.
            // With a mix point, pulling stops at MixPoint seconds of output and the opener stays
            // in the mixer, so it overlaps what follows.
            if (!_mixFiles[MixNewsPositions.Opener].UseMixPoint)
            {
              do // zolang het bestand in de mixer nog wordt afgespeeld;
              {
                if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == -1) break;
              }
              while (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Opener].BassHandlr);
            }
            else
            {
              do // zolang het bestand in de mixer nog wordt afgespeeld;
              {
                // This compares against the absolute mixer position. That is the right measure
                // because the opener is the first thing in the output.
                if (Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) >= _mixFiles[MixNewsPositions.Opener].MixPoint) break;
                if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
                if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING) break;
              }
              while (true);
            }
          }
        }

        // Background starts now when there is no opener, when the opener has no mix point (it has
        // already finished), or when the opener has already stopped. Otherwise the later loops
        // start it as soon as the overlapping opener ends.
        if (!_mixFiles.ContainsKey(MixNewsPositions.Opener) || // Als het bestand uberhaupt niet is opgegeven dan uitzonderingen niet verwerken
          (_mixFiles.ContainsKey(MixNewsPositions.Opener) && !_mixFiles[MixNewsPositions.Opener].UseMixPoint || // of als het wel is opgegeven alleen geen tijd voor het gekozen openingsbestand
          (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].UseMixPoint && Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING)))
        {
          // Controleer of het bestand beschikt over een instelling om te mixen
          if (_mixFiles.ContainsKey(MixNewsPositions.Background))
          {
            _mixFiles[MixNewsPositions.Background].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Background].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
            if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
            {
              _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Background].Filename, BassFunctions.BASSLatestError()));
            }
            else
            {
              BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Background].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
            }
          }
        }
        if (openerAudioItemx != null) // als er een opener moet worden ingemixt dan doen we dat
        {
          // Maak de AudioItem aan
          openerAudioItemx.BassHandlr = Bass.BASS_StreamCreateFile(openerAudioItemx.Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (openerAudioItemx.BassHandlr == 0)
          {
            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", openerAudioItemx.Filename, BassFunctions.BASSLatestError()));
          }
          else
          {
            BassMix.BASS_Mixer_StreamAddChannel(mixfile, openerAudioItemx.BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
          }

          // The intro item is pulled to its end. Meanwhile, a finished opener is replaced by the
          // background, and this happens only once because Background's handle is no longer 0
          // afterwards.
          do
          {
            if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;

            // check of de achtergrond ingemixt moet worden
            if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].UseMixPoint)
              if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING &&
                  _mixFiles[MixNewsPositions.Opener].BassHandlr != 0)
                if (_mixFiles.ContainsKey(MixNewsPositions.Background))
                  if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
                  {
                    // Mix de op de achtergrond uit
                    Bass.BASS_StreamFree(_mixFiles[MixNewsPositions.Opener].BassHandlr);
                    _mixFiles[MixNewsPositions.Opener].BassHandlr = 0;

                    // Mix de achtergrond in
                    _mixFiles[MixNewsPositions.Background].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Background].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                    if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
                    {
                      _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Background].Filename, BassFunctions.BASSLatestError()));
                    }
                    else
                    {
                      BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Background].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                    }
                  }
          }
          while (Bass.BASS_ChannelIsActive(openerAudioItemx.BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
          BassMix.BASS_Mixer_ChannelRemove(openerAudioItemx.BassHandlr);
        }

        // laad en mix het invoegbestand in dat zich na de aankondiging bevindt
        if (openerAudioItemx != null)
        {
          // When the intro stinger has a mix point, the opener is taken out of the mixer so it
          // does not run under the stinger.
          if (_mixFiles[MixNewsPositions.AfterAankondiging].UseMixPoint)
            if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].UseMixPoint)
            {
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Opener].BassHandlr);
            }

          // Maak het bestand beschikbaar
          _mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.AfterAankondiging].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr == 0)
          {
            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.AfterAankondiging].Filename, BassFunctions.BASSLatestError()));
          }
          else
          {
            BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
            if (!_mixFiles[MixNewsPositions.AfterAankondiging].UseMixPoint)
            {
              do // zolang het bestand in de mixer nog wordt afgespeeld;
              {
                if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == -1) break;
              }
              while (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr);
            }
            else
            {
              // The stop point is relative: the current output position plus the stinger's
              // MixPoint. The stinger keeps sounding under the next item.
              double to_plus_stoptime = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) + _mixFiles[MixNewsPositions.AfterAankondiging].MixPoint;
              do // zolang het bestand in de mixer nog wordt afgespeeld;
              {
                if (Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) >= to_plus_stoptime) break;
                if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
                if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING) break;
              }
              while (true);
            }
          }
        }

        // Laad het eerste item in
        listaudioitems[0].BassHandlr = Bass.BASS_StreamCreateFile(listaudioitems[0].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
        if (listaudioitems[0].BassHandlr == 0)
        {
          _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", listaudioitems[0].Filename, BassFunctions.BASSLatestError()));
        }
        else
        {
          // Voeg het bestand toe aan de MixStream
          BassMix.BASS_Mixer_StreamAddChannel(mixfile, listaudioitems[0].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
        }

        // Controleer of het eventueel doelpunt moet worden berekeend voor het laatste item
        if (_mixFiles.ContainsKey(MixNewsPositions.Closer) && _mixFiles[MixNewsPositions.Closer].UseMixPoint)
        {
          // With a closer mix point, start is where the closer should come in. It is the current
          // output position plus this item's length plus the closer's MixPoint. Example: at 12 s
          // with a 30 s item and MixPoint 2 this gives 44 s.
          start = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)); // Controleer dat de hoeveelheid data verwerkt isvia de mixer
          //Tonen hoeveeleheid verwerkt
          start = start + Bass.BASS_ChannelBytes2Seconds(listaudioitems[0].BassHandlr, Bass.BASS_ChannelGetLength(listaudioitems[0].BassHandlr));
          // Verdergaande de op te geven tijd bij de EndCardFile;
          start = start + _mixFiles[MixNewsPositions.Closer].MixPoint;
        }
        
        // checkinterval tracks the output position in seconds. It is used later for the closer
        // stop point and for the BeforeLatestNewsItem trigger.
        do // zolang het bestand in de mixer nog wordt afgespeeld;
        {
          if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) // Controleert of er nog data uit de mixer komt
          {
            checkinterval = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile));
            break;
          }

          checkinterval = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile));
          // check of de achtergrond ingemixt moet worden
          if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].UseMixPoint && Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING && // controleert of het bestand wordt afgesplayd
            _mixFiles[MixNewsPositions.Opener].BassHandlr != 0) // controleert of het bestand gebruikt is
            if (_mixFiles.ContainsKey(MixNewsPositions.Background)) // Controleert of het bestand is opgegeven
              if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0) // Controleer of het pad is gestopt en dus het nieuwe bestand niet op staat aangemeld staat
              {
                // Mix de op de achtergrond uit
                Bass.BASS_StreamFree(_mixFiles[MixNewsPositions.Opener].BassHandlr);
                _mixFiles[MixNewsPositions.Opener].BassHandlr = 0;

                // Achtergrond muziek inladen
                _mixFiles[MixNewsPositions.Background].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Background].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
                {
                  _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Background].Filename, BassFunctions.BASSLatestError()));
                }
                else
                {
                  BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Background].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                }
              }
        }
        // With several items, the first item always plays to its end. Only a single item can be
        // cut off at the closer's start point.
        while (Bass.BASS_ChannelIsActive(listaudioitems[0].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING &&
          ((start <= 0d) || (listaudioitems.Count > 1 || checkinterval < start)));

        // Controleert of er nog meer dan 1 item in de lijst zit om te laden
        if (listaudioitems.Count > 1)
        {
          // Andere items mixen voor zover die beschikken over andere items voor hun of na

          bool iscountfilemax1 = true;
          // iscountfilemax1 turns false at updatestart and never turns back. Between-items
          // stingers therefore stop from the target item on, and the BeforeLatestNewsItem stinger
          // takes over that gap.
          for (int i = 1; i < listaudioitems.Count; i++)
          {
            if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem))
              if (i >= updatestart) iscountfilemax1 = false;

            // Mix het bestand tussen de items in als dat beschikbaar is
            if (_mixFiles.ContainsKey(MixNewsPositions.BetweenNewsItems) & iscountfilemax1 == true)
            {
              // Open het bestand in
              _mixFiles[MixNewsPositions.BetweenNewsItems].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.BetweenNewsItems].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
              if (_mixFiles[MixNewsPositions.BetweenNewsItems].BassHandlr == 0) // Controleer of het bestand succesvol is ingeinit
              {
                _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.BetweenNewsItems].Filename, BassFunctions.BASSLatestError()));
              }
              else
              {
                // Mix het bestand in
                BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.BetweenNewsItems].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                if (!_mixFiles[MixNewsPositions.BetweenNewsItems].UseMixPoint)
                {
                  do
                  {
                    // Als er iets recht is stopt het proces,
                    if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == -1) break;

                    // This advances the estimate by 100 ms per pull, matching the read size,
                    // instead of querying the mixer position.
                    checkinterval = checkinterval + 0.1f;
                    // check of de achtergrond ingemixt moet worden
                    if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].UseMixPoint && Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING && // controleers of het bestand wordt afgespeeld
                      _mixFiles[MixNewsPositions.Opener].BassHandlr != 0) // controleert of het bestand beschikbaar is en niet op gegeven wordt
                      if (_mixFiles.ContainsKey(MixNewsPositions.Background)) // controleert dat het bestand is op gegeven
                        if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0) // controleert of het bestand is aangemeld bij de mixer
                        {
                          // Mix de op de achtergrond uit
                          Bass.BASS_StreamFree(_mixFiles[MixNewsPositions.Opener].BassHandlr); // maak het bestand beschibabaar
                          _mixFiles[MixNewsPositions.Opener].BassHandlr = 0; // haal opeing uit het geheugen

                          // Mix de achtergrond muziek in
                          _mixFiles[MixNewsPositions.Background].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Background].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                          if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
                          {
                            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Background].Filename, BassFunctions.BASSLatestError()));
                          }
                          else
                          {
                            BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Background].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                          }
                        }
                  }
                  while (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.BetweenNewsItems].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
                  BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.BetweenNewsItems].BassHandlr);
                }
                else
                {
                  // The stinger keeps playing past its mix point while the next item is added on
                  // top of it.
                  double to_plus_stoptime = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) + _mixFiles[MixNewsPositions.BetweenNewsItems].MixPoint;
                  do
                  {
                    if (Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) >= to_plus_stoptime) break;
                    // Als er iets recht is stopt het proces,
                    if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
                    // het bestand wordt niet afgespeeld dan stoppen;
                    if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.BetweenNewsItems].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING) break;

                    // check of de achtergrond ingemixt moet worden
                    if (_mixFiles.ContainsKey(MixNewsPositions.Opener)) // controleert of het bestand is opgegeven
                    {
                      if (_mixFiles[MixNewsPositions.Opener].UseMixPoint)
                      {
                        if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING &&
                          _mixFiles[MixNewsPositions.Opener].BassHandlr != 0 &&
                          _mixFiles.ContainsKey(MixNewsPositions.Background) && // controleert dat het bestand is opgegeven
                          _mixFiles[MixNewsPositions.Background].BassHandlr == 0) // controleert of het bestand is aangemeld bij de mixer
                        {
                          // Mix de op de achtergrond uit
                          Bass.BASS_StreamFree(_mixFiles[MixNewsPositions.Opener].BassHandlr); // mix het bestand uit
                          _mixFiles[MixNewsPositions.Opener].BassHandlr = 0; // verwijder de bestand handle

                          _mixFiles[MixNewsPositions.Background].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Background].Filename, 0L, 0L,
                            BASSFlag.BASS_STREAM_DECODE); // Mix de achtergrond muziek in in

                          // als het bestand niet is ingemixt dan is er iets mis
                          if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
                          {
                            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Background].Filename, BassFunctions.BASSLatestError()));
                          }
                          else
                          {
                            BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Background].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                          }
                        }

                      }
                    }
                  }
                  while (true);
                }
              }
            }

            // Open het bestand voor mixing
            listaudioitems[i].BassHandlr = Bass.BASS_StreamCreateFile(listaudioitems[i].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
            if (listaudioitems[i].BassHandlr == 0)
            {
              _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", listaudioitems[i].Filename, BassFunctions.BASSLatestError()));
            }
            else
            {
              // Mix het bestand in
              BassMix.BASS_Mixer_StreamAddChannel(mixfile, listaudioitems[i].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
            }

            // Controleert of er nog een doelpunt mee berekend moet worden
            if (_mixFiles.ContainsKey(MixNewsPositions.Closer) && _mixFiles[MixNewsPositions.Closer].UseMixPoint)
            {
              // Recalculated for every item, so after the loop start refers to the last item. The
              // break below uses it only when i is the last index.
              start = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)); // Controleer dat de hoeveelheid data verwerkt isvia de mixer
              //Tonen hoeveeleheid verwerkt
              start = start + Bass.BASS_ChannelBytes2Seconds(listaudioitems[i].BassHandlr, Bass.BASS_ChannelGetLength(listaudioitems[i].BassHandlr));
              // Verdergaande de op te geven tijd bij de EndCardFile;
              start = start + _mixFiles[MixNewsPositions.Closer].MixPoint;
            }

            while (true) // zolang het bestand in de mixer nog wordt afgespeeld;
            {
              // Controleert of er nog data uit de mixer komt
              if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0)
              {
                checkinterval = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile));
                break;
              }

              checkinterval = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile));
              // check of de achtergrond ingemixt moet worden
              if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].UseMixPoint && // controleert of het bestand is opgegeven voor deze optie;
                Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Opener].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING && // controleert of het bestand wordt afgesplayd
                _mixFiles[MixNewsPositions.Opener].BassHandlr != 0 && // controleert of het bestand gebruikt is
                _mixFiles.ContainsKey(MixNewsPositions.Background) && // Controleert of het bestand is opgegeven
                _mixFiles[MixNewsPositions.Background].BassHandlr == 0) // Controleer of het pad is gestopt en dus het nieuwe bestand niet op staat aangemeld staat
              {
                // Mix de op de achtergrond uit
                Bass.BASS_StreamFree(_mixFiles[MixNewsPositions.Opener].BassHandlr);
                _mixFiles[MixNewsPositions.Opener].BassHandlr = 0;

                // Achtergrond muziek inladen
                _mixFiles[MixNewsPositions.Background].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Background].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                if (_mixFiles[MixNewsPositions.Background].BassHandlr == 0)
                {
                  _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Background].Filename, BassFunctions.BASSLatestError()));
                }
                else
                {
                  BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Background].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                }
              }

              // Stop als het item klaar is of als het eindpunt voor de afsluiter bereikt is
              if (Bass.BASS_ChannelIsActive(listaudioitems[i].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING || (start > 0d && i == (listaudioitems.Count - 1) && checkinterval >= start)) break;

              // Controleer of het invoegbestand moet worden ingebaad als het laadpunt bereikt is
              if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem) && _mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr == 0 && // Controleert of het bestand is opgegeven en nog niet geladen is
                checkinterval >= forcednew)
              {
                // Open het bestand in
                _mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.BeforeLatestNewsItem].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                if (_mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr == 0) // Controleer of het bestand succesvol is ingeinit
                {
                  _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.BeforeLatestNewsItem].Filename, BassFunctions.BASSLatestError()));
                }
                else
                {
                  BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
                  if (!_mixFiles[MixNewsPositions.BeforeLatestNewsItem].UseMixPoint)
                  {
                    do // zolang het bestand in de mixer nog wordt afgespeeld;
                    {
                      // Als er iets recht is stopt het proces,
                      if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
                    }
                    while (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
                  }
                  else
                  {
                    // While this stinger runs up to its mix point, the opener, background and
                    // intro stinger are taken out of the mix, so the bed stops before the last
                    // item.
                    double to_plus_stoptime = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) + _mixFiles[MixNewsPositions.BeforeLatestNewsItem].MixPoint;
                    do
                    {
                      // Als de berekende tijd is bereikt dan stoppen
                      if (Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) >= to_plus_stoptime) break;
                      // Als er iets niet goed is stopt het proces,
                      if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
                      // het bestand wordt niet afgespeeld dan stoppen;
                      if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING) break;

                      // Achtergrond inladen
                      if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].BassHandlr != 0) // controleert of het bestand is opgegeven
                      {
                        BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Opener].BassHandlr);
                        _mixFiles[MixNewsPositions.Opener].BassHandlr = 0; // verwijder de bestand handle
                      }
                      // Achtergrond muziek inladen
                      if (_mixFiles.ContainsKey(MixNewsPositions.Background) && _mixFiles[MixNewsPositions.Background].BassHandlr != 0) // Controleer of het pad is opgegeven die moet worden achtergrond worden gekruipt;
                      {
                        // Mix de op de achtergrond uit
                        BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Background].BassHandlr);
                        _mixFiles[MixNewsPositions.Background].BassHandlr = 0;
                      }

                      if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging)) // controleert of het bestand is opgegeven
                      {
                        // als er en bestand wordt gebruikt dan
                        if (_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr != 0)
                        {
                          // Mix het bestand uit
                          BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr);
                          _mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr = 0;
                        }
                      }
                    }
                    while (true);
                  }
                }
              }
            }

          }
        }

        if (closerAudioItemx != null) // als er een afsluiter moet worden ingemixt dan doen we dat
        {
          // With a mix point, the sign-off stinger overlaps the sign-off part. The beds and
          // earlier stingers are taken out first so they do not run under it.
          if (_mixFiles[MixNewsPositions.BeforeAfkondiging].UseMixPoint)
          {
            if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].BassHandlr != 0)
            {
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Opener].BassHandlr);
            }
            if (_mixFiles.ContainsKey(MixNewsPositions.Background) && _mixFiles[MixNewsPositions.Background].BassHandlr != 0)
            {
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Background].BassHandlr);
            }
            if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging) && _mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr != 0)
            {
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr);
            }
            if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem) && _mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr != 0)
            {
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr);
            }
          }

          // Maak het bestand beschikbaar
          _mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.BeforeAfkondiging].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (_mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr == 0)
          {
            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.BeforeAfkondiging].Filename, BassFunctions.BASSLatestError()));
          }
          else
          {
            BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
            if (!_mixFiles[MixNewsPositions.BeforeAfkondiging].UseMixPoint)
            {
              do // zolang het bestand in de mixer nog wordt afgespeeld;
              {
                if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == -1) break;
              }
              while (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr); // Haal het bestand uit deze mix
            }
            else
            {
              // The stop point is relative to the current output position, in the same way as the
              // other stingers.
              double to_plus_stoptime = Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) + _mixFiles[MixNewsPositions.BeforeAfkondiging].MixPoint;
              do // zolang het bestand in de mixer nog wordt afgespeeld;
              {
                if (Bass.BASS_ChannelBytes2Seconds(mixfile, Bass.BASS_ChannelGetPosition(mixfile)) >= to_plus_stoptime) break;
                if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
                if (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr) != BASSActive.BASS_ACTIVE_PLAYING) break;
              }
              while (true);
            }
          }
        }
        if (closerAudioItemx != null)
        {
          // Maak het bestand beschikbaar
          closerAudioItemx.BassHandlr = Bass.BASS_StreamCreateFile(closerAudioItemx.Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (closerAudioItemx.BassHandlr == 0)
          {
            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", closerAudioItemx.Filename, BassFunctions.BASSLatestError()));
          }
          else
          {
            BassMix.BASS_Mixer_StreamAddChannel(mixfile, closerAudioItemx.BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);
          }

          // The sign-off part is pulled to its end before the closer starts.
          do
          {
            if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
          }
          while (Bass.BASS_ChannelIsActive(closerAudioItemx.BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
          BassMix.BASS_Mixer_ChannelRemove(closerAudioItemx.BassHandlr);
        }

        // Laad en Mix het EndCard bestand in indien beschikbaar
        if (_mixFiles.ContainsKey(MixNewsPositions.Closer))
        {
          // The closer is the final element, so every remaining bed and stinger is removed from
          // the mixer before it is added.
          if (_mixFiles.ContainsKey(MixNewsPositions.Opener) && _mixFiles[MixNewsPositions.Opener].BassHandlr != 0) // controleert of het bestand is opgegeven
          {
            BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Opener].BassHandlr);
          }
          if (_mixFiles.ContainsKey(MixNewsPositions.Background) && _mixFiles[MixNewsPositions.Background].BassHandlr != 0) // Controleer of het pad is opgegeven die moet worden achtergrond worden gekruipt;
          {
            // Mix de op de achtergrond uit
            BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.Background].BassHandlr);
          }

          if (_mixFiles.ContainsKey(MixNewsPositions.AfterAankondiging)) // controleert of het bestand is opgegeven
          {
            // als er en bestand wordt gebruikt dan
            if (_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr != 0)
            {
              // Mix het bestand uit
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.AfterAankondiging].BassHandlr);
            }
          }

          if (_mixFiles.ContainsKey(MixNewsPositions.BeforeAfkondiging))
          {
            // maak het bestand beschikbaar
            if (_mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr != 0)
            {
              // Mix het bestand uit
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.BeforeAfkondiging].BassHandlr);
            }
          }

          if (_mixFiles.ContainsKey(MixNewsPositions.BeforeLatestNewsItem))
          {
            if (_mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr != 0)
            {
              // Mix het invoegbestand voor het laastste nieuws item af;
              BassMix.BASS_Mixer_ChannelRemove(_mixFiles[MixNewsPositions.BeforeLatestNewsItem].BassHandlr);
            }
          }

          _mixFiles[MixNewsPositions.Closer].BassHandlr = Bass.BASS_StreamCreateFile(_mixFiles[MixNewsPositions.Closer].Filename, 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
          if (_mixFiles[MixNewsPositions.Closer].BassHandlr == 0)
          {
            _errorMessage.Add(string.Format("Kan bestand '{0}' niet inlezen. Foutmelding: {1}", _mixFiles[MixNewsPositions.Closer].Filename, BassFunctions.BASSLatestError()));
          }
          
          BassMix.BASS_Mixer_StreamAddChannel(mixfile, _mixFiles[MixNewsPositions.Closer].BassHandlr, BASSFlag.BASS_STREAM_DECODE | BASSFlag.BASS_MIXER_DOWNMIX);

          // The closer is pulled to its end. This is the last audio written before the encoder
          // stops.
          do
          {
            if (Bass.BASS_ChannelGetData(mixfile, audiodata, tempfile) == 0) break;
          }
          while (Bass.BASS_ChannelIsActive(_mixFiles[MixNewsPositions.Closer].BassHandlr) == BASSActive.BASS_ACTIVE_PLAYING);
        }
        #endregion
        #endregion

        success = true;
      }
      catch (ThreadAbortException)
      {
        // Cancel aborts this thread. A split that is still running is cancelled too. success stays
        // false, so the source is left in place.
        if (newssplit != null) newssplit.Cancel();
        success = false;
      }
      catch (Exception ex)
      {
        // The exception is stored for Run to rethrow. success stays false.
        _exceptionduringprocess = ex;
      }
      finally
      {
        // Stopping the encoder finalises the output file. It must happen before the temp file is
        // moved over the source.
        if (encoder != null) encoder.Stop();

        // Eerst het bronbestand afmelden
        if (sourcefile != 0) Bass.BASS_StreamFree(sourcefile);
        sourcefile = 0;

        if (mixfile != 0) Bass.BASS_StreamFree(mixfile);
        mixfile = 0;

        foreach (KeyValuePair<MixNewsPositions, MixFile> mf in _mixFiles)
        {
          if (mf.Value.BassHandlr != 0) Bass.BASS_StreamFree(mf.Value.BassHandlr);
          mf.Value.BassHandlr = 0;
        }

        foreach (KeyValuePair<int, AudioItem> nf in listaudioitems)
        {
          if (nf.Value.BassHandlr != 0) Bass.BASS_StreamFree(nf.Value.BassHandlr);
          nf.Value.BassHandlr = 0;
        }

        if (openerAudioItemx != null)
        {
          if (openerAudioItemx.BassHandlr != 0) Bass.BASS_StreamFree(openerAudioItemx.BassHandlr);
          openerAudioItemx.BassHandlr = 0;
        }
        if (closerAudioItemx != null)
        {
          if (closerAudioItemx.BassHandlr != 0) Bass.BASS_StreamFree(closerAudioItemx.BassHandlr);
          closerAudioItemx.BassHandlr = 0;
        }

        // Split parts are temporary files; an unsplit source is the only item and is kept. Deletion
        // is best effort: a file that is still locked is left behind, and the error is not reported.
        foreach (KeyValuePair<int, JalleRio.ZendeNia.Lib.AudioLib.Mix.Data.AudioItem> nf in listaudioitems)
        {
          try
          {
            if (nf.Value.Filename != _sourcefilename && System.IO.File.Exists(nf.Value.Filename)) System.IO.File.Delete(nf.Value.Filename);
          }
          catch 
          { 
          }
        }
        if (openerAudioItemx != null)
        {
          try
          {
            if (System.IO.File.Exists(openerAudioItemx.Filename)) System.IO.File.Delete(openerAudioItemx.Filename);
          }
          catch
          {
          }
        }
        if (closerAudioItemx != null)
        {
          try
          {
            if (System.IO.File.Exists(closerAudioItemx.Filename)) System.IO.File.Delete(closerAudioItemx.Filename);
          }
          catch
          {
          }
        }
      }
      if (success && !string.IsNullOrEmpty(tempfilename))
      {
        // The source is deleted first because File.Move on .NET Framework fails when the
        // destination already exists.
        try
        {
          System.IO.File.Delete(_sourcefilename);
          System.IO.File.Move(tempfilename, _sourcefilename);
        }
        catch (Exception ex)
        {
          _exceptionduringprocess = ex;
        }
      }
    }

    /// <summary>
    /// Aborts the worker and waits for it to end. RunAsync catches the ThreadAbortException and
    /// cleans up in its finally block.
    /// </summary>
    public void Cancel()
    {
      if (_runningthread != null)
      {
        _runningthread.Abort(); // Bring the thread down
        _runningthread.Join(); // Wait until the thread is really down
      }
    }

    /// <summary>
    /// Setting a position again replaces its earlier MixFile.
    /// </summary>
    public void SetMixFile(MixNewsPositions MixPosition, MixFile MixFile)
    {
      _mixFiles[MixPosition] = MixFile;
    }
    #region Properties
    public string SourceFile
    {
      get { return _sourcefilename; }
      set { _sourcefilename = value; }
    }

    public List<string> ErrorMessages
    {
      get { return _errorMessage; }
    }

    /// <summary>
    /// Reflects only messages collected in ErrorMessages. An exception thrown by Run is not counted
    /// here.
    /// </summary>
    public bool IsError
    {
      get
      {
        return ErrorMessages != null && ErrorMessages.Count > 0;
      }
    }

    public int Threshold
    {
      get { return _threshold; }
      set { _threshold = value; }
    }

    public int AttackTimer
    {
      get { return _attackTime; }
      set { _attackTime = value; }
    }

    public int ReleaseTime
    {
      get { return _releaseTime; }
      set { _releaseTime = value; }
    }

    public int MinDurationOfItemInMs
    {
      get;
      set;
    }
    public bool KeepSilence
    {
      get { return _keepsilence; }
      set { _keepsilence = value; }
    }
    public int MixFilesCount
    {
      get { return _mixFiles.Count; }
    }
    #endregion

    /// <summary>
    /// Default takes the channel count of the source file.
    /// </summary>
    public enum ChannelSettings
    {
      Default = 0,
      Stereo = 1,
      Mono = 2
    }

    public ChannelSettings ChannelSetting
    {
      get;
      set;
    }
  }
}
