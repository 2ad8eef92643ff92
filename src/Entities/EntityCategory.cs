/*
 * A category belongs to one group and copies that group's money direction when built, so it does
 * not follow later changes to the group.
 */
using System;
using HomeFinance.Core;

namespace HomeFinance.Entities
{
    internal class EntityCategory
    {
        private readonly Guid? _id;

        public EntityCategory(Guid id, EntityGroup group)
        {
            _id = id;
            Group = group;
            Type = group.Type;
        }

        public EntityCategory(EntityGroup group)
        {
            Group = group;
            Type = group.Type;
        }

        /// <summary>
        /// Throws when the group-only constructor was used, since the nullable holds no value.
        /// </summary>
        public Guid ID { get { return _id.Value; } }

        public EMoneyDirection Type { get; private set; }

        public EntityGroup Group { get; private set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public string GetFullName()
        {
            // A group named "Food" and a category named "Bread" give "Food - Bread".
            return string.Format("{0} - {1}", Group.Name, Name);
        }
    }
}
