/*
 * Plain data record for a source type, with an Available property that combines the Enabled flag
 * with an optional time window.
 */
using System;

namespace JalleRio.ZendeNia.Lib.DataClasses
{
    public class SourceType
    {

        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public DateTime? AvailableFrom { get; set; }
        public DateTime? AvailableUntil { get; set; }
        public string MessageWhenAssemblyNotAvailable { get; set; }
        public string ClassDefinitionUser { get; set; }
        public string ClassDefinitionRuntime { get; set; }

        /// <summary>
        /// The window counts only when both bounds are set, and then the type is available for
        /// AvailableFrom &lt;= local now &lt; AvailableUntil. With one bound or none, an enabled
        /// type is available. For example, a window from 09:00 until 17:00 gives true at 09:00 and
        /// false at 17:00.
        /// </summary>
        public bool Available
        {
            get
            {
                if (!Enabled) return false;
                if (AvailableFrom != null)
                {
                    if (AvailableUntil != null)
                    {
                        var now = DateTime.Now;
                        if (now >= AvailableFrom) return (now < AvailableUntil);
                        return false;
                    }
                }
                return true;
            }
        }

    }

}
