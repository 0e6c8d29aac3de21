using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.DataExtractionWebservice
{
    /// <summary>
    /// Kind of a task. The values are single bits, so they can be combined and tested with HasFlag.
    /// </summary>
    [Flags]
    [DataContract]
    public enum TaskTypes
    {
        [EnumMember] None = 0,
        [EnumMember] Backup = 1,
        [EnumMember] Restore = 2,
        [EnumMember] Extraction = 4,
        [EnumMember] Payroll = 8,
        [EnumMember] UpdateFiles = 16
    }

    /// <summary>
    /// What the server asks the client to do with one of its tasks.
    /// </summary>
    [DataContract]
    public enum DetCommand
    {
        [EnumMember] Run = 0,
        [EnumMember] Reset = 1,
        [EnumMember] Disable = 2,
        [EnumMember] Enable = 3
    }

    /// <summary>
    /// How an update-files task finds the folder whose files it replaces: PathDetermination is
    /// either the folder itself, or a query run on the task's connector that returns it.
    /// </summary>
    [DataContract]
    public enum PathDeterminationMethod
    {
        [EnumMember] FixedPath = 0,
        [EnumMember] Query = 1
    }
}
