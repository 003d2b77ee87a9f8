/*
 * Holds what a job knows about one audio file: destination and temporary paths, BASS channel info
 * and tags, and the format and sample rate that GeneralFunctions derives from that channel info.
 */
using static JalleRio.ZendeNia.Lib.Job.Setting.Section.DestionationSection;
using System;
using System.Collections.Generic;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;

namespace JalleRio.ZendeNia.Lib.Job.Execution
{
  public class FileToHandle
  {
    public List<string> DestionationDirectoriesWithFile;
    public string DestionationFile = string.Empty;
    public string TempFile;
    public BASS_CHANNELINFO ChannelInfo = new BASS_CHANNELINFO();
    public AudioBitrate AudioBitrate;
    public AudioFormat AudioFormat;
    public SampleRate SampleRate;
    public TimeSpan Duration;
    public TAG_INFO TagInfo;
  }
}
