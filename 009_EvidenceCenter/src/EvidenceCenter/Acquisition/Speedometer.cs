/*
 * Measures progress speed in units per second. Each committed record divides the progress gained
 * since the last accepted commit by the time between them. Speeds are kept in a queue sized by
 * maxRecordsCount, from which the latest and average values are read.
 */
using System;
using System.Linq;
using EvidenceCenter.Helpers;

namespace EvidenceCenter.Acquisition
{
    internal class Speedometer
    {
        private readonly FixedSizedQueue<double> speedRecords;

        private DateTime lastRecordTime;
        private long lastProgressValue;

        /// <summary>
        /// When set, any commit that comes sooner than this after the last accepted one is
        /// rejected.
        /// </summary>
        private readonly TimeSpan? commitRecordTimeout;

        public Speedometer(int maxRecordsCount, TimeSpan? commitRecordTimeout = null)
        {
            speedRecords = new FixedSizedQueue<double>(maxRecordsCount);
            lastRecordTime = DateTime.Now;
            this.commitRecordTimeout = commitRecordTimeout;
        }

        public void Reset()
        {
            speedRecords.Clear();
            lastRecordTime = DateTime.Now;
            lastProgressValue = 0;
        }

        /// <summary>
        /// A rejected commit returns false and leaves the baseline untouched, so the next accepted
        /// commit measures over the whole interval. For example, progress from 1,000,000 to
        /// 3,000,000 over 500 ms gives 2,000,000 × 1000 / 500 = 4,000,000 per second.
        /// </summary>
        public bool CommitRecord(long currentProgressValue, DateTime currentTime)
        {
            var timeElapsed = currentTime - lastRecordTime;
            if (commitRecordTimeout != null && commitRecordTimeout > timeElapsed)
            {
                return false;
            }

            var speed = (currentProgressValue - lastProgressValue) * 1000.0 / timeElapsed.TotalMilliseconds;
            speedRecords.Enqueue(speed);
            lastProgressValue = currentProgressValue;
            lastRecordTime = currentTime;
            return true;
        }

        public bool CommitRecord(long currentProgressValue)
        {
            return CommitRecord(currentProgressValue, DateTime.Now);
        }

        /// <summary>
        /// Both readings return 0 before any record is committed and after Reset.
        /// </summary>
        public double LastSpeed
        {
            get
            {
            return speedRecords.Any()
                ? speedRecords.Last()
                    : 0;
            }            
        }

        public double AverageSpeed
        {
            get
            {
                return speedRecords.Any()
                    ? speedRecords.Average()
                    : 0;
            }
        }
    }
}
