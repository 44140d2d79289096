/*
 * Base for parsers that turn a carved range of accumulated data into key abstraction objects;
 * subclasses supply Parse, their custom column names and values, and a Clone that gives a separate
 * instance.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;
using EvidenceCenter.CarverEngine.Data;
using ForensicCarver.KeyAbstractions.Data;

namespace EvidenceCenter.Analyzers.Carver.Parsers
{
    public abstract class AbstractDataParser
    {
        private bool isValid = true;

        protected abstract IKeyAbstraction Parse(IDeviceKeyAbstraction device, DataAccumulator accumulator, long offset, long length);

        public abstract IEnumerable<ColumnId> CustomColumnNames();
        protected abstract IEnumerable<object> CustomColumnData();

        /// <summary>
        /// Resets IsValid to true before parsing so a flag cleared by an earlier call does not
        /// carry over; by default the single Parse result is wrapped in a one-element sequence.
        /// </summary>
        public virtual IEnumerable<IKeyAbstraction> ParseListData(IDeviceKeyAbstraction device, DataAccumulator accumulator, long offset, long length)
        {
            IsValid = true;
            return new[] { Parse(device, accumulator, offset, length) };
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Null, an empty string and a DateTime that TimeFormatHelper treats as default count as
        /// empty; anything else, such as a whitespace string or numeric zero, does not.
        /// </summary>
        public bool IsEmpty(object value)
        {
            if (null == value)
            {
                return true;
            }

            if (value is string && string.IsNullOrEmpty((string)value))
            {
                return true;
            }

            if (value is DateTime)
            {
                var dateTime = (DateTime)value;
                if (TimeFormatHelper.IsDefault(dateTime))
                {
                    return true;
                }
            }

            return false;
        }

        public abstract AbstractDataParser Clone();
    }
}
