/*
 * Applies the model's Target side to the primary geodatabase. Process opens the project's
 * workspace, adds missing domains and coded values, and then adds missing fields to classes that
 * both sides have, logging each change or leftover item against its MetadataRep. Domains come
 * first so that CreateField can find, by name, a domain added in the same run. CreateDomain,
 * CreateField and ToValue turn the model's text into ArcObjects domains, fields and typed values.
 */
using System;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using SelviTix.Modeler.Core.API;
using SelviTix.Modeler.Core.Framework;
using SelviTix.Modeler.Core.Representations;
using SelviTix.Modeler.Core.Utilities;

namespace SelviTix.Modeler.Core.Processors
{
    /// <summary>
    /// Adds to the primary geodatabase each domain, coded value and field that the model has and it
    /// lacks. Nothing is deleted: what only the geodatabase has is a warning, and a class only the
    /// model has is an instruction, as classes are not created.
    /// </summary>
    public class ApplySchemaChangesProcessor : IDAActionProcessor
    {
        public string Name { get { return "Apply Schema Changes"; } }
        public string Description { get { return "Adds the model's domains, coded values and fields that the geodatabase lacks"; } }
        public int DisplayPriority { get { return 1; } }
        public bool UsesArcFM { get { return false; } }
        public bool RequiresArcFM { get { return false; } }
        public bool SupportsBaseline { get { return false; } }
        public bool SupportsDBCompare { get { return true; } }
        public bool SupportsSSCompare { get { return true; } }
        public bool Confirm { get { return true; } }
        public string ConfirmMesssage { get { return "The project's geodatabase will be changed: the model's domains, coded values and fields that it lacks are added. Do you want to continue?"; } }

        public ActionProcessorResult Process(DBRep model, GDMProject project, GDMEnvironment environment)
        {
            ILogger logger = environment.Logger;
            IWorkspace workspace = (IWorkspace)((IName)project.DatabaseConnection).Open();
            IWorkspaceDomains2 domains = (IWorkspaceDomains2)workspace;

            foreach (MetadataRep<DomainRep> rep in model.Domains.Values)
            {
                // There are four cases. A domain only in the geodatabase is a warning, and one
                // only in the model is created whole. A coded-value domain on both sides gets its
                // missing codes. Anything else on both sides, such as two range domains or a
                // change of domain type, is left as it is without a message.
                if (rep.Target == null)
                {
                    logger.AddWarning(string.Format("Domain {0} is not in the model; it is left in the geodatabase", rep.Current.Name), rep);
                }
                else if (rep.Current == null)
                {
                    domains.AddDomain(CreateDomain(rep.Target));
                    logger.AddMessage(string.Format("Added domain {0}", rep.Target.Name), rep);
                }
                else if (rep.Current.DomainType == DomainRep.CodedValue && rep.Target.DomainType == DomainRep.CodedValue)
                {
                    IDomain domain = domains.DomainByName[rep.Current.Name];
                    bool altered = false;
                    // Codes match by the exact text of Code, so geodatabase codes 1 and 2 against
                    // model codes 1, 2 and 3 add only 3, and a code whose description alone
                    // differs is not touched. Each new code is converted by the geodatabase
                    // domain's field type, not by the model's.
                    foreach (CodedValueRep code in rep.Target.CodedValues.Where(t => !rep.Current.CodedValues.Any(c => c.Code == t.Code)))
                    {
                        ((ICodedValueDomain)domain).AddCode(ToValue(domain.FieldType, code.Code), code.Description);
                        altered = true;
                        logger.AddMessage(string.Format("Added code {0} ({1}) to domain {2}", code.Code, code.Description, rep.Current.Name), rep);
                    }
                    // The appended codes are written back by a single AlterDomain per domain, and
                    // only when at least one code was appended.
                    if (altered)
                        domains.AlterDomain(domain);
                    foreach (CodedValueRep code in rep.Current.CodedValues.Where(c => !rep.Target.CodedValues.Any(t => t.Code == c.Code)))
                        logger.AddWarning(string.Format("Code {0} of domain {1} is not in the model; it is left in the geodatabase", code.Code, rep.Current.Name), rep);
                }
            }

            // Classes are keyed by their name without the owner, as GDBReader stores them, so the
            // owner is put back to open the table: owner GIS and class Poles open GIS.Poles.
            string prefix = string.IsNullOrEmpty(project.Owner) ? "" : project.Owner + ".";
            foreach (ObjectClassMetadataRep rep in model.ObjectClasses.Values)
            {
                if (rep.Target == null)
                {
                    logger.AddWarning(string.Format("Class {0} is not in the model; it is left in the geodatabase", rep.Current.Name), rep);
                }
                else if (rep.Current == null)
                {
                    logger.AddInstruction(string.Format("Create class {0} in the geodatabase; classes are not created by {1}", rep.Target.Name, Name), rep);
                }
                else
                {
                    // The table is opened lazily, at most once per class, and only when the class
                    // has a field to add.
                    ITable table = null;
                    foreach (MetadataRep<FieldRep> field in rep.Fields.Values)
                    {
                        // A field on both sides is skipped even if its type, length or other
                        // properties differ.
                        if (field.Target == null)
                        {
                            logger.AddWarning(string.Format("Field {0}.{1} is not in the model; it is left in the geodatabase", rep.Current.Name, field.Current.Name), field);
                        }
                        else if (field.Current == null)
                        {
                            if (table == null)
                                table = ((IFeatureWorkspace)workspace).OpenTable(prefix + rep.Current.Name);
                            table.AddField(CreateField(field.Target, domains));
                            logger.AddMessage(string.Format("Added field {0}.{1}", rep.Current.Name, field.Target.Name), field);
                        }
                    }
                }
            }

            // There is no catch, so an exception from any ArcObjects call ends Process without a
            // result, and the changes made before it stay. Otherwise the result is always Success.
            return new ActionProcessorResult { Result = ProcessorResult.Success };
        }

