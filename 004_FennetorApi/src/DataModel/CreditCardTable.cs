/*
 * Reads payment card rows of the cases database and maps each to a ParsedObject tagged as a
 * payment card, carrying card number, holder, address, account, CVV and UTC expiry and creation
 * dates. ProcessData yields the rows of the current profile, or nothing while none is set, and
 * FindParsedObject returns the row with a given Id or null. Both go through one static creator
 * delegate that takes the table as a parameter to resolve each row's profile and its analyzers.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel {
	internal sealed class CreditCardTable : Table {
		public CreditCardTable(DbConnection casesDbConnection, string caseDataDirectory) : base(casesDbConnection, caseDataDirectory) { }

		public override string TableName {
			get {
				return "CreditCard";
			}
		}

		/// <summary>
		/// Filled once with a WHERE condition; the built query keeps a {0} for the value, so Id 12
		/// becomes SELECT * FROM CreditCard WHERE Id = 12.
		/// </summary>
		private const string itemCoreQuery = "SELECT * FROM CreditCard WHERE {0}";
		private static readonly string itemQuery = string.Format(itemCoreQuery, "ProfileId = {0}");
		private static readonly string itemByIdQuery = string.Format(itemCoreQuery, "Id = {0}");

		private static readonly System.Func<DbDataReader, Table, ParsedObject> objCreator = delegate (DbDataReader reader, Table table) {
			int profileId = reader.GetIntValue("ProfileId");
			// The profile is found through the table passed in, so the same static delegate works
			// for whichever instance calls it.
			var profile = table.GetProfileById(profileId);

			var parsedObject = new ParsedObject {
				FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId),
			};

			parsedObject.AddProperty(Fields.Id, reader.GetIntValue("Id"));
			parsedObject.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.PAYMENT_CARD);
			parsedObject.AddProperty(Fields.ContainerId, profileId);
			parsedObject.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

			parsedObject.AddProperty(Fields.PaymentCardCvv,										reader.GetTypedValue<string>("Cvv"));
			parsedObject.AddProperty(Fields.PaymentCardAddress,									reader.GetTypedValue<string>("Address"));
			parsedObject.AddProperty(Fields.PaymentCardName,									reader.GetTypedValue<string>("CardName"));
			parsedObject.AddProperty(Fields.PaymentCardNumber,									reader.GetTypedValue<string>("CardNumber"));
			parsedObject.AddProperty(Fields.PaymentCardHolder,									reader.GetTypedValue<string>("Cardholder"));
			parsedObject.AddProperty(Fields.PaymentAccount,										reader.GetTypedValue<string>("Account"));
			parsedObject.AddProperty(Fields.PaymentCardExpirationDateUtc,						reader.GetDateTimeUtcValue("ExpirationDateUtc"));
			parsedObject.AddProperty(Fields.PaymentCardCreatedDateUtc,							reader.GetDateTimeUtcValue("CreatedDateUtc"));

			return parsedObject;
		};

		public override ParsedObject FindParsedObject(int id, KeyAbstractionType profileId) {
			return GetObjects(string.Format(itemByIdQuery, id), (DbDataReader r) => objCreator(r, this)).FirstOrDefault();
		}

		private ParsedObject ParseCreditCard(DbDataReader r) {
			return objCreator(r, this);
		}

		public override IEnumerable<ParsedObject> ProcessData() {
			if (CurrentProfile == null) {
				yield break;
			}
			foreach (ParsedObject parsedObject in GetObjects(string.Format(itemQuery, CurrentProfile.Id), ParseCreditCard)) {
				yield return parsedObject;
			}
		}
	}
}
