/*
 * Holds the result of a forgery check as a protobuf contract: maker and model, dates, measured
 * versus metadata size, match flags, text findings and a PDF report path.
 */
using ProtoBuf;
using EvidenceCenter.ApplicationClient;
using System;

namespace EvidenceCenter.ApplicationClient.Task.Forgery
{
    /// <summary>
    /// protobuf-net serializes only members marked ProtoMember; the numbers, not the property
    /// names, identify each field on the wire, so renumbering breaks reading data written with the
    /// old numbers.
    /// </summary>
    [ProtoContract()]
    public sealed class Data : IForgeryDetectionRawData
    {
        #region EvidenceCenter.Base.IForgeryDetectionRawData implementation

        [ProtoMember(6, Name = "SoftTags")]
        public string[] SoftTags { get; set; }
        [ProtoMember(7, Name = "Manufacturer")]
        public string Manufacturer { get; set; }
        [ProtoMember(8, Name = "Model")]
        public string Model { get; set; }
        [ProtoMember(9, Name = "Modified")]
        public double Modified { get; set; }
        [ProtoMember(10, Name = "Summary")]
        public string Summary { get; set; }
        [ProtoMember(11, Name = "Details")]
        public string Details { get; set; }
        [ProtoMember(12, Name = "Answer")]
        public string Answer { get; set; }
        /// <summary>
        /// DateTime values go through protobuf-net's own DateTime encoding, not a plain number.
        /// </summary>
        [ProtoMember(13, Name = "CreationDate")]
        public DateTime CreationDate { get; set; }
        [ProtoMember(14, Name = "ModificationDate")]
        public DateTime ModificationDate { get; set; }
        /// <summary>
        /// Width and height appear twice, as measured and as stored in metadata; IsResolutionMatch
        /// carries the comparison result, since this class computes nothing.
        /// </summary>
        [ProtoMember(15, Name = "ActualWidth")]
        public int ActualWidth { get; set; }
        [ProtoMember(16, Name = "ActualHeight")]
        public int ActualHeight { get; set; }
        [ProtoMember(17, Name = "MetadataWidth")]
        public int MetadataWidth { get; set; }
        [ProtoMember(18, Name = "MetadataHeight")]
        public int MetadataHeight { get; set; }
        [ProtoMember(19, Name = "IsCompressionMatch")]
        public bool IsCompressionMatch { get; set; }
        [ProtoMember(20, Name = "IsMetadataMatch")]
        public bool IsMetadataMatch { get; set; }
        [ProtoMember(21, Name = "IsResolutionMatch")]
        public bool IsResolutionMatch { get; set; }
        [ProtoMember(22, Name = "IsThumbnailMatch")]
        public bool IsThumbnailMatch { get; set; }
        [ProtoMember(23, Name = "PdfReportPath")]
        public string PdfReportPath { get; set; }

        #endregion
    }
}
