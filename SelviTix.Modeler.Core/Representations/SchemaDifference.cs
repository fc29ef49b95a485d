using System;
using System.Collections.Generic;
using SelviTix.Modeler.Core.Framework;

namespace SelviTix.Modeler.Core.Representations
{
    /// <summary>
    /// Added: the model has the item and the geodatabase lacks it; Removed: the geodatabase has it and
    /// the model lacks it; Changed: both have it and Property differs.
    /// </summary>
    public enum DifferenceKind
    {
        Added,
        Removed,
        Changed
    }

    /// <summary>
    /// One difference between the primary geodatabase (Current) and the model (Target).
    /// </summary>
    public abstract class SchemaDifference
    {
        public const string Domain = "Domain";
        public const string CodedValue = "Coded Value";
        public const string Class = "Class";
        public const string Field = "Field";

        /// <summary>
        /// Domain, Coded Value, Class or Field.
        /// </summary>
        public string Item { get; set; }

        /// <summary>
        /// The domain or class name, "CLASS.FIELD" for a field, "Domain: code" for a coded value.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The domain of a coded value or the class of a field; null for a domain or a class.
        /// </summary>
        public string Parent { get; set; }

        public DifferenceKind Kind { get; set; }

        /// <summary>
        /// The property that differs (Description, Alias, Type, ...); null when Added or Removed.
        /// </summary>
        public string Property { get; set; }

        public string GeodatabaseValue { get; set; }
        public string ModelValue { get; set; }
        public string Source { get; set; }

        /// <summary>
        /// Logs the difference with the item's MetadataRep, so the logger names its ChangeSource.
        /// </summary>
        public abstract void Log(ILogger logger);

        public override string ToString()
        {
            if (Kind == DifferenceKind.Changed)
                return string.Format("{0} of {1} {2} changed from '{3}' to '{4}'", Property, Item, Name, GeodatabaseValue, ModelValue);
            return string.Format("{0} {1} {2}", Item, Name, Kind == DifferenceKind.Added ? "added" : "removed");
        }

        /// <summary>
        /// Adds a difference when only one side has the item; true when both have it.
        /// </summary>
        internal static bool Present<T>(List<SchemaDifference> list, string item, string name, string parent, MetadataRep<T> rep, Func<T, string> value) where T : class
        {
            if (rep.Current != null && rep.Target != null)
                return true;
            if (rep.Current != null || rep.Target != null)
            {
                list.Add(new SchemaDifference<T> { Item = item, Name = name, Parent = parent, Rep = rep, Source = rep.ChangeSource,
                    Kind = rep.Current == null ? DifferenceKind.Added : DifferenceKind.Removed,
                    GeodatabaseValue = rep.Current == null ? null : value(rep.Current),
                    ModelValue = rep.Target == null ? null : value(rep.Target) });
            }
            return false;
        }

        /// <summary>
        /// Adds a difference when the property's value differs between the two sides (null as "").
        /// </summary>
        internal static void Compare<T>(List<SchemaDifference> list, string item, string name, string parent, MetadataRep<T> rep, string property, Func<T, string> value)
        {
            string current = value(rep.Current) ?? "";
            string target = value(rep.Target) ?? "";
            if (current != target)
            {
                list.Add(new SchemaDifference<T> { Item = item, Name = name, Parent = parent, Rep = rep, Source = rep.ChangeSource,
                    Kind = DifferenceKind.Changed, Property = property, GeodatabaseValue = current, ModelValue = target });
            }
        }
    }

    /// <summary>
    /// A difference with the item it concerns.
    /// </summary>
    public class SchemaDifference<T> : SchemaDifference
    {
        public MetadataRep<T> Rep { get; set; }

        public override void Log(ILogger logger)
        {
            logger.AddMessage(ToString(), Rep);
        }
    }
}
