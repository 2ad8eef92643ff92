/*
 * A named group of categories for one money direction. Deleting a group cascades to the objects it
 * references, as configured in Database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HomeFinance.Core;

namespace HomeFinance.Entities
{
    internal class EntityGroup
    {
        public EntityGroup(Guid id, EMoneyDirection type)
        {
            _id= id;
            Type = type;
        }

        public EntityGroup(EMoneyDirection type)
        {
            Type = type;
        }

        public Guid ID
        {
            get { return _id.Value; }
        }

        public EMoneyDirection Type { get; private set; }

        public IList Categories
        {
            get { return _categories; }
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
        
        readonly Guid? _id = null;
        /// <summary>
        /// Exposed as a non-generic IList, but the backing List&lt;EntityCategory&gt; rejects other
        /// element types with ArgumentException.
        /// </summary>
        private readonly IList _categories = new List<EntityCategory>();
    }
}
