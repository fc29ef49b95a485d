using System;
using System.Collections.Generic;
using System.IO;
using SelviTix.Modeler.Core;
using SelviTix.Modeler.Core.Framework;
using Xunit;

// Forms, the static GDMApp/GDMSettings state and the process environment are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelviTix.GeoDataModeler.Tests
{
    /// <summary>
    /// Points the user's application data (projects and settings) at a temp folder for the whole run,
    /// and makes temp folders for geodatabases and workbooks.
    /// </summary>
    internal static class TestEnvironment
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "gdm-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// Keeps what a run logs: Lines in order ("error: ", "warning: ", "instruction: " before those);
    /// Messages with "because of" as the program's loggers append it; Errors; Progress.
    /// </summary>
    internal class RecordingLogger : ILogger
    {
        public List<string> Lines = new List<string>();
        public List<string> Messages = new List<string>();
        public List<string> Errors = new List<string>();
        public List<string> Progress = new List<string>();
        public void AddCategoryHeader(string message) { }
        public void AddMessage(string message) { Lines.Add(message); Messages.Add(message); }
        public void AddMessage<T>(string message, MetadataRep<T> metarep) { Lines.Add(message); Messages.Add(message + " because of " + metarep.ChangeSource); }
        public void AddError(string error, Exception ex = null) { Lines.Add("error: " + error); Errors.Add(error); }
        public void AddError<T>(string error, MetadataRep<T> metarep, Exception ex = null) { AddError(error); }
        public void AddWarning(string warning) { Lines.Add("warning: " + warning); }
        public void AddWarning<T>(string warning, MetadataRep<T> metarep) { AddWarning(warning); }
        public void AddInstruction(string instruction) { Lines.Add("instruction: " + instruction); }
        public void AddInstruction<T>(string instruction, MetadataRep<T> metarep) { AddInstruction(instruction); }
        public void AddDebug(string message) { }
        public void SetMaximum(int value) { Progress.Add("max " + value); }
        public void SetValue(int value) { Progress.Add(value.ToString()); }
        public void SetValueToMax() { }
        public void ClearLog() { Lines.Clear(); Messages.Clear(); Errors.Clear(); Progress.Clear(); }
    }
}
