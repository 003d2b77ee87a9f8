using System;

namespace JalleRio.ZendeNia.Lib.AudioLib.Mix.Data
{
    public class MixFile
    {
        /// <summary>
        /// Starts as an empty string rather than null, so Filename never returns null unless it is
        /// set to null.
        /// </summary>
        private string _filename = string.Empty;
        private bool _useMixpoint;
        private double _mixpoint;
        private int _bassHandlr;

        /// <summary>
        /// Gets/Sets the name of the file
        /// </summary>
        public string Filename
        {
            get => _filename;
            set => _filename = value;
        }

        /// <summary>
        /// Gets/sets whether to use a custom mixpoint
        /// </summary>
        public bool UseMixPoint
        {
            get => _useMixpoint; set => _useMixpoint = value;
        }

        /// <summary>
        /// The moment when the file should be mixed into
        /// </summary>
        public double MixPoint
        {
            get => _mixpoint;
        }

        /// <summary>
        /// Sets the mixpoint when the file should be mixed into
        /// </summary>
        /// <param name="pMilliseonds"></param>
        public void SetMixPoint(int pMilliseonds)
        {
            // Stored in seconds, not milliseconds: SetMixPoint(2500) makes MixPoint 2.5.
            _mixpoint = Convert.ToDouble(pMilliseonds) / 1000;
        }

        /// <summary>
        /// Sets whether the file should be forced inserted before the end, with the minimal and maximal time in milliseconds
        /// </summary>
        /// <param name="Enable"></param>
        /// <param name="pMillisecondsMinimal"></param>
        /// <param name="pMillisecondsMaximal"></param>
        public void ForceInsertBeforeEnd(bool Enable, int pMillisecondsMinimal, int pMillisecondsMaximal)
        {
            // All three values are set together, so a call that disables the option still
            // overwrites the stored minimal and maximal times.
            ForceInsertAtEndEnabled = Enable;
            // Both limits are stored in seconds: 1500 ms becomes 1.5. Nothing checks that the
            // minimal time is not above the maximal one.
            ForceInsertAtEndTimeMinimal = Convert.ToDouble(pMillisecondsMinimal) / 1000;
            ForceInsertAtEndTimeMaximal = Convert.ToDouble(pMillisecondsMaximal) / 1000;
        }

        /// <summary>
        /// Gets whether the file should be forced  inserted when the file would end before the mixpoint 
        /// </summary>
        public bool ForceInsertAtEndEnabled { get; private set; }

        /// <summary>
        /// Gets the minimal time before the file would end that a jingle should be inserted
        /// </summary>
        public double ForceInsertAtEndTimeMinimal { get; private set; }

        /// <summary>
        /// Gets the maximum allowed time before a file should end. If the file is longer and jingle should be looped (if possible)
        /// </summary>
        public double ForceInsertAtEndTimeMaximal { get; private set; }

        /// <summary>
        /// Gets/sets the total duration (of the mixed file on render time)
        /// </summary>
        public double TotalDuration { get; set; }

        /// <summary>
        /// Gets the bass handle of the open file
        /// </summary>
        public int BassHandlr
        {
            get => _bassHandlr;
            set => _bassHandlr = value;
        }
    }
}
