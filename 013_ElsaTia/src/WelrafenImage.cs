/*
 * Root of the serialized image document. It holds backups, cloud files, mail messages, notes,
 * geolocations, contacts and calendar events as XML arrays. Path conversion visits only Backups
 * and Files, handing the same base path to each item's IPathContainer method. The ShouldSerialize
 * methods drop null or empty lists from the output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace ElsaTia {
	[XmlRoot()]
	public sealed class WelrafenImage : IPathContainer {
		/// <summary>
		/// Set to the local time at construction. When deserializing, an attribute that is present
		/// replaces this value; if it is absent, the construction time stays.
		/// </summary>
		[XmlAttribute()]
		public DateTime CreatedAt { get; set; } = DateTime.Now;
		/// <summary>
		/// Null lists are skipped. For each Backup, only its own Path is rewritten, not the entries
		/// in its Files list.
		/// </summary>
		public void ConvertAllAbsolutePathsIntoRelative(string basePath) {
			if (Backups != null) {
				foreach (var backup in Backups) {
					backup.ConvertAllAbsolutePathsIntoRelative(basePath);
				}
			}
			if (Files != null) {
				foreach (var file in Files) {
					file.ConvertAllAbsolutePathsIntoRelative(basePath);
				}
			}
		}
		/// <summary>
		/// This is the mirror of the method above: the same two lists, the same null checks and the
		/// same base path for every item.
		/// </summary>
		public void ConvertAllRelativePathsIntoAbsolute(string basePath) {
			if (Backups != null) {
				foreach (var backup in Backups) {
					backup.ConvertAllRelativePathsIntoAbsolute(basePath);
				}
			}
			if (Files != null) {
				foreach (var file in Files) {
					file.ConvertAllRelativePathsIntoAbsolute(basePath);
				}
			}
		}

		/// <summary>
		/// The lists start out empty, but their setters accept null, which the conversion and
		/// ShouldSerialize methods allow for.
		/// </summary>
		[XmlArray()]
		[XmlArrayItem(typeof(Backup))]
		public List<Backup> Backups { get; set; } = new List<Backup>();

		/// <summary>
		/// XmlSerializer finds each ShouldSerializeX method by name. When the method returns false,
		/// the element for that list is not written at all.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackups() => Backups != null && Backups.Any();

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFiles() => Files != null && Files.Any();

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMailMessages() => MailMessages != null && MailMessages.Any();

		[XmlArray()]
		[XmlArrayItem(typeof(CloudFile))]
		public List<CloudFile> Files { get; set; } = new List<CloudFile>();

		/// <summary>
		/// MailMessages is not visited by either path conversion method.
		/// </summary>
		[XmlArray()]
		[XmlArrayItem(typeof(MailMessage))]
		public List<MailMessage> MailMessages { get; set; } = new List<MailMessage>();

		[XmlArray()]
		[XmlArrayItem(typeof(Note))]
		public List<Note> Notes { get; set; } = new List<Note>();

		[XmlArray()]
		[XmlArrayItem(typeof(GeolocationData))]
		public List<GeolocationData> Geolocations { get; set; } = new List<GeolocationData>();

		[XmlArray()]
		[XmlArrayItem(typeof(Contact))]
		public List<Contact> Contacts { get; set; } = new List<Contact>();

		[XmlArray()]
		[XmlArrayItem(typeof(CalendarEvent))]
		public List<CalendarEvent> CalendarEvents { get; set; } = new List<CalendarEvent>();

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNotes() => Notes != null && Notes.Any();

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeGeolocations() => Geolocations != null && Geolocations.Any();

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeContacts() => Contacts != null && Contacts.Any();

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeCalendarEvents() => CalendarEvents != null && CalendarEvents.Any();
	}
}
