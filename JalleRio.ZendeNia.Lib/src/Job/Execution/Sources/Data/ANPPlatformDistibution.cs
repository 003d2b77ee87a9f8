/*
 * Holds one distribution entry: its identity, the service it belongs to, published metadata, and
 * the file's client and server locations. ToString shows MetaName, else Name, else the default
 * type name; for example, a null MetaName with Name 'Nieuws' gives 'Nieuws'.
 */
using System;

namespace JalleRio.ZendeNia.Lib.Job.Execution.Sources.Data
{
    public class ANPPlatformDistibution
    {
        public Guid id { get; set; }
        public string Name { get; set; }
        public ANPPlatform.Services service { get; set; }
        public string MetaName { get; set; }
        public string MetaDistributionShortName { get; set; }
        public long MetaFileSize { get; set; }
        public string MetaReader { get; set; }
        public DateTime MetaPublishTime { get; set; }
        public string ClientPath { get; set; }
        public string ClientFilename { get; set; }
        public string ServerPath { get; set; }
        public string ServerFilename { get; set; }
        public string FileId { get; set; }

        public override string ToString()
        {
            return MetaName ?? Name ?? base.ToString();
        }
    }
}
