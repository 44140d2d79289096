/*
 * Reads rows of the Payment table and turns each into a ParsedObject tagged as a payment.
 * ProcessData yields the rows of CurrentProfile and FindParsedObject fetches a single row by Id.
 * Both build objects through CreatePayment, which resolves the row's profile to choose analyzers
 * and copies amount, provider, name and account as strings.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Fennetor.Core.DataModel;
using EvidenceCenter.Base.Db;

namespace Fennetor.Api.DataModel
{
    internal sealed class PaymentFavoriteTable : Table
    {
        #region Auxiliary classes
        private const string paymentCoreQuery = "SELECT * FROM Payment WHERE {0}";
        #endregion

        public PaymentFavoriteTable(DbConnection casesDbConnection, string caseDataDirectory)
            : base(casesDbConnection, caseDataDirectory)
        {
        }
        public override string TableName
        {
            get
            {
                return "Payment";
            }
        }

        /// <summary>
        /// Pre-formatted to "SELECT * FROM Payment WHERE ProfileId = {0}", so profile 3 yields "...
        /// WHERE ProfileId = 3".
        /// </summary>
        private static readonly string paymentQuery = string.Format("SELECT * FROM Payment WHERE {0}", "ProfileId = {0}");




        /// <summary>
        /// The profile lookup supplies the DataTypeInfoId used for FileType, and Amount is copied
        /// as text rather than converted to a number.
        /// </summary>
        private static ParsedObject CreatePayment(DbDataReader reader, Table table)
        {
            int profileId = reader.GetIntValue("ProfileId");
            Profile profile = table.GetProfileById(profileId);

            var obj = new ParsedObject { FileType = SupportedDataTypes.GetAnalyzersById(profile.DataTypeInfoId) };

            obj.AddProperty(Fields.Id, reader.GetIntValue("Id"));
            obj.AddProperty(Fields.AbstractTypeId, KeyAbstractionType.Payment);
            obj.AddProperty(Fields.ContainerId, profileId);

            obj.AddProperty(Fields.ArtifactPath, reader.GetTypedValue<string>("ArtifactPath"));

            obj.AddProperty(Fields.PaymentAmount, reader.GetTypedValue<string>("Amount"));
            obj.AddProperty(Fields.PaymentProvider, reader.GetTypedValue<string>("Provider"));
            obj.AddProperty(Fields.PaymentFavoriteName, reader.GetTypedValue<string>("Name"));
            obj.AddProperty(Fields.PaymentAccount, reader.GetTypedValue<string>("Account"));

            return obj;
        }

        public override ParsedObject FindParsedObject(int id, KeyAbstractionType abstractTypeId)
        {
            // Only payment lookups apply here, and any other type returns null without a query.
            // For id 42 the query reads "SELECT * FROM Payment WHERE Id = 42".
            if (abstractTypeId != KeyAbstractionType.Payment)
                return null;

            var query = string.Format(paymentCoreQuery, string.Format("Id = {0}", id));
            var obj = GetObjects(query, r => CreatePayment(r, this)).FirstOrDefault();
            return obj;
        }

        public override IEnumerable<ParsedObject> ProcessData()
        {
            // Checked lazily on the first enumeration step; without a current profile nothing is
            // yielded.
            if (CurrentProfile == null)
                yield break;

            foreach (var r in GetObjects(string.Format(paymentQuery, CurrentProfile.Id), r => CreatePayment(r, this)))
            {
                yield return r;
            }
        }
    }
}
