/*
 * Turns a sequence of time-of-day strings into full timestamps anchored to a base date set by
 * SetBase. When a result equals the previous one, it adds one more millisecond each time so the
 * results stay distinct. GetFullDateTime and GetNextTime share prevResult and the millisecond
 * counter, so interleaved calls form one sequence.
 */
using System;

namespace EvidenceCenter.Base.Time
{
    public sealed class DateTimeResolver
    {
        private readonly Action<string> warning;

        private DateTime baseDate = TimeHelper.DefaultDateTime;
        private DateTime prevResult = TimeHelper.DefaultDateTime;

        private int msToAdd;

        private bool isBaseSet;

        public DateTimeResolver(Action<string> warning)
        {
            this.warning = warning;
        }

        public void SetBase(string dateString)
        {
            DateTime date;
            // An unparsable string keeps the previous base and leaves isBaseSet unchanged.
            if (!TimeHelper.TryParseForAllCultureSwapYearTime(dateString, out date))
                return;

            baseDate = date;
            isBaseSet = true;
        }

        public DateTime GetFullDateTime(string timeString)
        {
            AssertBaseSet();

            TimeSpan time;
            if (!TimeSpan.TryParse(timeString, out time))
            {
                warning.Invoke(
                    string.Format("Unrecognized time \"{0}\". The message time will be incorrect.",
                        timeString));
                // Falls back to the previous result's offset from the base; if that offset is
                // negative, the clamp below turns the result into baseDate.
                time = prevResult - baseDate;
            }
            var date = baseDate.Date + time;
            if (date < baseDate)
                date = baseDate;

            // A repeat is stepped by the counter without updating prevResult: three calls with
            // "10:00:00" give 10:00:00.000, .001 and .002.
            if (date == prevResult)
                date = date.AddMilliseconds(NextUniqueMillisecondToAdd());
            else
            {
                prevResult = date;
                msToAdd = 0;
            }

            return date;
        }

        private int NextUniqueMillisecondToAdd()
        {
            return ++msToAdd;
        }

        /// <summary>
        /// Does not move prevResult, so after a result T this returns T+1ms, then T+2ms, and a
        /// later repeat of T continues at T+3ms.
        /// </summary>
        public DateTime GetNextTime()
        {
            AssertBaseSet();

            if (prevResult < baseDate)
                prevResult = baseDate;

            return prevResult.AddMilliseconds(NextUniqueMillisecondToAdd());
        }

        /// <summary>
        /// Warns only on the first call without a base; later calls silently use the default base.
        /// </summary>
        private void AssertBaseSet()
        {
            if (isBaseSet)
                return;

            warning.Invoke("Unknown conversation date. The messages date will be incorrect.");
            isBaseSet = true;
        }
    }
}
