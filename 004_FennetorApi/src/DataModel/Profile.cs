/*
 * Holds a profile's id and the data-type id that the table readers use to pick analyzers.
 */
using System;
using System.Data.Common;

namespace Fennetor.Api.DataModel
{
    /// <summary>
    /// Represents a profile in a source.
    /// </summary>
    public sealed class Profile
    {
        public int Id { get; private set; }
        public int DataTypeInfoId { get; private set; }

        public Profile(int id, int dataTypeInfoId)
        {
            Id = id;
            DataTypeInfoId = dataTypeInfoId;
        }

        /// <summary>
        /// DataTypeInfoId is ignored, so Equals and GetHashCode both rest on Id alone and stay
        /// consistent in hashed collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            var another = obj as Profile;
            if (another != null)
                return (another.Id == Id);

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
