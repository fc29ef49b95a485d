using System;
using System.Collections.Generic;
using SelviTix.Modeler.Core.Framework;

namespace SelviTix.Modeler.Core.Representations
{
    /// <summary>
    /// The schema of the primary geodatabase (Current) beside the model it is compared with
    /// (Target): domains and object classes with their fields, by name without owner prefix,
    /// ignoring case.
    /// </summary>
    public class DBRep
    {
        /// <summary>
        /// The workbook or second geodatabase the Target side came from.
        /// </summary>
        public string ModelFileName { get; set; }

        public Dictionary<string, MetadataRep<DomainRep>> Domains { get; } = new Dictionary<string, MetadataRep<DomainRep>>(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ObjectClassMetadataRep> ObjectClasses { get; } = new Dictionary<string, ObjectClassMetadataRep>(StringComparer.OrdinalIgnoreCase);

        public MetadataRep<DomainRep> GetDomain(string name)
        {
            return GetOrAdd(Domains, name);
        }

        public ObjectClassMetadataRep GetObjectClass(string name)
        {
            return GetOrAdd(ObjectClasses, name);
        }

        /// <summary>
        /// The item of that name, added empty when there is none.
        /// </summary>
        internal static T GetOrAdd<T>(Dictionary<string, T> items, string name) where T : new()
        {
            T rep;
            if (!items.TryGetValue(name, out rep))
            {
                rep = new T();
                items.Add(name, rep);
            }
            return rep;
        }

        /// <summary>
        /// The differences of the domains and their coded values, where a Target side was read
        /// (ChangeSource set).
        /// </summary>
        public List<SchemaDifference> GetDomainDifferences()
        {
            List<SchemaDifference> list = new List<SchemaDifference>();
            foreach (KeyValuePair<string, MetadataRep<DomainRep>> pair in Domains)
            {
                MetadataRep<DomainRep> rep = pair.Value;
                if (rep.ChangeSource == null || !SchemaDifference.Present(list, SchemaDifference.Domain, pair.Key, null, rep, d => d.DomainType))
                    continue;
                SchemaDifference.Compare(list, SchemaDifference.Domain, pair.Key, null, rep, "Description", d => d.Description);
                SchemaDifference.Compare(list, SchemaDifference.Domain, pair.Key, null, rep, "Field Type", d => d.FieldType);
                SchemaDifference.Compare(list, SchemaDifference.Domain, pair.Key, null, rep, "Domain Type", d => d.DomainType);
                SchemaDifference.Compare(list, SchemaDifference.Domain, pair.Key, null, rep, "Min", d => d.Min);
                SchemaDifference.Compare(list, SchemaDifference.Domain, pair.Key, null, rep, "Max", d => d.Max);

                Dictionary<string, MetadataRep<CodedValueRep>> codes = new Dictionary<string, MetadataRep<CodedValueRep>>();
                foreach (CodedValueRep value in rep.Current.CodedValues)
                    codes[value.Code] = new MetadataRep<CodedValueRep> { Current = value, ChangeSource = rep.ChangeSource };
                foreach (CodedValueRep value in rep.Target.CodedValues)
                {
                    if (!codes.ContainsKey(value.Code))
                        codes[value.Code] = new MetadataRep<CodedValueRep> { ChangeSource = rep.ChangeSource };
                    codes[value.Code].Target = value;
                }
                foreach (KeyValuePair<string, MetadataRep<CodedValueRep>> code in codes)
                {
                    string name = pair.Key + ": " + code.Key;
                    if (SchemaDifference.Present(list, SchemaDifference.CodedValue, name, pair.Key, code.Value, v => v.Description))
                        SchemaDifference.Compare(list, SchemaDifference.CodedValue, name, pair.Key, code.Value, "Description", v => v.Description);
                }
            }
            return list;
        }

        /// <summary>
        /// The differences of the object classes and their fields, where a Target side was read
        /// (ChangeSource set). The fields of a class that only one side has are not listed.
        /// </summary>
        public List<SchemaDifference> GetClassDifferences()
        {
            List<SchemaDifference> list = new List<SchemaDifference>();
            foreach (KeyValuePair<string, ObjectClassMetadataRep> pair in ObjectClasses)
            {
                ObjectClassMetadataRep rep = pair.Value;
                if (rep.ChangeSource == null || !SchemaDifference.Present(list, SchemaDifference.Class, pair.Key, null, rep, c => c.AliasName))
                    continue;
                SchemaDifference.Compare(list, SchemaDifference.Class, pair.Key, null, rep, "Alias", c => c.AliasName);
                foreach (KeyValuePair<string, MetadataRep<FieldRep>> field in rep.Fields)
                {
                    string name = pair.Key + "." + field.Key;
                    MetadataRep<FieldRep> f = field.Value;
                    if (!SchemaDifference.Present(list, SchemaDifference.Field, name, pair.Key, f, x => x.Type))
                        continue;
                    SchemaDifference.Compare(list, SchemaDifference.Field, name, pair.Key, f, "Alias", x => x.AliasName);
                    SchemaDifference.Compare(list, SchemaDifference.Field, name, pair.Key, f, "Type", x => x.Type);
                    SchemaDifference.Compare(list, SchemaDifference.Field, name, pair.Key, f, "Length", x => x.Length.ToString());
                    SchemaDifference.Compare(list, SchemaDifference.Field, name, pair.Key, f, "Allow Nulls", x => x.AllowNulls ? "Yes" : "No");
                    SchemaDifference.Compare(list, SchemaDifference.Field, name, pair.Key, f, "Domain", x => x.Domain);
                    SchemaDifference.Compare(list, SchemaDifference.Field, name, pair.Key, f, "Default Value", x => x.DefaultValue);
                }
            }
            return list;
        }

        /// <summary>
        /// The domain differences followed by the class and field differences.
        /// </summary>
        public List<SchemaDifference> GetDifferences()
        {
            List<SchemaDifference> list = GetDomainDifferences();
            list.AddRange(GetClassDifferences());
            return list;
        }
    }

    /// <summary>
    /// An object class on both sides, with its fields by name, ignoring case.
    /// </summary>
    public class ObjectClassMetadataRep : MetadataRep<ObjectClassRep>
    {
        public Dictionary<string, MetadataRep<FieldRep>> Fields { get; } = new Dictionary<string, MetadataRep<FieldRep>>(StringComparer.OrdinalIgnoreCase);

        public MetadataRep<FieldRep> GetField(string name)
        {
            return DBRep.GetOrAdd(Fields, name);
        }
    }
}
