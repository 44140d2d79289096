/*
 * Links one bookmark to one bookmarked key abstraction, identified by item id and history type.
 */
using System;

namespace EvidenceCenter.Base
{
    public interface IBookmarkedItem : IKeyAbstraction
    {
        IKeyAbstraction KeyAbstraction { get; }
        IBookmark Bookmark { get; }
        Int32 ItemId { get; }
        HistoryType HistoryType { get; }
        /// <summary>
        /// Takes any key abstraction and returns a bool, so callers can test a candidate item
        /// against this entry.
        /// </summary>
        bool RefersTo(IKeyAbstraction keyAbstraction);
    }
}
