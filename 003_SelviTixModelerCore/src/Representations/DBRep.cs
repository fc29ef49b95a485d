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
            MetadataRep<DomainRep> rep;
            if (!Domains.TryGetValue(name, out rep))
            {
                rep = new MetadataRep<DomainRep>();
                Domains.Add(name, rep);
            }
            return rep;
        }

        public ObjectClassMetadataRep GetObjectClass(string name)
        {
            ObjectClassMetadataRep rep;
            if (!ObjectClasses.TryGetValue(name, out rep))
            {
                rep = new ObjectClassMetadataRep();
                ObjectClasses.Add(name, rep);
            }
            return rep;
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
            MetadataRep<FieldRep> rep;
            if (!Fields.TryGetValue(name, out rep))
            {
                rep = new MetadataRep<FieldRep>();
                Fields.Add(name, rep);
            }
            return rep;
        }
    }
}
