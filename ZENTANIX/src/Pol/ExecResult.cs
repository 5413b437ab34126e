using System;

namespace ZENTANIX.Pol
{
    /// <summary>
    /// The outcome of a call to the radio: Result, and a Message that says why when it is false.
    /// </summary>
    public class ExecResult
    {
        public bool Result { get; set; }
        public string Message { get; set; }

        public ExecResult()
        {
            Message = "";
        }
    }

    /// <summary>
    /// The share of a firmware image sent so far, from 0 to 100.
    /// </summary>
    public class CPSProgressEventArgs : EventArgs
    {
        public float Progress { get; private set; }

        public CPSProgressEventArgs(float progress)
        {
            Progress = progress;
        }
    }

    public class RW
    {
        /// <summary>
        /// The byte sent to the boot loader to choose its mode.
        /// </summary>
        public enum ChipMode : byte
        {
            Download = 49,
        }
    }

    /// <summary>
    /// The kind of software that asks the radio for its passwords.
    /// </summary>
    public enum CPS_TYPE : byte
    {
        WFM = 1,
    }
}
