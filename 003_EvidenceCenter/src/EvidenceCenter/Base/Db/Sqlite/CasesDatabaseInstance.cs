/*
 * Describes the cases SQLite database to the SqliteDatabaseInstance base through overrides. These
 * give its file name, the precompiled dump name, the 'main' subfolder for its SQL scripts and an
 * ordered list of creation and upgrade script descriptors. All of these values are fixed, so every
 * instance reports the same ones.
 */
using ProtoBuf;

namespace EvidenceCenter.Base.Db.Sqlite
{
    [ProtoContract]
    public sealed class CasesDatabaseInstance : SqliteDatabaseInstance
    {
        /// <summary>
        /// Internal, so only this assembly can name the dump file directly; PrecompiledDbName
        /// returns it.
        /// </summary>
        internal const string DumpDbName = "dump.dat";
        /// <summary>
        /// Public, so other code can find the database file by name. FileName returns it, and
        /// SqlQueryFormater.GetAttachedDbName would turn it into attached_cases_db.
        /// </summary>
        public const string SqliteDbFileName = "cases.db";

        protected override string PrecompiledDbName { get { return DumpDbName; } }
        public override string FileName { get { return SqliteDbFileName; } }
        /// <summary>
        /// Every instance returns the same static array, so the descriptors are shared; changing an
        /// element would affect every CasesDatabaseInstance.
        /// </summary>
        protected override UpdateScriptDescriptor[] SqliteDbCreationScripts { get { return sqliteDbCreationScripts; } }
        /// <summary>
        /// A get-only auto-property with an initializer: each instance holds main and cannot
        /// reassign it.
        /// </summary>
        protected override string SqliteSqlSubFolder { get; } = "main";

        public CasesDatabaseInstance () { }
        /// <summary>
        /// The logger and the optional dbFolder are passed unchanged to the base constructor.
        /// </summary>
        public CasesDatabaseInstance(EvidenceCenter.Base.ITaskLogger logger, string dbFolder = "") : base(logger, dbFolder) { }

