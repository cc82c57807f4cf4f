using System;

namespace ShellBagsExplorer
{
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Values run Info 0, Warning 1, Error 2, so comparing them orders them.
        /// </summary>
        public enum MsgTypeEnum
        {
            Info,
            Warning,
            Error
        }
    }
}
