/*
 * Indexes a set of contacts for a contact graph with four maps: contact id to contact, contact id
 * to graph vertex number, contact id to entity, and disk id to disk display name. The public
 * constructor builds the contact, vertex and disk-name maps from a model list, capped at 10000
 * contacts. Each contact's list position becomes its vertex id, and entities are added later
 * through SetEntities. CreateSubDataContext derives a filtered copy that keeps the original vertex
 * ids and replaces each entity with a sub-entity built once per source entity. Lookups report
 * misses through false, empty strings or skipped ids.
 */
using System.Linq;

namespace EvidenceCenter.Base.Entities
{
    using System.Collections.Generic;

    public class ContactGraphDataContext
    {
        public IEnumerable<IContact> Contacts
        {
            get { return this.allContacts.Values; }
        }

        private readonly IDictionary<int, IContact> allContacts = new Dictionary<int, IContact>();
        private readonly IDictionary<int, int> contactIdToGraphIdMap = new Dictionary<int, int>();
        private readonly IDictionary<int, Entity> contactIdToEntityMap = new Dictionary<int, Entity>();
        private readonly IDictionary<int, string> diskIdToDisplayName = new Dictionary<int, string>();

        public ContactGraphDataContext(IList<IContact> modelContacts)
        {
            // Only the first 10000 contacts are taken. With 12000 input contacts, positions 10000
            // to 11999 are dropped and appear in no lookup.
            var numberOfContactsToTake = modelContacts.Count < 10000 ? modelContacts.Count : 10000;

            for (int graphVertexId = 0; graphVertexId < numberOfContactsToTake; graphVertexId++)
            {
                var contact = modelContacts[graphVertexId];

                this.allContacts.Add(contact.Id, contact);
                // The vertex id is the position in the input list, so vertex ids run from 0 to
                // count-1. A repeated contact id makes Dictionary.Add throw.
                this.contactIdToGraphIdMap.Add(contact.Id, graphVertexId);

                // Only the first name seen per disk is kept. A contact whose Disk is null
                // contributes no name, and GetDiskDisplayName then returns an empty string for
                // that id.
                if (!this.diskIdToDisplayName.ContainsKey(contact.DiskId))
                {
                    if(contact.Disk != null)
                        this.diskIdToDisplayName.Add(contact.Disk.Id, contact.Disk.DisplayName);
                }
            }
        }

        private ContactGraphDataContext(ContactGraphDataContext source, IPersonFilter personFilter)
        {
            // Maps each source entity to its filtered sub-entity. Contacts that share an entity in
            // the source therefore share one in the copy, and CreateSubEntity runs once per
            // entity.
            var entityToFilteredEntity = new Dictionary<Entity, Entity>();

            foreach (var entry in source.allContacts)
            {
                int contactId = entry.Key;
                IContact contact = entry.Value;

                if (personFilter.IsVisibleContact(contact))
                {
                    this.allContacts.Add(contactId, contact);

                    // Vertex ids are copied, not renumbered, so a filtered context can have gaps:
                    // for example, vertices 0 and 2 remain when vertex 1 is filtered out.
                    var vertexId = source.contactIdToGraphIdMap[contactId];
                    this.contactIdToGraphIdMap.Add(contactId, vertexId);

                    Entity entity;
                    if (source.contactIdToEntityMap.TryGetValue(contactId, out entity))
                    {
                        Entity filteredEntity;
                        if (!entityToFilteredEntity.TryGetValue(entity, out filteredEntity))
                        {
                            // Passes the context still under construction, which at that point
                            // holds only the contacts processed so far.
                            filteredEntity = entity.CreateSubEntity(this, personFilter);
                            entityToFilteredEntity.Add(entity, filteredEntity);
                        }

                        this.contactIdToEntityMap.Add(contactId, filteredEntity);
                    }

                    var diskId = contact.DiskId;
                    // A disk id with no name in the source, as for a contact without a Disk,
                    // adds no name here either.
                    string diskName;
                    if (source.diskIdToDisplayName.TryGetValue(diskId, out diskName))
                        this.diskIdToDisplayName[diskId] = diskName;
                }
            }
        }

        public string GetDiskDisplayName(int diskId)
        {
            string displayName;
            if (!this.diskIdToDisplayName.TryGetValue(diskId, out displayName))
                return string.Empty;

            return displayName;
        }

        public bool GetContact(int id, out IContact contact)
        {
            return this.allContacts.TryGetValue(id, out contact);
        }

        public bool GetGraphVertexIdByContactId(int contactId, out int vertexId)
        {
            return this.contactIdToGraphIdMap.TryGetValue(contactId, out vertexId);
        }

        public bool GetEntityByContactId(int contactId, out Entity entity)
        {
            return this.contactIdToEntityMap.TryGetValue(contactId, out entity);
        }

        public Entity GetEntityById(int entityId)
        {
            // Scans every mapped contact linearly and returns null when no entity has the given
            // id.
            return this.contactIdToEntityMap.Values
                .FirstOrDefault(e => e.Id == entityId);
        }

        public void SetEntities(IList<Entity> entities)
        {
            // The first entity that claims a contact wins. A later entity listing the same contact
            // does not replace it.
            foreach (var entity in entities)
                foreach (var contact in entity.Contacts)
                    if (!contactIdToEntityMap.ContainsKey(contact.Id))
                        contactIdToEntityMap.Add(contact.Id, entity);
        }

        public ContactGraphDataContext CreateSubDataContext(IPersonFilter personFilter)
        {
            // Returns this same instance when the filter needs no filtering, so a SetEntities call
            // on the result also changes the original.
            if (personFilter.CanSkipFiltering)
                return this;

            return new ContactGraphDataContext(this, personFilter);
        }

        public IEnumerable<IContact> GetContactsByIds(IEnumerable<int> contactIds)
        {
            foreach (var id in contactIds)
            {
                IContact contact;
                if (allContacts.TryGetValue(id, out contact))
                    yield return contact;
            }
        }

        public IEnumerable<IContact> GetContactsByVertexIds(IEnumerable<int> vertexIds)
        {
            // Inverts the vertex map on each call. Vertex ids stay unique within a context because
            // they come from list positions, so ToDictionary meets no duplicate keys.
            var graphIdsToModelIds = contactIdToGraphIdMap.ToDictionary(pair => pair.Value, pair => pair.Key);
            foreach (var vertexId in vertexIds)
            {
                int contactId;
                IContact contact;
                if (graphIdsToModelIds.TryGetValue(vertexId, out contactId)
                    && allContacts.TryGetValue(contactId, out contact))
                    yield return contact;
            }
        }

        public IEnumerable<IEntity> GetEntitiesByVertexIds(IEnumerable<int> vertexIds)
        {
            // Distinct drops entities that several contacts share before the id-keyed dictionary
            // is built. ToDictionary would throw if two different entities had the same Id.
            var allEntities = this.contactIdToEntityMap.Values.Distinct();
            var entityIdsToEntities = allEntities.ToDictionary(pair => pair.Id, pair => pair);

            foreach (var vertexId in vertexIds)
            {
                Entity entity;
                // Each given vertex id is matched against entity Id values here, not against the
                // contact vertex map. Ids with no matching entity are skipped.
                if (entityIdsToEntities.TryGetValue(vertexId, out entity))
                    yield return entity;
            }
        }
    }
}
