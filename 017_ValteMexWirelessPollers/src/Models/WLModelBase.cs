/*
 * Gives each polled wireless model an identity (ID, Index, RowID), a Parent link and an Available
 * flag held in the inherited property dictionary, while derived types expose their sub-models
 * through Children. GetModelTree walks that hierarchy depth-first. Parent stays null until
 * SetParentRecursive runs on an assembled tree or a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ValteMex.Wireless.Pollers.Models
{
    /// <summary>
    /// Base class for all persistet objects that are polling from device
    /// </summary>
    [Serializable]
    public abstract class WLModelBase : PropertyStorage
    {
        #region Properties
        /// <summary>
        /// Derived models return their direct sub-models here, or null for a leaf; both walks below
        /// accept null.
        /// </summary>
        public   abstract IEnumerable<WLModelBase> Children {get;}

        private  long?  id;
        [DataMember]
        public   long?  ID { get { return id; } set { id = value; } }

        private  long?  index;
        [DataMember]
        public   long?  Index { get { return index; } set { index = value; } }

        private  string  rowid;
        [DataMember]
        public   string  RowID { get { return rowid; } set { rowid = value; } }

        private  WLModelBase  parent;
        [DataMember]
        public   WLModelBase  Parent { get { return parent; } set { parent = value; } }
        #endregion

        #region Functions

        public static class Property
        {
            public const string ID              = "ID";
            public const string Index           = "Index";
            public const string RecordId        = "RecordID";
            public const string NodeID          = "NodeID";
            public const string ParentID        = "ParentID";
            public const string FirstUpdate     = "FirstUpdate";
            public const string LastUpdate      = "LastUpdate";
            public const string Available       = "Available";
            public const string OrigID          = "OrigID";
            public const string NPMNodeID       = "NPMNodeID";
        }

        public WLModelBase()
        {
            ID = null;
            Index = null;
            RowID = null;
            Parent = null;
            // Stores true in the property dictionary, so a freshly built model already has one
            // entry and IsEmpty is false.
            Available = true;
        }
        
        public bool Available
        {
            get
            {
                return GetPropertyValue(Property.Available, true);
            }
            set 
            { 
                SetPropertyValue(Property.Available, value);
            }
        }

        public string UniqueID
        {
            get 
            {
                // Prefers the numeric index and otherwise quotes the row id: Index 5 gives 5,
                // while a null Index with RowID ab gives ab wrapped in double quotes.
                return Index.HasValue ? Index.Value.ToString() : String.Format("\"{0}\"", RowID); 
            }
        }

        /// <summary>
        /// Lazily yields this node, then each child's whole subtree in Children order: a root with
        /// children A and B, where A has child C, yields root, A, C, B.
        /// </summary>
        public IEnumerable<WLModelBase> GetModelTree()
        {
            yield return this;
            if (Children != null)
            {
                foreach (WLModelBase child in Children)
                {
                    foreach (WLModelBase model in child.GetModelTree())
                    {
                        yield return model;
                    }
                }
            }
        }
        
        public void SetParentRecursive()
        {
            if (Children != null)
            {
                foreach (WLModelBase child in Children)
                {
                    child.Parent = this;
                    child.SetParentRecursive();
                }
            }
        }

        public override IEnumerable<KeyValuePair<string, object>> GetProperties()
        {
            // Skips null values, so a property set to null is hidden here even though its key
            // remains and ExistsProperty still reports it.
            foreach (KeyValuePair<string, object> kvp in from kvp in properties where kvp.Value != null select kvp)
                yield return kvp;
        }
        #endregion
    }
}