        /// <summary>
        /// A DomainType equal to DomainRep.Range gives a range domain with Min and Max. Any other
        /// DomainType gives a coded-value domain holding all of the model's codes.
        /// </summary>
        private static IDomain CreateDomain(DomainRep rep)
        {
            esriFieldType type = FieldTypeNames.GetFieldType(rep.FieldType).Value;
            IDomain domain;
            if (rep.DomainType == DomainRep.Range)
            {
                domain = new RangeDomainClass();
                domain.FieldType = type;
                ((IRangeDomain)domain).MinValue = ToValue(type, rep.Min);
                ((IRangeDomain)domain).MaxValue = ToValue(type, rep.Max);
            }
            else
            {
                domain = new CodedValueDomainClass();
                domain.FieldType = type;
                foreach (CodedValueRep code in rep.CodedValues)
                    ((ICodedValueDomain)domain).AddCode(ToValue(type, code.Code), code.Description);
            }
            domain.Name = rep.Name;
            domain.Description = rep.Description;
            return domain;
        }

        /// <summary>
        /// A new field as the model has it; the length is set for text fields only.
        /// </summary>
        private static IField CreateField(FieldRep rep, IWorkspaceDomains domains)
        {
            esriFieldType type = FieldTypeNames.GetFieldType(rep.Type).Value;
            IField field = new FieldClass();
            IFieldEdit edit = (IFieldEdit)field;
            edit.Name_2 = rep.Name;
            edit.AliasName_2 = rep.AliasName;
            edit.Type_2 = type;
            if (type == esriFieldType.esriFieldTypeString)
                edit.Length_2 = rep.Length;
            edit.IsNullable_2 = rep.AllowNulls;
            // The domain is looked up in the workspace by name. An empty Domain, which GDBReader
            // writes for a field without one, leaves the field with no domain.
            if (!string.IsNullOrEmpty(rep.Domain))
                edit.Domain_2 = domains.DomainByName[rep.Domain];
            // The default is converted by the field's type, so 5 on an integer field is stored as
            // a number, not as text.
            if (!string.IsNullOrEmpty(rep.DefaultValue))
                edit.DefaultValue_2 = ToValue(type, rep.DefaultValue);
            return field;
        }

        /// <summary>
        /// The text as a value of the field type; empty text is null.
        /// </summary>
        private static object ToValue(esriFieldType type, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            // Numbers and dates are parsed with the invariant culture, the same culture-free form
            // GDBReader writes, so 3.5 for a double gives 3.5 even where a comma is the decimal
            // separator. Text, GUID and every other type keep the string.
            switch (type)
            {
                case esriFieldType.esriFieldTypeSmallInteger:
                    return Convert.ToInt16(text, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeInteger:
                    return Convert.ToInt32(text, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeSingle:
                    return Convert.ToSingle(text, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDouble:
                    return Convert.ToDouble(text, CultureInfo.InvariantCulture);
                case esriFieldType.esriFieldTypeDate:
                    return Convert.ToDateTime(text, CultureInfo.InvariantCulture);
            }
            return text;
        }
    }
}
