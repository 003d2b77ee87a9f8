/*
 * Holds one external command and its parameter text, both empty by default; Clone copies both
 * strings into a new instance.
 */
using System;
using System.Xml.XPath;

namespace JalleRio.ZendeNia.Lib.Job.Setting.Section
{
    public class CmdToExecute : ICloneable
    {
        public object Clone()
        {
            CmdToExecute retVal = new CmdToExecute();
            retVal._command = this._command.Clone().ToString();
            retVal._parameters = this._parameters.Clone().ToString();
            return retVal;
        }

        /// <summary>
        /// JobSettings.Validate treats an empty Command as not configured when the matching run
        /// option is switched on.
        /// </summary>
        private string _command = String.Empty;
        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        private string _parameters = String.Empty;
        public string Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
    }
}
