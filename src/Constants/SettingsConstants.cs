/*
 * Holds one fixed, read-only thirty-second interval named for the gap between execution tasks.
 */
using System;

namespace DataExtractionTool.Constants
{
    public static class SettingsConstants
    {
        public static readonly TimeSpan TimeBetweenExecutionTasks = TimeSpan.FromSeconds(30);
    }
}
