/*
 * AnalyzerInfo groups the DataTypeInfo entries that share one data type and takes its display name
 * from the first entry. DataTypeInfo carries an id and a data type that XmlSerializer writes as
 * attributes. Its other fields are skipped by XML serialization and must be set in code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using EvidenceCenter.Base;
using Fennetor.Core;

namespace Fennetor.Api.Analyzers
{
    public sealed class AnalyzerInfo
    {
        public AnalyzerInfo(String dataType, IEnumerable<DataTypeInfo> analyzers)
        {
            DataType = dataType;
            // ToList copies the incoming sequence once, so the caller's enumerable is walked only
            // here, and later changes to it do not show in this list.
            Analyzers = analyzers.ToList().AsReadOnly();
            var first = Analyzers.FirstOrDefault();
            // An empty analyzer list gives an empty display name, not null.
            DisplayName = first != null ? first.DisplayName : String.Empty;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<DataTypeInfo> Analyzers { get; private set; }
        public String DisplayName { get; private set; }
        public String DataType { get; private set; }
    }

    [XmlRoot("DataTypeInfo")]
    public class DataTypeInfo
    {
        [XmlAttribute("id")]
        public Int32 Id;

        [XmlAttribute("data-type")]
        public String DataType;

        [XmlIgnore]
        public String DisplayName;

        [XmlIgnore]
        public String IconName;

        [XmlIgnore]
        public String Extension;

        [XmlIgnore]
        public HistoryType HistoryType;

        [XmlIgnore]
        public DataProfileType DataProfile;

        [XmlIgnore]
        public OperatingSystems System;

        [XmlIgnore]
        public AnalysisType AnalysisType;
    }
}