        #region variables
        /// <summary>
        /// static readonly fixes only the array reference, not its contents. Entries stay in array
        /// order with createdb.sql first. A few pass true as a second UpdateScriptDescriptor
        /// argument, while the rest use the one-argument form.
        /// </summary>
        static readonly                    UpdateScriptDescriptor[] sqliteDbCreationScripts =
        {
            new UpdateScriptDescriptor("createdb.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_228_0__3_0_237_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_237_0__3_0_238_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_238_0__3_0_243_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_244_0__3_0_245_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_245_0__3_0_254_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_254_0__3_0_255_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_255_0__3_0_261_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_261_0__3_0_266_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_266_0__3_0_287_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_287_0__3_0_296_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_296_0__3_0_297_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_298_0__3_0_299_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_299_0__3_0_300_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_300_0__3_0_304_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_304_0__3_0_307_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_307_0__3_0_332_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_332_0__3_0_338_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_338_0__3_0_342_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_0_342_0__3_0_345_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_9_345_0__3_9_346_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_9_346_0__3_9_347_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_9_347_0__3_9_349_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_9_349_0__3_9_351_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_9_351_0__3_9_363_0.sql"),
			new UpdateScriptDescriptor("Upgrade__3_9_363_0__3_9_364_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_364_0__4_0_367_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_367_0__4_0_369_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_369_0__4_0_370_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_370_0__4_0_371_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_371_0__4_0_373_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_373_0__4_0_376_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_376_0__4_0_382_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_0_382_0__4_0_383_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_1_383_0__4_1_387_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_1_387_0__4_1_389_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_2_389_0__4_2_392_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_2_392_0__4_2_394_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_2_394_0__4_2_396_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_2_396_0__4_2_399_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_3_399_0__4_3_405_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_3_405_0__4_3_411_0.sql"),
			new UpdateScriptDescriptor("Upgrade__4_3_411_0__4_3_413_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_0_413_0__5_0_418_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_0_418_0__5_0_420_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_0_420_0__5_0_424_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_0_424_0__5_0_435_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_0_435_0__5_0_437_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_437_0__5_2_449_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_449_0__5_2_461_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_461_0__5_2_479_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_479_0__5_2_480_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_480_0__5_2_482_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_482_0__5_2_483_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_2_483_0__5_3_506_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_3_506_0__5_3_507_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_3_507_0__5_3_510_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_3_510_0__5_3_511_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_3_511_0__5_4_512_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_4_512_0__5_4_515_0.sql"),
			new UpdateScriptDescriptor("Upgrade__5_4_515_0__6_0_517_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_0_517_0__6_0_520_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_0_527_0__6_1_528_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_1_528_0__6_1_530_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_1_530_0__6_1_531_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_1_531_0__6_2_536_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_2_538_0__6_2_539_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_2_539_0__6_2_540_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_2_540_0__6_2_541_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_2_541_0__6_2_543_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_2_543_0__6_2_544_0.sql", true),
			new UpdateScriptDescriptor("Upgrade__6_2_544_0__6_3_550_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_550_0__6_3_551_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_551_0__6_3_574_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_575_0__6_3_576_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_576_0__6_3_626_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_626_0__6_3_665_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_665_0__6_3_679_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_3_679_0__6_4_731_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_4_731_0__6_4_766_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_4_766_0__6_4_810_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_4_810_0__6_4_826_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_4_826_0__6_4_832_0.sql"),
			new UpdateScriptDescriptor("Upgrade__6_4_832_0__7_1_880_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_880_0__7_1_895_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_895_0__7_1_897_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_897_0__7_1_900_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_900_0__7_1_901_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_901_0__7_1_916_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_916_0__7_1_920_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_920_0__7_1_923_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_923_0__7_1_932_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_1_932_0__7_1_938_0.sql"),
			//7.3.x
			new UpdateScriptDescriptor("Upgrade__7_1_938_0__7_3_1040_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_3_1040_0__7_3_1041_0.sql", true),
			new UpdateScriptDescriptor("Upgrade__7_3_1041_0__7_3_1045_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_3_1045_0__7_3_1047_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_3_1047_0__7_3_1073_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_3_1073_0__7_3_1088_0.sql"),
			//7.4.x
			new UpdateScriptDescriptor("Upgrade__7_4_1156_0__7_4_1164_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1164_0__7_4_1195_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1195_0__7_4_1205_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1205_0__7_4_1215_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1215_0__7_4_1258_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1258_0__7_4_1259_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1259_0__7_4_1261_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1261_0__7_4_1263_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1263_0__7_4_1266_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1266_0__7_4_1292_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1292_0__7_4_1301_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1301_0__7_4_1304_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1304_0__7_4_1308_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1308_0__7_4_1320_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1320_0__7_4_1323_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1323_0__7_4_1330_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1331_0__7_4_1332_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1332_0__7_4_1392_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1392_0__7_4_1419_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1419_0__7_4_1439_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1439_0__7_4_1453_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1453_0__7_4_1455_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_4_1455_0__7_4_1461_0.sql"),

			//7.5.x
			new UpdateScriptDescriptor("Upgrade__7_4_1461_0__7_5_1482_0.sql", true),
			new UpdateScriptDescriptor("Upgrade__7_5_1482_0__7_5_1483_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_5_1483_0__7_5_1487_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_5_1487_0__7_5_1488_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_5_1488_0__7_5_1501_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_5_1501_0__7_5_1542_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_5_1542_0__7_5_1591_0.sql"),

			//7.6.x
			new UpdateScriptDescriptor("Upgrade__7_5_1591_0__7_6_1626_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1626_0__7_6_1633_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1633_0__7_6_1634_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1634_0__7_6_1642_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1642_0__7_6_1643_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1643_0__7_6_1653_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1653_0__7_6_1654_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1654_0__7_6_1663_0.sql"),
			new UpdateScriptDescriptor("Upgrade__7_6_1663_0__8_0_1689_0.sql"),

			//8.0.x
			new UpdateScriptDescriptor("Upgrade__8_0_1689_0__8_0_1708_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_0_1708_0__8_0_1709_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_0_1709_0__8_0_1725_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_0_1725_0__8_0_1737_0.sql"),

			//8.1-8.2
			new UpdateScriptDescriptor("Upgrade__8_0_1737_0__8_2_1799_0.sql"),

			//8.3
			new UpdateScriptDescriptor("Upgrade__8_2_1799_0__8_3_1830_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_3_1830_0__8_3_1833_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_3_1833_0__8_3_1837_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_3_1837_0__8_3_1916_0.sql"),

			//8.4
			new UpdateScriptDescriptor("Upgrade__8_3_1916_0__8_4_2047_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_4_2047_0__8_4_2162_0.sql"),

			//8.5
			new UpdateScriptDescriptor("Upgrade__8_4_2162_0__8_5_2170_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_5_2170_0__8_5_2172_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_5_2172_0__8_5_2174_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_5_2174_0__8_5_2199_0.sql"),
			new UpdateScriptDescriptor("Upgrade__8_5_2199_0__8_5_2241_0.sql"),
		};

		#endregion //variables
	}
}
