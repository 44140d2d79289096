/*
 * Turns gathered Drive metadata into a WelrafenImage: each non-null downloaded file becomes a
 * CloudFile, and comments and replies with non-blank text become Notes tied to those files' ids.
 * Users from the account, file owners, modifiers, sharers and comment or reply authors go into one
 * list, which ClarifyContacts reduces to Contacts. ExtractComments resolves file ids through the
 * cloudFiles map that is filled while image.Files is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElsaTia;
using Google.Apis.Drive.v3.Data;

namespace BradaLin.Google.Drive
{
	public static class DriveWelrafenImageCreator
	{
		public static WelrafenImage ConvertToWelrafenImage(MetaInformation info)
		{
			var image = new WelrafenImage {CreatedAt = DateTime.Now};
			var users = new List<User>();
			var allComments = new List<Tuple<string, Comment>>();
			var allReplies = new List<Tuple<Comment, Reply>>();
			var cloudFiles = new Dictionary<DownloadedFile, CloudFile>();
			// ToList runs the Select at once, so cloudFiles is filled before ExtractComments
			// indexes it.
			image.Files = info.DownloadedFiles
				.Where(f => f != null)
				.Select(f =>
				{
					var cloudFile = new CloudFile(f.Path);
					cloudFiles.Add(f, cloudFile);
					return cloudFile;
				})
				.ToList();

			if (info.About?.User != null)
				users.Add(info.About.User);

			Dictionary<string, string> fileNames = ExtractFiles(info, users);

			var commentToFileIdMap = new Dictionary<Comment, int?>();
			var replyToFileIdMap = new Dictionary<Reply, int?>();

			ExtractComments(info, users, fileNames, cloudFiles, allComments, allReplies, commentToFileIdMap, replyToFileIdMap);

			if (users.Any())
				image.Contacts.AddRange(ClarifyContacts(users).ToList());

			// Blank comments are dropped only now, so their authors have already become contacts.
			allComments = allComments
				.Where(comment => !string.IsNullOrWhiteSpace(comment.Item2.Content))
				.ToList();
			var notes = new List<Note>();

			if (allComments.Any())
			{
				// Title example: author Ann on file Report gives "Ann comment Report". A missing
				// timestamp becomes DateTime.MinValue. Every comment was keyed in
				// commentToFileIdMap, so the lookup succeeds.
				notes.AddRange(allComments.Select(comment => new Note
				{
					Body = comment.Item2.Content,
					CreationDateUtc = comment.Item2.CreatedTime ?? new DateTime(),
					ModificationDateUtc = comment.Item2.ModifiedTime ?? new DateTime(),
					Title = string.Format("{0} comment {1}", comment.Item2.Author?.DisplayName, comment.Item1),
					CloudFileId = commentToFileIdMap[comment.Item2]
				}));
			}

			allReplies = allReplies
				.Where(reply => !string.IsNullOrWhiteSpace(reply.Item2.Content))
				.ToList();

			if (allReplies.Any())
			{
				// Title example: Bo replying to Ann with no Action gives "Bo reply (to Ann)".
				notes.AddRange(allReplies
					.Select(reply => new Note
					{
						Body = reply.Item2.Content,
						CreationDateUtc = reply.Item2.CreatedTime ?? new DateTime(),
						ModificationDateUtc = reply.Item2.ModifiedTime ?? new DateTime(),
						Title = string.Format("{0} {1} ",
							reply.Item2.Author?.DisplayName,
							reply.Item2.Action ?? "reply") +
						string.Format("(to {0})", reply.Item1.Author?.DisplayName),
						CloudFileId = replyToFileIdMap[reply.Item2]
					}));
			}

			image.Notes.AddRange(notes);

			return image;
		}

		/// <summary>
		/// Keys of info.Comments are file ids. Each comment is titled with that file's Drive name,
		/// or with the raw id if the name is unknown. The comment and its replies map to the
		/// CloudFile id of the downloaded file with that Id, or to null when none matches.
		/// </summary>
		private static void ExtractComments(MetaInformation info, ICollection<User> allUsers, IDictionary<string, string> fileNames, 
			IDictionary<DownloadedFile, CloudFile> cloudFiles, ICollection<Tuple<string, Comment>> allComments, 
			ICollection<Tuple<Comment, Reply>> allReplies, IDictionary<Comment, int?> commentToFileIdMap, IDictionary<Reply, int?> replyToFileIdMap)
		{
			if (info.Comments != null && info.Comments.Any())
			{
				foreach (var post in info.Comments)
				{
					foreach (Comment comment in post.Value)
					{
						if (comment.Author != null)
							allUsers.Add(comment.Author);

						string name = fileNames.ContainsKey(post.Key) ? fileNames[post.Key] : post.Key;
						allComments.Add(new Tuple<string, Comment>(name, comment));
						DownloadedFile df = info.DownloadedFiles.FirstOrDefault(f => f?.MetaInformation?.Id == post.Key);
						if (df != null)
						{
							CloudFile cf = cloudFiles[df];
							commentToFileIdMap.Add(comment, cf.Id);
						}
						else commentToFileIdMap.Add(comment, null);
						if (comment.Replies != null && comment.Replies.Any())
						{
							foreach (Reply reply in comment.Replies)
							{
								if (reply.Author != null)
									allUsers.Add(reply.Author);
								allReplies.Add(new Tuple<Comment, Reply>(comment, reply));
								if (df != null)
								{
									CloudFile cf = cloudFiles[df];
									replyToFileIdMap.Add(reply, cf.Id);
								}
								else
									replyToFileIdMap.Add(reply, null);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the id-to-name map, where a repeated id keeps the last name, and appends
		/// modifiers, owners and sharers to allUsers without deduplicating.
		/// </summary>
		private static Dictionary<string, string> ExtractFiles(MetaInformation info, List<User> allUsers)
		{
			var fileNames = new Dictionary<string, string>();

			if (info.Files != null && info.Files.Any())
			{
				foreach (File file in info.Files)
				{
					fileNames[file.Id] = file.Name;

					if (file.LastModifyingUser != null)
						allUsers.Add(file.LastModifyingUser);

					if (file.Owners != null)
						allUsers.AddRange(file.Owners);

					if (file.SharingUser != null)
						allUsers.Add(file.SharingUser);
				}
			}

			return fileNames;
		}

		private static IEnumerable<Contact> ClarifyContacts(IEnumerable<User> users)
		{
			return ClarifyContacts(users.Select(user => new Contact
			{
				Uin = user.DisplayName,
				Email = user.EmailAddress,
				HomePage = user.PhotoLink,
				IsOwner = user.Me
			}));
		}

		/// <summary>
		/// Merges lazily by Uin, which falls back to the email; contacts with neither are dropped.
		/// For each Uin, every contact with a new email is yielded, while email-less ones wait in
		/// wasWithoutEmail. Example: Ann (no email), Ann a@x, Ann a@x yields Ann a@x once.
		/// </summary>
		private static IEnumerable<Contact> ClarifyContacts(IEnumerable<Contact> contacts)
		{
			var wasWithoutEmail = new Dictionary<string, Contact>();
			var hadEmails = new Dictionary<string, List<string>>();

			foreach (Contact contact in contacts)
			{
				if (string.IsNullOrWhiteSpace(contact.Uin))
				{
					if (string.IsNullOrWhiteSpace(contact.Email))
						continue;
					contact.Uin = contact.Email;
				}

				// An email-less entry is waiting for this Uin: a contact with an email replaces
				// it, and another email-less one is discarded.
				if (wasWithoutEmail.ContainsKey(contact.Uin))
				{
					if (string.IsNullOrWhiteSpace(contact.Email)) continue;
					wasWithoutEmail.Remove(contact.Uin);
					hadEmails[contact.Uin] = new List<string> {contact.Email};
					yield return contact;
					continue;
				}

				if (hadEmails.ContainsKey(contact.Uin))
				{
					if (string.IsNullOrWhiteSpace(contact.Email) || hadEmails[contact.Uin].Contains(contact.Email))
						continue;
					hadEmails[contact.Uin].Add(contact.Email);
					yield return contact;
					continue;
				}

				// Held back in case a later contact with this Uin brings an email.
				if (string.IsNullOrWhiteSpace(contact.Email))
				{
					wasWithoutEmail.Add(contact.Uin, contact);
					continue;
				}

				hadEmails[contact.Uin] = new List<string>{ contact.Email };
				yield return contact;
			}

			// Uins that never got an email are emitted last, one contact each.
			foreach (KeyValuePair<string, Contact> pair in wasWithoutEmail)
				yield return pair.Value;
		}
	}
}
