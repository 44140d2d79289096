using System;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;

namespace EvidenceCenter.Helpers
{
    /// <summary>
    /// Helpper class that compares conversations.
    /// </summary>
    public static class ConversationCompareHelper
    {
        /// <summary>
        /// Method that compares conversations using SortType.
        /// For example, one of them will show: received messages first.
        /// </summary>
        /// <param name="sortType">Parameter that regulates the behavior of method</param>
        /// <param name="first">First conversation to compare</param>
        /// <param name="other">Second conversation to compare</param>
        /// <returns></returns>
        public static int CompareTo(MessageSortType sortType, IConversation first, IConversation other)
        {
            switch (sortType)
            {
                case MessageSortType.ByTextAsc:
                    return CompareByTextAsc(first, other);

                case MessageSortType.ByTextDesc:
                    return CompareByTextDesc(first, other);

                case MessageSortType.ByTimeAsc:
                    return CompareByTimeAsc(first, other);

                case MessageSortType.ByTimeDesc:
                    return CompareByTimeDesc(first, other);

                case MessageSortType.ReceivedFirst:
                    return CompareByInFirst(first, other);

                case MessageSortType.SentFirst:
                    return CompareByOutFirst(first, other);

                default:
                    throw new NotSupportedException("This sort type is not supported");
            }
        }

        /// <summary>
        /// Messages with the same direction, or where neither is Out, are ordered by time. Otherwise any message that is not
        /// Out sorts first, including Unknown.
        /// </summary>
        private static int CompareByInFirst(IConversation first, IConversation second)
        {
            if (first.Sent == second.Sent || (first.Sent != IsSentType.Out && second.Sent != IsSentType.Out))
            {
                return CompareByTimeAsc(first, second);
            }
            if (first.Sent != IsSentType.Out || first.Sent == IsSentType.Unknown)
            {
                return -1;
            }
            return 1;
        }

        private static int CompareByOutFirst(IConversation first, IConversation second)
        {
            return -CompareByInFirst(first, second);
        }

        private static int CompareByTimeAsc(IConversation first, IConversation second)
        {
            // Uses local time when it is set and falls back to UTC otherwise, so one pair may
            // compare a local time against a UTC time.
            DateTime firstTime = TimeFormatHelper.IsDefault(first.LocalTime) ? first.UtcTime : first.LocalTime;
            DateTime secondTime = TimeFormatHelper.IsDefault(second.LocalTime) ? second.UtcTime : second.LocalTime;

            return firstTime.CompareTo(secondTime);
        }

        private static int CompareByTimeDesc(IConversation first, IConversation second)
        {
            return -CompareByTimeAsc(first, second);
        }

        private static int CompareByTextAsc(IConversation first, IConversation second)
        {
            // Throws NullReferenceException if the first conversation has null Text.
            return first.Text.CompareTo(second.Text);
        }

        private static int CompareByTextDesc(IConversation first, IConversation second)
        {
            return -CompareByTextAsc(first, second);

        }

        /// <summary>
        /// A null first argument throws while a null other returns false; identity is by Id only.
        /// </summary>
        public static bool Equals(IConversation first, IConversation other)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (other == null)
            {
                return false;
            }
            return first.Id.Equals(other.Id);
        }
    }
}
