/*
 * Describes a named bookmark in a case, with its creation time, its bookmarked items, and
 * deletion.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Base
{
    public interface IBookmark : IKeyAbstraction
    {
        DateTime CreatedAt { get; }
        String Description { get; }
        ICase Case { get; }

        IList<IBookmarkedItem> Items { get; }
        /// <summary>
        /// Unlike Items, this method takes a HistoryType argument.
        /// </summary>
        IList<IBookmarkedItem> GetItems(HistoryType historyType);

        void Delete();
    }
}
