using System.Collections.Generic;
using SelviTix.Modeler.Core.Representations;

namespace SelviTix.Modeler.Core.API
{
    /// <summary>
    /// What the processor lists show and filter on.
    /// </summary>
    public interface IDAProcessor
    {
        string Name { get; }
        string Description { get; }
        int DisplayPriority { get; }
        bool UsesArcFM { get; }
        bool RequiresArcFM { get; }
        bool SupportsBaseline { get; }
        bool SupportsDBCompare { get; }
        bool SupportsSSCompare { get; }
    }

    /// <summary>
    /// Writes an output, such as a report, from the model.
    /// </summary>
    public interface IDAOutputProcessor : IDAProcessor
    {
        OutputProcessorResult Process(DBRep model, GDMProject project, GDMEnvironment environment);
    }

    /// <summary>
    /// Changes the primary geodatabase from the model.
    /// </summary>
    public interface IDAActionProcessor : IDAProcessor
    {
        bool Confirm { get; }
        string ConfirmMesssage { get; }
        ActionProcessorResult Process(DBRep model, GDMProject project, GDMEnvironment environment);
    }

    public enum ProcessorResult
    {
        Success,
        Failure
    }

    public class OutputFile
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }

    public class OutputProcessorResult
    {
        public ProcessorResult Result { get; set; }
        public IEnumerable<OutputFile> OutputFiles { get; set; }
    }

    public class ActionProcessorResult
    {
        public ProcessorResult Result { get; set; }
    }
}
