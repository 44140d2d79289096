/*
 * Describes one searchable data type and creates its analyzer by reflection. Live analysis passes
 * DataProfile to the analyzer constructor; other analysis types use a parameterless constructor.
 */
using System;
using EvidenceCenter.Analyzers;
using EvidenceCenter.Base;
using Fennetor.Core;
using EvidenceCenter.Base.Helpers;
using EvidenceCenter.Base.Entities;

namespace EvidenceCenter.Tasks.SearchProfiles
{
	public struct DataTypeInfo
	{
		public Int32 Id;
		public String DataType;
		public String DisplayName;
		public String IconName;
		public String Extension;
		public HistoryType HistoryType;
		public DataProfileType DataProfile;
		public OperatingSystems System;
		public AnalysisType AnalysisType;

		/// <summary>
		/// Parameters for analyzer creation
		/// </summary>
		public Type AnalyzerType;
		public String AnalyzerDialogFolder;

        private IAnalyzer CreateAnalyzerUnsafe()
        {
            // A missing AnalyzerType, or a created object that does not implement IAnalyzer, both
            // yield null.
            if (AnalyzerType == null) return null;

            object[] constructorParams = null;
            if (AnalysisType == AnalysisType.Live)
            {
                constructorParams = new object[] { DataProfile };
            }

            // With null arguments, Activator picks the parameterless constructor; with
            // DataProfile, it needs a constructor that accepts a DataProfileType.
            IAnalyzer analyzer = Activator.CreateInstance(AnalyzerType, constructorParams) as IAnalyzer;
            if (analyzer == null) return null;

            analyzer.DataTypeInfoId = Id;
            return analyzer;
        }

        public IAnalyzer CreateAnalyzer()
        {
            // Lambdas inside struct members cannot capture this, so the struct is copied into a
            // local first.
            DataTypeInfo typeInfo = this;
            return ExceptionHelper.SafeLoggedHandler(ApplicationEnvironment.GlobalLog, () => typeInfo.CreateAnalyzerUnsafe(), null);
        }
    }
}
