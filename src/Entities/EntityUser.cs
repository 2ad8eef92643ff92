/*
 * A user has a fixed type and an editable name, and the name is shown both as its text and in a
 * grid column.
 */
using System;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;

namespace HomeFinance.Entities
{
    internal class EntityUser
    {
        private readonly Guid? _id;
        
        public EntityUser(EUserType type)
        {
            _id = null;
            Type = type;
        }

        public EntityUser(Guid id, EUserType type)
        {
            _id = id;
            Type = type;
        }

        /// <summary>
        /// Throws for a user built with the type-only constructor, whose nullable ID stays empty.
        /// </summary>
        public Guid ID { get { return _id.Value; } }

        public EUserType Type { get; private set; }

        [GridColumn("Имя", 0, 80)]
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
