/*
 * Loads one geodatabase into either side of the model. ReadGDB opens the workspace and hands it
 * back to the caller, reads every domain, then gathers the tables and feature classes through
 * AddClass and reads each one's fields. Set picks the side: Current for the primary connection and
 * Target otherwise. Text turns ArcObjects values into culture-free strings. Only for a secondary
 * read are ChangeSource set and the differences logged, after every item is loaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Geodatabase;
using SelviTix.Modeler.Core.Framework;
using SelviTix.Modeler.Core.Representations;
using SelviTix.Modeler.Core.Utilities;

namespace SelviTix.Modeler.Core.Readers
{
    /// <summary>
    /// Reads a geodatabase's domains, tables and feature classes with their fields into the model.
    /// </summary>
    public static class GDBReader
    {
        /// <summary>
        /// Reads into Current (primary) or Target (secondary, ChangeSource = the connection's path;
        /// then each difference is logged). With an owner only the classes named "OWNER.X" are read,
        /// as "X". Relationship classes are skipped.
        /// </summary>
        public static void ReadGDB(DBRep model, ILogger logger, IWorkspaceName connection, string owner, bool primary, out IWorkspace workspace, bool arcFM, bool reportProgress)
        {
            workspace = (IWorkspace)((IName)connection).Open();

            IEnumDomain domains = ((IWorkspaceDomains)workspace).Domains;
            IDomain domain;
            while ((domain = domains.Next()) != null)
            {
                DomainRep rep = new DomainRep
                {
                    Name = domain.Name,
                    Description = domain.Description,
                    FieldType = FieldTypeNames.GetName(domain.FieldType)
                };
                // Coded values keep the domain's own order, with each code as invariant text.
                // Every domain that is not a coded-value domain is read as a range, with its
                // bounds as text.
                if (domain.Type == esriDomainType.esriDTCodedValue)
                {
                    rep.DomainType = DomainRep.CodedValue;
                    ICodedValueDomain coded = (ICodedValueDomain)domain;
                    for (int i = 0; i < coded.CodeCount; i++)
                        rep.CodedValues.Add(new CodedValueRep { Code = Text(coded.get_Value(i)), Description = coded.get_Name(i) });
                }
                else
                {
                    rep.DomainType = DomainRep.Range;
                    rep.Min = Text(((IRangeDomain)domain).MinValue);
                    rep.Max = Text(((IRangeDomain)domain).MaxValue);
                }
                // Domains are keyed by their full name; the owner is stripped from class names
                // only.
                Set(model.GetDomain(domain.Name), rep, primary);
            }

            // Each class with the name it is stored by and its feature dataset's name.
            List<Tuple<IDataset, string, string>> classes = new List<Tuple<IDataset, string, string>>();
            IEnumDataset datasets = workspace.get_Datasets(esriDatasetType.esriDTAny);
            IDataset dataset;
            // Feature datasets are expanded one level. Classes inside one carry its name, and the
            // dataset itself is not added, as AddClass takes only feature classes and tables.
            while ((dataset = datasets.Next()) != null)
            {
                if (dataset.Type == esriDatasetType.esriDTFeatureDataset)
                {
                    IEnumDataset subsets = dataset.Subsets;
                    IDataset subset;
                    while ((subset = subsets.Next()) != null)
                        AddClass(classes, subset, owner, dataset.Name);
                }
                else
                    AddClass(classes, dataset, owner, null);
            }

            // Progress counts classes, not fields or domains: with 40 classes the maximum is 40,
            // and the value rises by one after each class is read.
            if (reportProgress)
                logger.SetMaximum(classes.Count);
            for (int i = 0; i < classes.Count; i++)
            {
                IObjectClass objectClass = (IObjectClass)classes[i].Item1;
                ObjectClassMetadataRep classRep = model.GetObjectClass(classes[i].Item2);
                Set(classRep, new ObjectClassRep
                {
                    Name = classes[i].Item2,
                    AliasName = objectClass.AliasName,
                    FeatureDataset = classes[i].Item3,
                    IsFeatureClass = classes[i].Item1.Type == esriDatasetType.esriDTFeatureClass
                }, primary);
                IFields fields = objectClass.Fields;
                for (int f = 0; f < fields.FieldCount; f++)
                {
                    IField field = fields.get_Field(f);
                    // A field without a domain gets an empty Domain, and a null or DBNull default
                    // gets an empty DefaultValue, so both sides compare as text.
                    Set(classRep.GetField(field.Name), new FieldRep
                    {
                        Name = field.Name,
                        AliasName = field.AliasName,
                        Type = FieldTypeNames.GetName(field.Type),
                        Length = field.Length,
                        AllowNulls = field.IsNullable,
                        Domain = field.Domain == null ? "" : field.Domain.Name,
                        DefaultValue = Text(field.DefaultValue)
                    }, primary);
                }
                if (reportProgress)
                    logger.SetValue(i + 1);
            }

            // The primary read stops here, so its entries get no ChangeSource and no differences
            // are logged.
            if (primary)
                return;
            // ChangeSource is set on every entry, including entries that only the primary side
            // has, and differences are logged only after both loops have filled this side.
            foreach (MetadataRep<DomainRep> rep in model.Domains.Values)
                rep.ChangeSource = connection.PathName;
            foreach (ObjectClassMetadataRep rep in model.ObjectClasses.Values)
            {
                rep.ChangeSource = connection.PathName;
                foreach (MetadataRep<FieldRep> field in rep.Fields.Values)
                    field.ChangeSource = connection.PathName;
            }
            foreach (SchemaDifference difference in model.GetDifferences())
                difference.Log(logger);
        }

        /// <summary>
        /// Adds a table or feature class, by its name without the owner's prefix; with an owner, only
        /// that owner's classes.
        /// </summary>
        private static void AddClass(List<Tuple<IDataset, string, string>> classes, IDataset dataset, string owner, string featureDataset)
        {
            // Any dataset type other than a feature class or a table is dropped here.
            if (dataset.Type != esriDatasetType.esriDTFeatureClass && dataset.Type != esriDatasetType.esriDTTable)
                return;
            string name = dataset.Name;
            // The owner test ignores case. With owner gis, GIS.Poles becomes Poles and OTHER.Poles
            // is skipped. The feature dataset name loses the prefix only when it has it, so
            // GIS.Electric becomes Electric.
            if (!string.IsNullOrEmpty(owner))
            {
                if (!name.StartsWith(owner + ".", StringComparison.OrdinalIgnoreCase))
                    return;
                name = name.Substring(owner.Length + 1);
                if (featureDataset != null && featureDataset.StartsWith(owner + ".", StringComparison.OrdinalIgnoreCase))
                    featureDataset = featureDataset.Substring(owner.Length + 1);
            }
            classes.Add(Tuple.Create(dataset, name, featureDataset));
        }

        private static void Set<T>(MetadataRep<T> rep, T value, bool primary)
        {
            if (primary)
                rep.Current = value;
            else
                rep.Target = value;
        }

        /// <summary>
        /// A value as text without culture; "" for null or DBNull.
        /// </summary>
        private static string Text(object value)
        {
            // Invariant conversion writes 2.5 as "2.5" in any culture, which is the form that
            // ToValue in ApplySchemaChangesProcessor parses back.
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
