/*
 * Describes a calendar event with its recurrence, organizer, location, description, notes, and UTC
 * start and end times.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;

namespace EvidenceCenter.Base
{
    public interface ICalendarEvent : IProfileItemKeyAbstraction, IOverviewItem, IArtifactPathProvider, IKeyAbstraction
    {    
        String Recurrence { get; }
        String Organizer { get; }
        String Location { get; }
        String Description { get; }
        String Notes { get; }
        
        /// <summary>
        /// Both are non-nullable UTC times.
        /// </summary>
        DateTime StartTimeUtc { get;}       
        DateTime EndTimeUtc{get; }
    }
}
