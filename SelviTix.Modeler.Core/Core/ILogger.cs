using System;
using SelviTix.Modeler.Core.Framework;

namespace SelviTix.Modeler.Core
{
    /// <summary>
    /// Where a run reports its progress, messages, warnings, instructions and errors. The variants
    /// that take a MetadataRep name the item's ChangeSource.
    /// </summary>
    public interface ILogger
    {
        void AddCategoryHeader(string message);
        void AddMessage(string message);
        void AddMessage<T>(string message, MetadataRep<T> metarep);
        void AddError(string error, Exception ex = null);
        void AddError<T>(string error, MetadataRep<T> metarep, Exception ex = null);
        void AddWarning(string warning);
        void AddWarning<T>(string warning, MetadataRep<T> metarep);
        void AddInstruction(string instruction);
        void AddInstruction<T>(string instruction, MetadataRep<T> metarep);
        void AddDebug(string message);
        void SetMaximum(Int32 value);
        void SetValue(Int32 value);
        void SetValueToMax();
        void ClearLog();
    }
}
