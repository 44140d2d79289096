/*
 * Represents one person merged from several contact records that may come from different disks.
 * Each added contact fills only the person fields still empty, so the first non-empty value wins,
 * and it clears the cached avatar so the next GetAvatar searches the contacts again. A filtered
 * copy can be derived through a person filter, and the data context turns disk ids into display
 * names for the device description.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EvidenceCenter.Base.Db;

namespace EvidenceCenter.Base.Entities
{
    public class Entity : IEntity, IPerson
    {
        /// <summary>
        /// Used only to look up disk display names for DeviceDescription.
        /// </summary>
        private readonly ContactGraphDataContext dataContext;
        /// <summary>
        /// Null means the avatar must be searched for again; set on first GetAvatar and cleared by
        /// AddContact.
        /// </summary>
        private Lazy<IDbFile> cachedAvatar;

        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int CaseId { get; set; }
        public int DiskId { get; set; }
        public bool IsOwner { get; set; }
        
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Nick { get; set; }
        public string Email { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string PhoneHome { get; set; }
        public string PhoneOffice { get; set; }
        public string Languages { get; set; }

        public string Country { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string About { get; set; }

        public string HomePage { get; set; }

        public GenderType Gender { get; set; }

        public string Uin { get; set; }

        public string DeviceDescription
        {
            // Lists each distinct disk of the contacts once, in first-seen order; with no contacts
            // the result is an empty string.
            get { return string.Join(", ", Contacts.Select(c => c.DiskId).Distinct().Select(diskId => dataContext.GetDiskDisplayName(diskId))); }
        }

        private readonly List<IContact> contacts = new List<IContact>();

        public Entity(ContactGraphDataContext dataContext)
        {
            this.dataContext = dataContext;
        }

        private Entity(Entity entity, ContactGraphDataContext dataContext, IPersonFilter personFilter)
        {
            this.dataContext = dataContext;
            // Only contacts the filter accepts are copied; all scalar fields are copied as they
            // are, even those first filled from a contact that is now filtered out.
            this.contacts.AddRange(entity.contacts.Where(personFilter.IsVisibleContact));
            Id = entity.Id;
            DisplayName = entity.DisplayName;
            Description = entity.Description;
            CaseId = entity.CaseId;
            DiskId = entity.DiskId;
            IsOwner = entity.IsOwner;
            FirstName = entity.FirstName;
            LastName = entity.LastName;
            Nick = entity.Nick;
            Email = entity.Email;
            Phone1 = entity.Phone1;
            Phone2 = entity.Phone2;
            PhoneHome = entity.PhoneHome;
            PhoneOffice = entity.PhoneOffice;
            Languages = entity.Languages;
            Country = entity.Country;
            Province = entity.Province;
            City = entity.City;
            About = entity.About;
            HomePage = entity.HomePage;
            Gender = entity.Gender;
            Uin = entity.Uin;

            // Reuses the source's avatar cache, so a copy made after the source's avatar was read
            // returns the same result without searching the filtered list.
            cachedAvatar = entity.cachedAvatar;
        }

        /// <summary>
        /// Возвращает аватарку для соответствующего контакта. Работает быстро, возвращает ссылку, файл не читает.
        /// </summary>
        public IDbFile GetAvatar()
        {
            if(cachedAvatar == null)
            {
                // Null contacts are skipped, and the first contact in list order that yields a
                // non-null avatar supplies it.
                cachedAvatar = new Lazy<IDbFile>(() =>
                                                     contacts
                                                         .Select(contact =>
                                                                     {
                                                                         if(contact == null)
                                                                             return null;

                                                                         {
                                                                             return contact.GetAvatar();
                                                                         }
                                                                     })
                                                         .FirstOrDefault(avatarFile => avatarFile != null));
            }
            return cachedAvatar.Value;
        }

        public IList<IContact> Contacts { get { return contacts; } }

        public int ContactsCount { get { return Contacts?.Count ?? 0; } }

        /// <summary>
        /// contact must not be null; for example a person with FirstName "Ann" keeps it when a
        /// contact with FirstName "Anna" is added, while an empty Email is filled from the contact.
        /// </summary>
        public void AddContact(IContact contact)
        {
            contacts.Add(contact);

            if(string.IsNullOrEmpty(FirstName) && !string.IsNullOrEmpty(contact.FirstName))
                FirstName = contact.FirstName;

            if(string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(contact.LastName))
                LastName = contact.LastName;

            if(string.IsNullOrEmpty(Nick) && !string.IsNullOrEmpty(contact.Nick))
                Nick = contact.Nick;

            if(string.IsNullOrEmpty(Email) && !string.IsNullOrEmpty(contact.Email))
                Email = contact.Email;

            if(string.IsNullOrEmpty(Uin) && !string.IsNullOrEmpty(contact.Uin))
                Uin = contact.Uin;

            if(string.IsNullOrEmpty(Phone1) && !string.IsNullOrEmpty(contact.Phone1))
                Phone1 = contact.Phone1;

            if(string.IsNullOrEmpty(Phone2) && !string.IsNullOrEmpty(contact.Phone2))
                Phone2 = contact.Phone2;

            if(string.IsNullOrEmpty(PhoneHome) && !string.IsNullOrEmpty(contact.PhoneHome))
                PhoneHome = contact.PhoneHome;

            if(string.IsNullOrEmpty(PhoneOffice) && !string.IsNullOrEmpty(contact.PhoneOffice))
                PhoneOffice = contact.PhoneOffice;

            if(string.IsNullOrEmpty(Languages) && !string.IsNullOrEmpty(contact.Languages))
                Languages = contact.Languages;

            if(string.IsNullOrEmpty(Country) && !string.IsNullOrEmpty(contact.Country))
                Country = contact.Country;

            if(string.IsNullOrEmpty(Province) && !string.IsNullOrEmpty(contact.Province))
                Province = contact.Province;

            if(string.IsNullOrEmpty(City) && !string.IsNullOrEmpty(contact.City))
                City = contact.City;

            if(string.IsNullOrEmpty(About) && !string.IsNullOrEmpty(contact.About))
                About = contact.About;

            if(string.IsNullOrEmpty(HomePage) && !string.IsNullOrEmpty(contact.HomePage))
                HomePage = contact.HomePage;

            // The default GenderType value counts as unset, like an empty string for the text
            // fields.
            if(Gender.Equals(default(GenderType)) && !contact.Gender.Equals(default(GenderType)))
                Gender = contact.Gender;

            // Clearing the cache makes the new contact take part in the next avatar search.
            cachedAvatar = null;
        }

        public bool HasAnyOfContacts(HashSet<int> contactIds)
        {
            return Contacts.Any(c => contactIds.Contains(c.Id));
        }

        public Entity CreateSubEntity(ContactGraphDataContext newDataContext, IPersonFilter personFilter)
        {
            // When filtering can be skipped, the same object is returned and the new data context
            // is not used.
            if(personFilter.CanSkipFiltering)
                return this;
            return new Entity(this, newDataContext, personFilter);
        }

        public override string ToString()
        {
            // The first contact's display name is preferred; without contacts the device
            // description, which is then empty, is returned.
            var contact = contacts.FirstOrDefault();

            if (contact == null)
            {
                return DeviceDescription;
            }

            return contact.DisplayName;
        }
    }
}
