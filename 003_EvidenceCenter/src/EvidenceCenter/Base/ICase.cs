/*
 * Describes a case: its name, editable description, author and creation time, its disks and model
 * profiles, a profile count, and its time zone.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base
{
    public interface ICase : IKeyAbstraction
    {        
        String Description { get; set; }
        
        String CreatedBy { get; set; }
       
        DateTime CreatedAt { get; set; }

        IList<IDisk> Disks { get; }
       
        string CaseName { get; }

        IList<IProfile> ModelProfiles { get;}

        /// <summary>
        /// Exposed both as a TimeZoneInfo object and as the string TimeZoneId.
        /// </summary>
        TimeZoneInfo TimeZone { get; }

        int ProfilesCount { get; }

        string TimeZoneId
        {
            get;
        }
    }
}
